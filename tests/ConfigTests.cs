/*
 * Checks that key sets and memory maps keep their values when written to XML and read back through
 * objects from the plug-in's factories, and how older or partial XML is read. LoadKeySet and
 * LoadMemMap read XML into fresh factory objects, so any value the XML leaves out keeps the
 * factory default. KeySetXml builds a KeySet element from fixed attributes, an optional Version
 * and the caller's attributes and children. Per these tests, a missing Version gives the legacy
 * layout, where keys are read from the children in order. From 1.2 on, RollElbetoPiccMasterKey and
 * the PICC master child are read, and from 1.3 on, PacsSoAid is read as well.
 */
using System;
using System.IO;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin;
using ElbetoGlobal.Smartcard.CardEdge.DESfire;
using ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer;
using Xunit;

namespace PluginTests
{
    /// <summary>
    /// Key sets and memory maps as the host saves and reloads them through the plug-in.
    /// </summary>
    public class ConfigTests
    {
        /// <summary>
        /// One plug-in serves every test here. Each test asks its factories for new objects, so no
        /// key set or map is shared.
        /// </summary>
        private static readonly ITechnologyPlugin Plugin = new DESFireTechnologyPlugin();

        /// <summary>
        /// The label is built from the OID ("Key 2B02"). Unless a test says otherwise, the key uses
        /// NIST diversification and AES.
        /// </summary>
        private static DESFireFileKey FileKey(DESFireKeyType type, string oid, DESFireKeyDiversificationAlgorithm algorithm = DESFireKeyDiversificationAlgorithm.NIST, DESfireCryptoMethod method = DESfireCryptoMethod.AES)
        {
            return new DESFireFileKey(new Key { KeyLabel = "Key " + oid, OID = oid }, type, algorithm, method);
        }

        private static DESFireKeySet LoadKeySet(string xml)
        {
            var keySet = (DESFireKeySet)Plugin.CreateKeySet();
            keySet.ReadXmlString(xml);
            return keySet;
        }

        private static DESFireMemMap LoadMemMap(string xml)
        {
            var memMap = (DESFireMemMap)Plugin.CreateMemoryMapConfiguration();
            memMap.ReadXmlString(xml);
            return memMap;
        }

        private static string KeySetXml(string version, string attributes, string children)
        {
            // All key sets built here share these attributes, with file keys 1, 2 and 3. Version
            // is written only when given, so passing null yields the legacy layout.
            return "<KeySet ElbetoAccessKeyType=\"Custom\" ElbetoAccessKeySetConfig=\"Site\" ElbetoAccessKeyRollSetConfig=\"Roll\" SoEncryptionKeySetConfig=\"So\" FileReadKey=\"1\" FileWriteKey=\"2\" FileReadWriteKey=\"3\""
                   + (version == null ? string.Empty : " Version=\"" + version + "\"") + " " + attributes + ">" + children + "</KeySet>";
        }

