/*
 * Holds a DESFire key configuration and converts it to and from XML. Custom authentication and
 * change keys live in two SortedLists keyed by DESFireKeyType. The lookup members return a stored
 * key or fall back to a default transport key or to ElbetoSoPiccMasterKey. WriteXml emits a KeySet
 * element with the scalar settings as attributes, then the encryption key, the auth keys, a
 * ChangeKeys element and an ElbetoAccessPiccMasterKey element, in that order. ReadXml walks the
 * same order with a forward-only reader and branches on the Version attribute to accept older
 * layouts, while ReadXmlString and WriteXmlString wrap both for string round trips.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer;
using ElbetoGlobal.Smartcard.CardEdge.DESfire;
using ELBETO.UniversalProgrammer.Base;


namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    [Serializable]
    public class DESFireKeySet : MarshalByRefObject, IKeySet, IXmlSerializable, ICrossAppDomainXmlSerializable
    {
        public string   ElbetoAccessKeySetConfig       = string.Empty;
        public string   ElbetoAccessKeyRollSetConfig   = string.Empty;
        public string   SoEncryptionKeySetConfig    = string.Empty;

        public int PacsSoAid = DESFIRE_SO_PACS_AID;

        public ElbetoAccessAppKeyType ElbetoAccessKeyType = ElbetoAccessAppKeyType.Custom; //Custom new key type available in addition to the 2 legacy keys.

        /// <summary>
        /// A SortedList keeps its entries ordered by DESFireKeyType, so WriteXml emits keys in enum
        /// order whatever order they were added in. Each list holds at most one key per type.
        /// </summary>
        public SortedList<DESFireKeyType, DESFireFileKey> CustomAuthKeys = new SortedList<DESFireKeyType, DESFireFileKey>();
        public SortedList<DESFireKeyType, DESFireFileKey> CustomChangeKeys = new SortedList<DESFireKeyType, DESFireFileKey>();

        public const int NUM_KEYS_PER_APPLICATION = 14;
        public const int DESFIRE_SO_PACS_AID = 0x53494F; // "SIO" in ASCII
        public const int ERRONEOUS_DESFIRE_SO_PACS_AID = 0xD3494F;

        public DESFireFileKey ElbetoAccessPiccMasterKey = DESFireFileKey.ElbetoSoPiccMasterKey;

        public Key EncryptionKey = new Key();

        /// <summary>
        /// Only the versioned ReadXml branch sets these, so a config without a version leaves all
        /// three at 0.
        /// </summary>
        public int FileReadKey = 0;
        public int FileWriteKey = 0;
        public int FileReadWriteKey = 0;

        public int NumApplicationKeys = 4;

        public bool RollElbetoPiccMasterKey = false;

        /// <summary>
        /// Always written as the Version attribute, so a saved set reloads through the newest
        /// ReadXml branch. _version instead records what was last read and stays 0.0 until ReadXml
        /// sees a Version attribute.
        /// </summary>
        private static Version CURRENT_VERSION = new Version("1.3.0.0");
        private Version _version = new Version();

        internal Version Version {
            get { return _version; }
        }

        /// <summary>
        /// Returns the 'default' DESFire crypto-key, which is 8 bytes of 0x00...  The official
        /// DESFire card manufacturer key.
        /// </summary>
        private Key DefaultTransportKey {
            get {
                // Builds a new Key on each access, so a caller that edits the returned key does
                // not change later defaults.
                return new Key() { KeyLabel = "Default Key", OID = "2B0601040181E43801010201100901" };
            }
        }


        /// <summary>
        /// The DESFire PICC Master Auth key.
        /// </summary>
        public DESFireFileKey CustomPiccMasterAuthKey {
            get {
                // When no custom auth key is stored, falls back to the transport key typed
                // PiccMaster, undiversified and using DES.
                return CustomAuthKeys.ContainsKey(DESFireKeyType.PiccMaster) ? CustomAuthKeys[DESFireKeyType.PiccMaster] : new DESFireFileKey(DefaultTransportKey, DESFireKeyType.PiccMaster, DESFireKeyDiversificationAlgorithm.None, DESfireCryptoMethod.DES);
            }
        }


        /// <summary>
        /// The DESFire PICC Master Change key.
        /// </summary>
        public DESFireFileKey CustomPiccMasterChangeKey {
            get {
                // Unlike the auth key, the change key defaults to ElbetoSoPiccMasterKey rather
                // than to the transport key.
                return CustomChangeKeys.ContainsKey(DESFireKeyType.PiccMaster) ? CustomChangeKeys[DESFireKeyType.PiccMaster] : DESFireFileKey.ElbetoSoPiccMasterKey;
            }
        }

        /// <summary>
        /// The DESFire Application Master Auth key.
        /// </summary>
        public DESFireFileKey ApplicationMasterKey {
            get {
                // Same fallback as the PICC auth key but typed ApplicationMaster. GetFileAuthKey
                // relies on this never returning null.
                return CustomAuthKeys.ContainsKey(DESFireKeyType.ApplicationMaster) ? CustomAuthKeys[DESFireKeyType.ApplicationMaster] : new DESFireFileKey(DefaultTransportKey, DESFireKeyType.ApplicationMaster, DESFireKeyDiversificationAlgorithm.None, DESfireCryptoMethod.DES);
            }
        }

        /// <summary>
        /// Override for unlimited lifetime
        /// </summary>
        /// <returns></returns>
        public override Object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Returns the DESFire Auth Key for the specified DESFire key type.
        /// </summary>
        /// <param name="keyType"></param>
        /// <returns></returns>
        public DESFireFileKey GetAuthKey(DESFireKeyType keyType)
        {
            // Unlike the properties above, this returns null rather than a default when the type
            // has no stored key, so callers must check.
            return CustomAuthKeys.ContainsKey(keyType) ? CustomAuthKeys[keyType] : null;
        }

        /// <summary>
        /// Returns the DESFire Change Key for the specified DESFire key type.
        /// </summary>
        /// <param name="keyType"></param>
        /// <returns></returns>
        public DESFireFileKey GetChangeKey(DESFireKeyType keyType)
        {
            return CustomChangeKeys.ContainsKey(keyType) ? CustomChangeKeys[keyType] : null;
        }

        /// <summary>
        /// Returns a custom defined DESFireFileKey, or the KeySet's default ApplicationMasterKey.
        /// </summary>
        /// <param name="keyNum"></param>
        /// <returns></returns>
        public DESFireFileKey GetFileAuthKey(int keyNum)
        {
            DESFireKeyType keyType = (DESFireKeyType)keyNum;
            // keyNum is cast to DESFireKeyType by its numeric value. A stored key that fails
            // IsValid is treated like a missing one: both yield ApplicationMasterKey, which in
            // turn yields the DES transport key if no ApplicationMaster key is stored.
            return CustomAuthKeys.ContainsKey(keyType) && CustomAuthKeys[keyType].IsValid() ? CustomAuthKeys[keyType] : this.ApplicationMasterKey;
        }

        public string GetFileKeyOID(int keyNum)
        {
            // Relies on GetFileAuthKey falling back to a key rather than returning null.
            return GetFileAuthKey(keyNum).Key.OID;
        }

        public XmlSchema GetSchema()
        {
            // No schema is supplied; the XML layout is defined only by WriteXml and ReadXml.
            return null;
        }

        /// <summary>
        /// IXmlSerializable implementation
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Does nothing unless the reader is already positioned on the KeySet element.
            // ReadXmlString arranges this by reading one node first.
            if (reader.Name == "KeySet")
            {
                // A missing or unknown ElbetoAccessKeyType leaves the field at
                // default(ElbetoAccessAppKeyType), not at Custom, since TryParse writes the
                // default on failure.
                Enum.TryParse(reader.GetAttribute("ElbetoAccessKeyType"), out ElbetoAccessKeyType);

                ElbetoAccessKeySetConfig       = reader.GetAttribute("ElbetoAccessKeySetConfig");
                ElbetoAccessKeyRollSetConfig   = reader.GetAttribute("ElbetoAccessKeyRollSetConfig");
                SoEncryptionKeySetConfig    = reader.GetAttribute("SoEncryptionKeySetConfig");

                string v = reader.GetAttribute("Version");

                // Without a Version attribute, _version keeps its previous value. On a new
                // instance that is 0.0, which selects the legacy branch below.
                if (!string.IsNullOrEmpty(v))
                    _version = Version.Parse(v);

                if (_version >= new Version("1.1.0.0"))
                    NumApplicationKeys = int.Parse(reader.GetAttribute("NumApplicationKeys"));

                if (_version >= new Version("1.2.0.0"))
                    RollElbetoPiccMasterKey = bool.Parse(reader.GetAttribute("RollElbetoPiccMasterKey"));

                if (_version < new Version("1.3.0.0"))
                    PacsSoAid = ERRONEOUS_DESFIRE_SO_PACS_AID;
                else {
                    try //There was a bug where we sometimes stored wrong AID : it does not impact infrastructure check, nor encoding.
                    {
                        // Any parse failure, including an absent attribute, falls back to
                        // DESFIRE_SO_PACS_AID instead of aborting the load.
                        PacsSoAid = int.Parse(reader.GetAttribute("PacsSoAid"));
                    }
                    catch {
                        PacsSoAid = DESFIRE_SO_PACS_AID;
                    }
                }

                // new Version() is 0.0, which matches both a missing Version attribute and an
                // explicit "0.0".
                if (_version == new Version()) //Legacy pre-v1.0 config handling.  //v1.0 has empty xml version, for some reason...
                {
                    // In this layout keys are positional: the first DESFireFileKey child becomes
                    // the PICC master auth key and the second the application master auth key,
                    // whatever KeyType they carry. These name checks rely on key.ReadXml leaving
                    // the reader on the next sibling.
                    reader.Read();
                    if (reader.Name == "DESFireFileKey"){
                        var key = new DESFireFileKey();
                        key.ReadXml(reader);
                        CustomAuthKeys[DESFireKeyType.PiccMaster] = key;
                    }
                    if (reader.Name == "DESFireFileKey")
                    {
                        var key = new DESFireFileKey();
                        key.ReadXml(reader);
                        CustomAuthKeys[DESFireKeyType.ApplicationMaster] = key;
                    }
                    if (reader.Name == "Key")
                    {
                        EncryptionKey.ReadXml(reader);
                        reader.Read();
                    }

                    // Extra keys here keep the first key seen for a type. A later duplicate, or
                    // one typed like the two positional keys, is read and dropped.
                    while (reader.Name == "DESFireFileKey")
                    {
                        DESFireFileKey key = new DESFireFileKey();
                        key.ReadXml(reader);
                        if (!CustomAuthKeys.ContainsKey(key.KeyType))
                        {
                            CustomAuthKeys.Add(key.KeyType, key);
                        }
                    }
                    reader.Read();
                }
                else
                {
                    // These three attributes are required in every versioned config; a missing one
                    // makes int.Parse throw.
                    FileReadKey         = int.Parse(reader.GetAttribute("FileReadKey"));
                    FileWriteKey        = int.Parse(reader.GetAttribute("FileWriteKey"));
                    FileReadWriteKey    = int.Parse(reader.GetAttribute("FileReadWriteKey"));

                    // Moves from the KeySet start tag to its first child, which WriteXml makes the
                    // encryption Key.
                    reader.Read();

                    if (reader.Name == "Key")
                    {
                        EncryptionKey.ReadXml(reader);
                        reader.Read();
                    }

                    // CustomAuthKeys is never cleared, so reading into a used instance merges with
                    // keys already present. Here a later key of the same type replaces an earlier
                    // one, the opposite of the legacy loop.
                    while (reader.Name == "DESFireFileKey")
                    {
                        DESFireFileKey key = new DESFireFileKey();
                        key.ReadXml(reader);
                        if (!CustomAuthKeys.ContainsKey(key.KeyType))
                        {
                            CustomAuthKeys.Add(key.KeyType, key);
                        }
                        else
                        {
                            CustomAuthKeys[key.KeyType] = key;
                        }
                    }

                    // ChangeKeys is optional. If it is absent, the reader goes straight to the
                    // PICC master key check and CustomChangeKeys is left as it was.
                    if (reader.Name == "ChangeKeys")
                    {
                        // With no change keys, WriteXml produces a self-closing ChangeKeys tag.
                        // This Read then lands directly on the ElbetoAccessPiccMasterKey sibling,
                        // the loop is skipped, and the end-tag check below does not fire.
                        reader.Read();
                        while (reader.Name == "DESFireFileKey")
                        {
                            DESFireFileKey key = new DESFireFileKey();
                            key.ReadXml(reader);
                            if (!CustomChangeKeys.ContainsKey(key.KeyType))
                            {
                                CustomChangeKeys.Add(key.KeyType, key);
                            }
                            else
                            {
                                CustomChangeKeys[key.KeyType] = key;
                            }
                        }
                        // Steps off the ChangeKeys end tag onto the next sibling.
                        if (reader.NodeType == XmlNodeType.EndElement)
                            reader.Read();
                    }

                    if (reader.Name == "ElbetoAccessPiccMasterKey")
                    {
                        reader.Read();
                        if (_version >= new Version("1.2.0.0"))   //This stuff is added in v1.2.0.0
                        {
                            if (reader.Name == "DESFireFileKey")
                            {
                                ElbetoAccessPiccMasterKey = new DESFireFileKey();
                                ElbetoAccessPiccMasterKey.ReadXml(reader);
                                reader.Read();
                            }
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                    reader.Read();
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // ReadXml's versioned branch walks the elements in exactly this order, so reordering
            // either side breaks loading.
            writer.WriteStartElement("KeySet", "http://universalprogrammer.example/schema");

            writer.WriteAttributeString("ElbetoAccessKeyType", ElbetoAccessKeyType.ToString());
            writer.WriteAttributeString("ElbetoAccessKeySetConfig", ElbetoAccessKeySetConfig);
            writer.WriteAttributeString("ElbetoAccessKeyRollSetConfig", ElbetoAccessKeyRollSetConfig);
            writer.WriteAttributeString("SoEncryptionKeySetConfig", SoEncryptionKeySetConfig);

            writer.WriteAttributeString("FileReadKey", FileReadKey.ToString());
            writer.WriteAttributeString("FileWriteKey", FileWriteKey.ToString());
            writer.WriteAttributeString("FileReadWriteKey", FileReadWriteKey.ToString());

            writer.WriteAttributeString("NumApplicationKeys", NumApplicationKeys.ToString());

            writer.WriteAttributeString("RollElbetoPiccMasterKey", RollElbetoPiccMasterKey.ToString());

            writer.WriteAttributeString("Version", CURRENT_VERSION.ToString());

            writer.WriteAttributeString("PacsSoAid", PacsSoAid.ToString());

            // WriteRaw inserts each key's serialized string unchanged, so those strings must
            // already be well-formed XML fragments. The writer does not escape or check them.
            writer.WriteRaw(EncryptionKey.WriteXmlString());

            foreach (var key in CustomAuthKeys.Values)
            {
                writer.WriteRaw(key.WriteXmlString());
            }

            writer.WriteStartElement("ChangeKeys", "http://universalprogrammer.example/schema");
            foreach (var key in CustomChangeKeys.Values)
            {
                writer.WriteRaw(key.WriteXmlString());
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ElbetoAccessPiccMasterKey", "http://universalprogrammer.example/schema");
            writer.WriteRaw(ElbetoAccessPiccMasterKey.WriteXmlString());
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public void ReadXmlString(string keySetXml)
        {
            // The text is encoded as UTF-16 bytes for the stream. The single Read moves onto the
            // first node, which must be the KeySet element because ReadXml ignores anything else.
            using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(keySetXml)))
            {
                XmlReader reader = XmlReader.Create(stream);
                reader.Read();
                ReadXml(reader);
            }
        }

        public string WriteXmlString()
        {
            StringBuilder keySetXml = new StringBuilder();
            // Omitting the declaration makes KeySet the first node, which is what ReadXmlString's
            // single Read expects; round-tripping through these two methods depends on it.
            XmlWriter writer = XmlWriter.Create(keySetXml, new XmlWriterSettings() { OmitXmlDeclaration = true });
            this.WriteXml(writer);
            // Flush pushes buffered output into the StringBuilder; without it the returned string
            // can be incomplete.
            writer.Flush();
            return keySetXml.ToString();
        }
    }
}
