using System;
using System.Text;
using System.Xml;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.DESfire;
using ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin.Properties;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    /// <summary>
    /// A DESFire key slot and the key that authenticates to it, with its diversification and crypto
    /// method. Its XML is one DESFireFileKey element that carries everything as attributes.
    /// </summary>
    [Serializable]
    public class DESFireFileKey
    {
        public DESFireFileKey()
        {
            Key = new Key();
        }

        public DESFireFileKey(Key key, DESFireKeyType keyType, DESFireKeyDiversificationAlgorithm keyDiversifierAlgorithm, DESfireCryptoMethod cryptographyMethod)
        {
            Key = key;
            KeyType = keyType;
            KeyDiversifierAlgorithm = keyDiversifierAlgorithm;
            CryptographyMethod = cryptographyMethod;
        }

        /// <summary>
        /// The standard access application's PICC master key; a new instance on every call.
        /// </summary>
        public static DESFireFileKey ElbetoSoPiccMasterKey
        {
            get
            {
                return new DESFireFileKey(new Key { KeyLabel = Resources.ElbetoSoPiccMasterKey, OID = "2B0601040181E438010102011001010503" },
                    DESFireKeyType.PiccMaster, DESFireKeyDiversificationAlgorithm.FastMulDivRandomIV, DESfireCryptoMethod.DES);
            }
        }

        public Key Key { get; set; }

        public DESFireKeyType KeyType { get; set; }

        public DESFireKeyDiversificationAlgorithm KeyDiversifierAlgorithm { get; set; }

        public DESfireCryptoMethod CryptographyMethod { get; set; }

        /// <summary>
        /// A key is valid when it names a key reference.
        /// </summary>
        public bool IsValid()
        {
            return Key != null && !string.IsNullOrEmpty(Key.OID);
        }

        /// <summary>
        /// Reads the DESFireFileKey element the reader stands on and leaves the reader on the next sibling.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            KeyType = (DESFireKeyType)Enum.Parse(typeof(DESFireKeyType), reader.GetAttribute("KeyType"));
            KeyDiversifierAlgorithm = (DESFireKeyDiversificationAlgorithm)Enum.Parse(typeof(DESFireKeyDiversificationAlgorithm), reader.GetAttribute("KeyDiversifierAlgorithm"));
            CryptographyMethod = (DESfireCryptoMethod)Enum.Parse(typeof(DESfireCryptoMethod), reader.GetAttribute("CryptographyMethod"));
            Key = new Key();
            Key.ReadXml(reader);
            reader.Skip();
        }

        public string WriteXmlString()
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings() { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                writer.WriteStartElement("DESFireFileKey");
                writer.WriteAttributeString("KeyType", KeyType.ToString());
                writer.WriteAttributeString("KeyDiversifierAlgorithm", KeyDiversifierAlgorithm.ToString());
                writer.WriteAttributeString("CryptographyMethod", CryptographyMethod.ToString());
                writer.WriteAttributeString("KeyLabel", Key.KeyLabel);
                writer.WriteAttributeString("OID", Key.OID);
                writer.WriteEndElement();
            }
            return xml.ToString();
        }
    }
}