        [Fact]
        public void KeySetRoundTripKeepsEveryPart()
        {
            var keySet = (DESFireKeySet)Plugin.CreateKeySet();
            // Every part gets a non-default value, so a part that is not written or not read shows
            // up as a mismatch.
            keySet.ElbetoAccessKeyType = ElbetoAccessAppKeyType.ElbetoControlledKeys;
            keySet.ElbetoAccessKeySetConfig = "Site A";
            keySet.ElbetoAccessKeyRollSetConfig = "Roll B";
            keySet.SoEncryptionKeySetConfig = "So C";
            keySet.FileReadKey = 1;
            keySet.FileWriteKey = 2;
            keySet.FileReadWriteKey = 3;
            keySet.NumApplicationKeys = 6;
            keySet.RollElbetoPiccMasterKey = true;
            // The loaded set is expected to hold 0xD3494F here.
            keySet.PacsSoAid = DESFireKeySet.ERRONEOUS_DESFIRE_SO_PACS_AID;
            keySet.EncryptionKey = new Key { KeyLabel = "SO encryption", OID = "2B01" };
            // This covers both key dictionaries and non-default diversification and crypto
            // methods.
            keySet.CustomAuthKeys.Add(DESFireKeyType.ApplicationMaster, FileKey(DESFireKeyType.ApplicationMaster, "2B02", DESFireKeyDiversificationAlgorithm.AES));
            keySet.CustomAuthKeys.Add(DESFireKeyType.Key1, FileKey(DESFireKeyType.Key1, "2B03"));
            keySet.CustomChangeKeys.Add(DESFireKeyType.Key1, FileKey(DESFireKeyType.Key1, "2B04", DESFireKeyDiversificationAlgorithm.TDES_3, DESfireCryptoMethod.TDES_3K));
            keySet.ElbetoAccessPiccMasterKey = FileKey(DESFireKeyType.PiccMaster, "2B05", DESFireKeyDiversificationAlgorithm.None, DESfireCryptoMethod.DES);

            var xml = keySet.WriteXmlString();
            var loaded = LoadKeySet(xml);

            // Comparing the rewritten XML catches any attribute that is written but not read back,
            // including those not asserted below.
            Assert.Equal(xml, loaded.WriteXmlString());
            Assert.Equal(ElbetoAccessAppKeyType.ElbetoControlledKeys, loaded.ElbetoAccessKeyType);
            Assert.Equal(new[] { "Site A", "Roll B", "So C" }, new[] { loaded.ElbetoAccessKeySetConfig, loaded.ElbetoAccessKeyRollSetConfig, loaded.SoEncryptionKeySetConfig });
            Assert.Equal(new[] { 1, 2, 3, 6 }, new[] { loaded.FileReadKey, loaded.FileWriteKey, loaded.FileReadWriteKey, loaded.NumApplicationKeys });
            Assert.True(loaded.RollElbetoPiccMasterKey);
            Assert.Equal(0xD3494F, loaded.PacsSoAid);
            Assert.Equal("2B01", loaded.EncryptionKey.OID);
            Assert.Equal("2B02", loaded.ApplicationMasterKey.Key.OID);
            Assert.Equal(DESFireKeyDiversificationAlgorithm.AES, loaded.GetAuthKey(DESFireKeyType.ApplicationMaster).KeyDiversifierAlgorithm);
            // File key 1 resolves to the Key1 auth key added above.
            Assert.Equal("2B03", loaded.GetFileKeyOID(1));
            Assert.Equal(DESfireCryptoMethod.TDES_3K, loaded.GetChangeKey(DESFireKeyType.Key1).CryptographyMethod);
            Assert.Equal("2B05", loaded.ElbetoAccessPiccMasterKey.Key.OID);
            Assert.Equal(DESFireKeyType.PiccMaster, loaded.ElbetoAccessPiccMasterKey.KeyType);
        }

        [Fact]
        public void MemoryMapRoundTripKeepsEveryAttribute()
        {
            var memMap = (DESFireMemMap)Plugin.CreateMemoryMapConfiguration();
            memMap.FileType = DESFireFileType.ValueFile;
            memMap.ApplicationID = 0x123456;
            memMap.FileID = 7;
            memMap.FileSize = 96;
            memMap.DataTransmissionType = DESFireDataTransmissionType.MAC;
            memMap.DeleteExistingApplication = true;
            memMap.AllowApplicationConfigChanges = false;
            memMap.AllowMasterAppKeyChange = false;
            memMap.AllowNoAuthDirectoryList = false;
            memMap.AllowNoAuthFileCreateDelete = true;
            memMap.KeyChangeMode = DESFireKeyChangeMode.KeyChangeNotAllowed;
            memMap.AllowNoPiccAuthCreateOrDeleteApps = true;
            memMap.AllowNoAuthPiccMasterDirListAccess = false;
            memMap.IsPiccMasterKeyChangeable = false;
            memMap.IsPiccMasterConfigChangeable = false;
            memMap.LimitCreditEnabled = true;
            memMap.MaxRecords = 9;
            // Both limits are negative with lower below upper, which checks that signed values
            // survive the round trip.
            memMap.ValueFileLowerLimit = -250;
            memMap.ValueFileUpperLimit = -10;

            var xml = memMap.WriteXmlString();
            var loaded = LoadMemMap(xml);

            Assert.Equal(xml, loaded.WriteXmlString());
            Assert.Equal(-250, loaded.ValueFileLowerLimit);
            Assert.Equal(-10, loaded.ValueFileUpperLimit);
            // For this value file of FileSize 96, the custom file size is expected to stay 96 with
            // a block size of 1.
            Assert.Equal(96u, loaded.GetCustomFileSize());
            Assert.Equal(1u, loaded.GetBlockSize());
        }

