/*
 * Tests the plug-in's card and SAM jobs against a simulated reader. Each test writes a reader file
 * of name=value lines into its own temporary folder and passes the file's path as the reader name;
 * the SAM reads that file the first time it is asked for a setting. The constructor points the
 * plug-in's data root and database connection at that folder, so the log is expected there and the
 * Log property reads it back. The plug-in's settings live in static members
 * (SQLiteDbConfiguration.ConnString, PluginManager.RootProgramDataDir, Logging.LogFileRootDir),
 * and test parallelization is off for the assembly so tests run one at a time against them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginTests
{
    /// <summary>
    /// The card and SAM jobs, against a simulated reader file that each test writes.
    /// </summary>
    public class CardTests : IDisposable
    {
        /// <summary>
        /// Matches the SecureChannelKey line of the default reader. StartSecureSession compares the
        /// two ignoring case, so the lowercase form also opens the channel.
        /// </summary>
        private const string Key = "00112233445566778899AABBCCDDEEFF";
        /// <summary>
        /// The default Card.PiccKeyOid. Authenticate succeeds only for an OID equal to this line,
        /// ignoring case.
        /// </summary>
        private const string SoPiccKeyOid = "2B0601040181E438010102011001010503";
        /// <summary>
        /// Card-info tests that change the card's PICC key expect the plug-in to try this OID as
        /// well.
        /// </summary>
        private const string TransportKeyOid = "2B0601040181E43801010201100901";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh folder and
        /// plug-in.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "desfire-tests-" + Guid.NewGuid().ToString("N"));
        private readonly ITechnologyPlugin _plugin = new DESFireTechnologyPlugin();

        public CardTests()
        {
            Directory.CreateDirectory(_dir);
            _plugin.SetProgramDataRootDirectory(_dir);
            _plugin.SetDatabaseConnString("Data Source=" + Path.Combine(_dir, "host.db"));
        }

        public void Dispose()
        {
            // Clears the static log root, which points into _dir, before the folder is deleted.
            Logging.LogFileRootDir = null;
            Directory.Delete(_dir, true);
        }

        private string Log
        {
            get
            {
                var path = Path.Combine(_dir, Logging.LogFileName);
                // Gives an empty string when nothing was logged, so a test can assert an empty
                // log.
                return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            }
        }

        /// <summary>
        /// A reader with a genuine EV1 8k card that the standard PICC master key opens; lines
        /// given replace or add to these, and a name with no value drops the line.
        /// </summary>
        private string Reader(params string[] lines)
        {
            // The CSN is 14 hex digits, which the simulated programmer turns into 7 bytes. Version
            // 1.0 with storage size 26 is expected to read as "EV1 8k".
            var settings = new Dictionary<string, string>
            {
                { "SecureChannelKey", Key }, { "AppletVersion", "2.1.0.5" },
                { "Counter.GenuineCustom", "12" }, { "Counter.KeyRolling", "3" },
                { "Card.Csn", "04A1B2C3D4E5F6" }, { "Card.Version", "1.0" }, { "Card.StorageSize", "26" },
                { "Card.Genuine", "true" }, { "Card.PiccKeyOid", SoPiccKeyOid }, { "Card.AppIds", "53494F,F51230" }
            };
            foreach (var line in lines)
            {
                // "Name" with no '=' gives one part and removes the setting. With an '=', only the
                // text between the first and second '=' becomes the value.
                var parts = line.Split('=');
                if (parts.Length == 1)
                    settings.Remove(parts[0]);
                else
                    settings[parts[0]] = parts[1];
            }
            // Each call writes a new file, so one test can build several readers without them
            // clashing.
            var path = Path.Combine(_dir, "reader" + Guid.NewGuid().ToString("N") + ".txt");
            // NameValueFile.Read drops everything after '#', so this line yields no setting.
            var text = new List<string> { "# simulated reader" };
            foreach (var item in settings)
                text.Add(item.Key + "=" + item.Value);
            File.WriteAllLines(path, text);
            return path;
        }

        [Fact]
        public void SetUpCallsReachTheHostAndTheLogLandsInTheDataFolder()
        {
            Assert.Equal("Data Source=" + Path.Combine(_dir, "host.db"), SQLiteDbConfiguration.ConnString);
            Assert.Equal(_dir, PluginManager.RootProgramDataDir);
            // With AppletVersion removed, ApplicationManager.IsAssemblyPresent throws
            // AssemblyNotFound. The test expects that to be logged as "applet not loaded".
            _plugin.GetAppletVersion(Reader("AppletVersion"));
            Assert.Contains("applet not loaded", Log);
        }

        [Fact]
        public void GetCredentialCountersListsEachCounter()
        {
            Dictionary<string, int> counters;
            // The SAM lists the Counter. lines with the prefix stripped ("GenuineCustom",
            // "KeyRolling") and parses them into CounterType ignoring case. The plug-in is
            // expected to give them these display names.
            Assert.True(_plugin.GetCredentialCounters(Reader(), Key.ToLowerInvariant(), out counters));
            Assert.Equal(2, counters.Count);
            Assert.Equal(12, counters["Genuine custom credentials"]);
            Assert.Equal(3, counters["Key rolling"]);
        }

        [Fact]
        public void GetAppletVersionGivesTheResidentApplet()
        {
            Assert.Equal(new Version(2, 1, 0, 5), _plugin.GetAppletVersion(Reader()));
        }

        [Fact]
        public void NoAppletGivesNullAndAnInformationEntry()
        {
            Assert.Null(_plugin.GetAppletVersion(Reader("AppletVersion")));
            Assert.Contains("Information DESFireTechnologyPlugin Unable to get version info.", Log);
        }

        [Fact]
        public void ConnectToCardGivesTheCsn()
        {
            byte[] csn;
            Assert.True(_plugin.ConnectToCard(Reader(), Key, out csn));
            // Read in pairs, "04A1B2C3D4E5F6" gives 04, A1, B2, C3, D4, E5, F6.
            Assert.Equal(new byte[] { 0x04, 0xA1, 0xB2, 0xC3, 0xD4, 0xE5, 0xF6 }, csn);
        }

        [Fact]
        public void ReadCsnGivesTheCsn()
        {
            Assert.Equal(new byte[] { 0x04, 0xA1, 0xB2, 0xC3, 0xD4, 0xE5, 0xF6 }, _plugin.ReadCSN(Reader(), Key));
        }

        [Fact]
        public void GetCardInfoReportsAFullReadAsSuccess()
        {
            string cardInfo;
            Assert.True(_plugin.GetCardInfo(Reader(), Key, out cardInfo));
            // The IDs are read as hex and expected back uppercase with a 0x prefix. The presence
            // of 0x53494F is expected to yield the access application type.
            Assert.Equal("Genuine card: True" + Environment.NewLine +
                         "Application IDs: 0x53494F,0xF51230" + Environment.NewLine +
                         "Credential type: Standard access application" + Environment.NewLine, cardInfo);
        }

        /// <summary>
        /// GetCardVersion appends ".0" to Card.Version, so "2.1" gives major 2 and minor 0. Per
        /// these cases, 26, 24 and 22 add a size, while 20 gives the type alone.
        /// </summary>
        [Theory]
        [InlineData("1.0", "26", "Type: EV1 8k")]
        [InlineData("1.0", "24", "Type: EV1 4k")]
        [InlineData("2.1", "22", "Type: 2.1 2k")]
        [InlineData("1.0", "20", "Type: EV1")]
        public void DescriptionShowsVersionAndSize(string version, string storageSize, string description)
        {
            Assert.Equal(description, _plugin.GetCardConfigurationDescription(Reader("Card.Version=" + version, "Card.StorageSize=" + storageSize), Key));
        }

        [Fact]
        public void WrongSecureChannelKeyFailsEveryCardJobAndLogsIt()
        {
            var reader = Reader();
            Dictionary<string, int> counters;
            byte[] csn;
            string cardInfo;
            // "FF" differs from SecureChannelKey, so StartSecureSession throws code 4 before any
            // card work. Each of the five calls is expected to fail this way and log it once.
            Assert.False(_plugin.GetCredentialCounters(reader, "FF", out counters));
            Assert.False(_plugin.ConnectToCard(reader, "FF", out csn));
            // A failed connect is expected to give an empty array, not null.
            Assert.Empty(csn);
            Assert.Empty(_plugin.ReadCSN(reader, "FF"));
            Assert.Equal(string.Empty, _plugin.GetCardConfigurationDescription(reader, "FF"));
            Assert.False(_plugin.GetCardInfo(reader, "FF", out cardInfo));
            // Splitting on the message gives one more piece than there are occurrences, hence the
            // subtraction.
            Assert.Equal(5, Log.Split(new[] { "Error DESFireTechnologyPlugin Unable to open a secure channel to the SAM." }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void NoCardInTheFieldFailsAndIsNotLoggedByConnectOrCardInfo()
        {
            // With no Card.Csn, ScanFieldForCard throws code 1 "No card in the field."
            var reader = Reader("Card.Csn");
            byte[] csn;
            string cardInfo;
            Assert.False(_plugin.ConnectToCard(reader, Key, out csn));
            Assert.Empty(csn);
            Assert.False(_plugin.GetCardInfo(reader, Key, out cardInfo));
            // This check must come before ReadCSN, which is the only call here expected to log the
            // missing card.
            Assert.Equal(string.Empty, Log);
            Assert.Empty(_plugin.ReadCSN(reader, Key));
            Assert.Contains("No card in the field.", Log);
        }

        [Fact]
        public void MissingReaderFileIsLoggedAndGivesNoResult()
        {
            Dictionary<string, int> counters;
            // This file is never written, so the SAM's first setting lookup throws code 2 "Reader
            // not found". Both calls reach that lookup: IsAssemblyPresent and StartSecureSession
            // each read a setting first.
            var reader = Path.Combine(_dir, "no-reader.txt");
            Assert.Null(_plugin.GetAppletVersion(reader));
            Assert.False(_plugin.GetCredentialCounters(reader, Key, out counters));
            Assert.Contains("ArtemisMessageException: Reader not found", Log);
        }

        [Fact]
        public void CardInfoFallsBackToTheTransportKey()
        {
            string cardInfo;
            // The card answers only to the transport OID, so the expected success depends on the
            // plug-in retrying with it after the first key fails. Here 0xD3494F is also expected
            // to count as the access application.
            Assert.True(_plugin.GetCardInfo(Reader("Card.PiccKeyOid=" + TransportKeyOid, "Card.AppIds=D3494F"), Key, out cardInfo));
            Assert.Contains("Application IDs: 0xD3494F" + Environment.NewLine + "Credential type: Standard access application", cardInfo);
        }

        [Fact]
        public void CardInfoWithoutTheAccessApplicationSaysNone()
        {
            string cardInfo;
            Assert.True(_plugin.GetCardInfo(Reader("Card.AppIds=123456", "Card.Genuine=false"), Key, out cardInfo));
            Assert.Equal("Genuine card: False" + Environment.NewLine + "Application IDs: 0x123456" + Environment.NewLine + "Credential type: None" + Environment.NewLine, cardInfo);
        }

        [Fact]
        public void CardInfoWithAnUnknownPiccKeyFailsAndLogs()
        {
            string cardInfo;
            // "2B06" matches neither OID. The expected output holds only the genuine line, so that
            // line is written before authentication. The last failed attempt logged names the
            // transport OID.
            Assert.False(_plugin.GetCardInfo(Reader("Card.PiccKeyOid=2B06"), Key, out cardInfo));
            Assert.Equal("Genuine card: True" + Environment.NewLine, cardInfo);
            Assert.Contains("Authentication failed for key " + TransportKeyOid, Log);
        }
    }
}
