// Stand-in for the smart-card library's DESFire programmer: it runs the plug-in's requests against
// the simulated SAM and the card that the reader file describes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElbetoGlobal.Asn1.Messaging.Artemis;
using ElbetoGlobal.Asn1.Messaging.Artemis.Support;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.DESfire;
using ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer;

namespace ElbetoGlobal.Smartcard.CardEdge.DESfire
{
    public enum DESfireCryptoMethod
    {
        DES,
        TDES_3K,
        AES
    }

    public enum DESfireKeyId
    {
        Id0
    }

    public class DESfireInfo
    {
        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public int StorageSize { get; set; }
    }

    public class DESfireVersion
    {
        public DESfireInfo HardwareInfo { get; set; }
    }
}

namespace ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer
{
    public enum CounterType
    {
        NonGenuineCustom,
        GenuineCustom,
        NonGenuineEliteSo,
        KeyRolling,
        NonGenuineSo,
        GenuineSoCredential,
        GenuineEliteSoCredential
    }

    public class CardInfo
    {
        public byte[] Csn { get; set; }
    }
}

namespace ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer
{
    public enum DESFireAuthenticationKind
    {
        Native
    }

    public enum DESFireKeyDiversificationAlgorithm
    {
        None,
        NONE = None,
        DiversificationOff = None,
        NIST,
        TDES_1,
        TDES_2,
        TDES_3,
        AES,
        DESFire_AES_CMAC,
        FastMulDivRandomIV
    }

    public class DESFireProgrammer : IDisposable
    {
        private readonly ArtemisSam _sam;
        private bool _secureSession;
        private CardInfo _card;
        private bool _authenticated;

        public DESFireProgrammer(ArtemisSam sam)
        {
            _sam = sam;
        }

        public string SecureChannelMasterKey { get; set; }

        public void StartSecureSession()
        {
            var key = _sam.Setting("SecureChannelKey");
            if (key == null || !string.Equals(key, SecureChannelMasterKey, StringComparison.OrdinalIgnoreCase))
                throw new ArtemisMessageException(ErrorCode.FromInt(4), "Secure channel refused.");
            _secureSession = true;
        }

        public void CloseSecureSession()
        {
            _secureSession = false;
        }

        public Dictionary<CounterType, int> GetRemainingCredentials()
        {
            RequireSession();
            var counters = new Dictionary<CounterType, int>();
            foreach (var item in _sam.Settings("Counter."))
                counters[(CounterType)Enum.Parse(typeof(CounterType), item.Key, true)] = int.Parse(item.Value, CultureInfo.InvariantCulture);
            return counters;
        }

        public CardInfo ScanFieldForCard()
        {
            RequireSession();
            var csn = _sam.Setting("Card.Csn");
            if (csn == null)
                throw new ArtemisMessageException(ErrorCode.FromInt(1), "No card in the field.");
            _sam.TurnOnField();
            _card = new CardInfo { Csn = Hex(csn) };
            _authenticated = false;
            return _card;
        }

        public DESfireVersion GetCardVersion()
        {
            RequireCard();
            var version = Version.Parse(_sam.Setting("Card.Version") + ".0");
            return new DESfireVersion
            {
                HardwareInfo = new DESfireInfo
                {
                    MajorVersion = version.Major,
                    MinorVersion = version.Minor,
                    StorageSize = int.Parse(_sam.Setting("Card.StorageSize") ?? "0", CultureInfo.InvariantCulture)
                }
            };
        }

        public bool IsGenuineELBETOCard()
        {
            RequireCard();
            return bool.Parse(_sam.Setting("Card.Genuine") ?? "false");
        }

        public void Authenticate(DESFireAuthenticationKind kind, DESfireKeyId keyId, string keyOid, DESFireKeyDiversificationAlgorithm diversification)
        {
            RequireCard();
            _authenticated = string.Equals(_sam.Setting("Card.PiccKeyOid"), keyOid, StringComparison.OrdinalIgnoreCase);
            if (!_authenticated)
                throw new ArtemisMessageException(ErrorCode.FromInt(5), "Authentication failed for key " + keyOid + ".");
        }

        public List<int> GetAppIds()
        {
            if (!_authenticated)
                throw new ArtemisMessageException(ErrorCode.FromInt(6), "Not authenticated.");
            var ids = _sam.Setting("Card.AppIds") ?? string.Empty;
            return ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => int.Parse(id.Trim().Replace("0x", string.Empty), NumberStyles.HexNumber)).ToList();
        }

        public void Dispose()
        {
            _secureSession = false;
        }

        private void RequireSession()
        {
            if (!_secureSession)
                throw new InvalidOperationException("No secure session.");
        }

        private void RequireCard()
        {
            RequireSession();
            if (_card == null)
                throw new InvalidOperationException("No card scanned.");
        }

        private static byte[] Hex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }
    }
}