        [Fact]
        public void KeySetWithoutVersionIsReadInTheLegacyLayout()
        {
            // No Version attribute, so the children are expected to map by order: PICC master,
            // application master, encryption key, then the Key2 file key.
            var loaded = LoadKeySet(KeySetXml(null, string.Empty,
                FileKey(DESFireKeyType.PiccMaster, "2B11").WriteXmlString() +
                FileKey(DESFireKeyType.ApplicationMaster, "2B12").WriteXmlString() +
                new Key { KeyLabel = "Encryption", OID = "2B13" }.WriteXmlString() +
                FileKey(DESFireKeyType.Key2, "2B14").WriteXmlString()));

            Assert.Equal("2B11", loaded.CustomPiccMasterAuthKey.Key.OID);
            Assert.Equal("2B12", loaded.ApplicationMasterKey.Key.OID);
            Assert.Equal("2B13", loaded.EncryptionKey.OID);
            Assert.Equal("2B14", loaded.GetFileKeyOID(2));
            Assert.Equal(0xD3494F, loaded.PacsSoAid);
            // The element carries FileReadKey="1", yet the legacy layout is expected to leave it
            // at 0.
            Assert.Equal(0, loaded.FileReadKey);
        }

        [Fact]
        public void VersionDecidesWhichAttributesAndKeysAreRead()
        {
            // An empty ChangeKeys followed by the wrapped PICC master key with OID 2B21.
            var piccMaster = "<ChangeKeys /><ElbetoAccessPiccMasterKey>" + FileKey(DESFireKeyType.PiccMaster, "2B21").WriteXmlString() + "</ElbetoAccessPiccMasterKey>";
            const string attributes = "NumApplicationKeys=\"9\" RollElbetoPiccMasterKey=\"True\" PacsSoAid=\"123\"";

            // Version 1.1 reads NumApplicationKeys but is expected to ignore the roll flag, the
            // PICC master child and PacsSoAid. The PICC master keeps the default OID, the same one
            // CardTests uses as the card's PICC key.
            var v11 = LoadKeySet(KeySetXml("1.1.0.0", attributes, piccMaster));
            Assert.Equal(9, v11.NumApplicationKeys);
            Assert.False(v11.RollElbetoPiccMasterKey);
            Assert.Equal("2B0601040181E438010102011001010503", v11.ElbetoAccessPiccMasterKey.Key.OID);
            Assert.Equal(0xD3494F, v11.PacsSoAid);

            var v12 = LoadKeySet(KeySetXml("1.2.0.0", attributes, piccMaster));
            Assert.True(v12.RollElbetoPiccMasterKey);
            Assert.Equal("2B21", v12.ElbetoAccessPiccMasterKey.Key.OID);
            Assert.Equal(0xD3494F, v12.PacsSoAid);

            // Version 1.3 reads PacsSoAid="123" as decimal 123.
            Assert.Equal(123, LoadKeySet(KeySetXml("1.3.0.0", attributes, piccMaster)).PacsSoAid);
            // A PacsSoAid of "SIO" is expected to load as 0x53494F.
            Assert.Equal(0x53494F, LoadKeySet(KeySetXml("1.3.0.0", "NumApplicationKeys=\"9\" RollElbetoPiccMasterKey=\"True\" PacsSoAid=\"SIO\"", piccMaster)).PacsSoAid);
        }

        [Fact]
        public void UnknownKeyTypeReadsAsDefault()
        {
            // "Retired" names no key type, and the set is expected to fall back to Default rather
            // than throw.
            var loaded = LoadKeySet(KeySetXml("1.3.0.0", "NumApplicationKeys=\"4\" RollElbetoPiccMasterKey=\"False\" PacsSoAid=\"1\"", string.Empty)
                .Replace("ElbetoAccessKeyType=\"Custom\"", "ElbetoAccessKeyType=\"Retired\""));
            Assert.Equal(ElbetoAccessAppKeyType.Default, loaded.ElbetoAccessKeyType);
        }

        [Fact]
        public void FileAuthKeyFallsBackToTheApplicationMasterKey()
        {
            var keySet = (DESFireKeySet)Plugin.CreateKeySet();
            // A new set has no auth keys, so file key 3 resolves to the transport OID.
            Assert.Equal("2B0601040181E43801010201100901", keySet.GetFileKeyOID(3));
            keySet.CustomAuthKeys.Add(DESFireKeyType.ApplicationMaster, FileKey(DESFireKeyType.ApplicationMaster, "2B31"));
            // An auth key with an empty OID is expected to count as absent. File 3, and file 5
            // which has no key at all, both fall back to the application master key 2B31.
            keySet.CustomAuthKeys.Add(DESFireKeyType.Key3, FileKey(DESFireKeyType.Key3, string.Empty));
            Assert.Equal("2B31", keySet.GetFileKeyOID(3));
            Assert.Equal("2B31", keySet.GetFileKeyOID(5));
        }

        [Fact]
        public void MemoryMapKeepsDefaultsForAbsentOptionalAttributes()
        {
            // Only the required attributes are given. The absent ones are expected to keep their
            // defaults: TripleDES transmission, and true for both Allow flags checked.
            var loaded = LoadMemMap("<MemoryMapConfig FileType=\"RecordFile\" ApplicationID=\"5\" FileID=\"2\" FileSize=\"32\" DeleteExistingApplication=\"False\" />");
            Assert.Equal(DESFireFileType.RecordFile, loaded.FileType);
            Assert.Equal(32u, loaded.FileSize);
            Assert.Equal(DESFireDataTransmissionType.TripleDES, loaded.DataTransmissionType);
            Assert.True(loaded.AllowApplicationConfigChanges);
            Assert.True(loaded.IsPiccMasterConfigChangeable);
        }

        [Fact]
        public void MemoryMapFailsAndLogsAtABadRequiredAttribute()
        {
            // This test needs its own folder so that it can read back the error log the memory map
            // writes.
            var dir = Path.Combine(Path.GetTempPath(), "desfire-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Plugin.SetProgramDataRootDirectory(dir);
            try
            {
                // FileID="x" is not a number. The FormatException is expected to reach the caller
                // after DESFireMemMap has logged it.
                Assert.Throws<FormatException>(() => LoadMemMap("<MemoryMapConfig FileType=\"ValueFile\" ApplicationID=\"5\" FileID=\"x\" FileSize=\"32\" DeleteExistingApplication=\"True\" />"));
                Assert.Contains("Error DESFireMemMap FormatException", File.ReadAllText(Path.Combine(dir, Logging.LogFileName)));
            }
            finally
            {
                // Runs even when an assertion fails, clearing the static log root before the
                // folder is removed.
                Logging.LogFileRootDir = null;
                Directory.Delete(dir, true);
            }
        }
    }
}
