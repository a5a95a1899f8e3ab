/*
 * Holds the settings for one DESFire application and file (file type, IDs, size, value-file
 * limits, record count, key and access flags) and converts them to and from one XML element whose
 * attributes carry each setting. WriteXml writes every setting as an attribute. ReadXml reads them
 * back: five attributes are required, and any other that is absent or empty keeps the property's
 * current value. WriteXmlString and ReadXmlString wrap these two for callers that pass the
 * settings as text, and ReadXmlString positions the reader on the element before calling ReadXml.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ELBETO.UniversalProgrammer.Base;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    [Serializable]
    public class DESFireMemMap : IMemoryMapConfig, IXmlSerializable, ICrossAppDomainXmlSerializable
    {
        /// <summary>
        /// These six flags start as true, so a new object allows each of these actions until told
        /// otherwise. ReadXml leaves them true when their attributes are missing. The
        /// auto-properties below start at false or zero instead.
        /// </summary>
        private bool _isPiccMasterKeyChangeable = true;

        private bool _isPiccMasterConfigChangeable = true;

        private bool _allowNoAuthPiccMasterDirListAccess = true;

        private bool _allowApplicationConfigChanges = true;

        private bool _allowMasterAppKeyChange = true;

        private bool _allowNoAuthDirectoryList = true;

        public DESFireFileType FileType { get; set; }

        public uint FileID { get; set; }

        /// <summary>
        /// Optional in ReadXml, so it stays zero when the attribute is absent.
        /// </summary>
        public uint MaxRecords { get; set; }

        /// <summary>
        /// Signed, and parsed with int.Parse, so a negative limit such as "-5" round-trips through
        /// WriteXml and ReadXml.
        /// </summary>
        public int ValueFileLowerLimit { get; set; }

        public int ValueFileUpperLimit { get; set; }

        /// <summary>
        /// TripleDES stays in place when ReadXml finds no DataTransmissionType attribute.
        /// </summary>
        private DESFireDataTransmissionType _dataTransmissionType = DESFireDataTransmissionType.TripleDES;
        public DESFireDataTransmissionType DataTransmissionType
        {
            get { return _dataTransmissionType; }
            set { _dataTransmissionType = value; }
        }

        /// <summary>
        /// The default of 0x10 (16) only matters for objects built in code, because ReadXml
        /// requires the FileSize attribute and always overwrites it.
        /// </summary>
        private uint _fileSize = 0x10;
        public uint FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        /// <summary>
        /// Like FileSize, this is a required attribute in ReadXml, so the default of 1 only
        /// survives for objects built in code.
        /// </summary>
        private uint _applicationID = 1;

        public uint ApplicationID
        {
            get { return _applicationID; }
            set { _applicationID = value; }
        }

        public bool DeleteExistingApplication { get; set; }

        public bool AllowNoAuthFileCreateDelete { get; set; }

        public bool AllowApplicationConfigChanges
        {
            get { return _allowApplicationConfigChanges; }
            set { _allowApplicationConfigChanges = value; }
        }

        public bool AllowNoAuthDirectoryList
        {
            get { return _allowNoAuthDirectoryList; }
            set { _allowNoAuthDirectoryList = value; }
        }

        public bool AllowMasterAppKeyChange
        {
            get { return _allowMasterAppKeyChange; }
            set { _allowMasterAppKeyChange = value; }
        }

        public bool LimitCreditEnabled { get; set; }

        public DESFireKeyChangeMode KeyChangeMode { get; set; }

        public bool AllowNoPiccAuthCreateOrDeleteApps { get; set; }

        public bool AllowNoAuthPiccMasterDirListAccess
        {
            get { return _allowNoAuthPiccMasterDirListAccess; }
            set { _allowNoAuthPiccMasterDirListAccess = value; }
        }

        public bool IsPiccMasterKeyChangeable
        {
            get { return _isPiccMasterKeyChangeable; }
            set { _isPiccMasterKeyChangeable = value; }
        }

        public bool IsPiccMasterConfigChangeable
        {
            get { return _isPiccMasterConfigChangeable; }
            set { _isPiccMasterConfigChangeable = value; }
        }

        /// <summary>
        /// Returns FileSize unchanged. Since GetBlockSize always returns 1, a FileSize of 16 counts
        /// as 16 blocks of size 1.
        /// </summary>
        public uint GetCustomFileSize()
        {
            return FileSize;
        }

        public uint GetBlockSize()
        {
            return 1;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// No schema is supplied for this element.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Any parse failure is logged and rethrown, so the caller learns that the settings
            // were not read.
            try
            {
                // The first five attributes are required: a missing one makes the parse throw,
                // which is logged below and stops reading.
                FileType = (DESFireFileType)Enum.Parse(typeof(DESFireFileType), reader.GetAttribute("FileType"));
                // uint.Parse throws on a negative or non-numeric value, as well as on a missing
                // attribute.
                ApplicationID = uint.Parse(reader.GetAttribute("ApplicationID"));
                FileID = uint.Parse(reader.GetAttribute("FileID"));
                FileSize = uint.Parse(reader.GetAttribute("FileSize"));
                DeleteExistingApplication = bool.Parse(reader.GetAttribute("DeleteExistingApplication"));

                // Each optional attribute follows this pattern: a null or empty value skips the
                // assignment, so reading into an existing object keeps its setting. A present but
                // malformed value, such as "yes" for a bool, still throws.
                var strVal = reader.GetAttribute("DataTransmissionType");
                if (!string.IsNullOrEmpty(strVal))
                    DataTransmissionType = (DESFireDataTransmissionType)
                                           Enum.Parse(typeof(DESFireDataTransmissionType), strVal);

                strVal = reader.GetAttribute("AllowApplicationConfigChanges");
                if (!string.IsNullOrEmpty(strVal))
                    AllowApplicationConfigChanges = bool.Parse(strVal);

                strVal = reader.GetAttribute("AllowMasterAppKeyChange");
                if (!string.IsNullOrEmpty(strVal))
                    AllowMasterAppKeyChange = bool.Parse(strVal);

                strVal = reader.GetAttribute("AllowNoAuthDirectoryList");
                if (!string.IsNullOrEmpty(strVal))
                    AllowNoAuthDirectoryList = bool.Parse(strVal);

                strVal = reader.GetAttribute("AllowNoAuthFileCreateDelete");
                if (!string.IsNullOrEmpty(strVal))
                    AllowNoAuthFileCreateDelete = bool.Parse(strVal);

                // Enum.Parse is case-sensitive here, so the value must match a member name
                // exactly, as WriteXml writes it through ToString.
                strVal = reader.GetAttribute("KeyChangeMode");
                if (!string.IsNullOrEmpty(strVal))
                    KeyChangeMode = (DESFireKeyChangeMode)
                                           Enum.Parse(typeof(DESFireKeyChangeMode), strVal);

                strVal = reader.GetAttribute("LimitCreditEnabled");
                if (!string.IsNullOrEmpty(strVal))
                    LimitCreditEnabled = bool.Parse(strVal);

                strVal = reader.GetAttribute("ValueFileLowerLimit");
                if (!string.IsNullOrEmpty(strVal))
                    ValueFileLowerLimit = int.Parse(strVal);

                strVal = reader.GetAttribute("ValueFileUpperLimit");
                if (!string.IsNullOrEmpty(strVal))
                    ValueFileUpperLimit = int.Parse(strVal);

                strVal = reader.GetAttribute("MaxRecords");
                if (!string.IsNullOrEmpty(strVal))
                    MaxRecords = uint.Parse(strVal);

                strVal = reader.GetAttribute("AllowNoPiccAuthCreateOrDeleteApps");
                if (!string.IsNullOrEmpty(strVal))
                    AllowNoPiccAuthCreateOrDeleteApps = bool.Parse(strVal);

                strVal = reader.GetAttribute("AllowNoAuthPiccMasterDirListAccess");
                if (!string.IsNullOrEmpty(strVal))
                    AllowNoAuthPiccMasterDirListAccess = bool.Parse(strVal);

                strVal = reader.GetAttribute("IsPiccMasterKeyChangeable");
                if (!string.IsNullOrEmpty(strVal))
                    IsPiccMasterKeyChangeable = bool.Parse(strVal);

                strVal = reader.GetAttribute("IsPiccMasterConfigChangeable");
                if (!string.IsNullOrEmpty(strVal))
                    IsPiccMasterConfigChangeable = bool.Parse(strVal);

                // Moves the caller's reader past this element. WriteXml writes it with attributes
                // only and no content, so one Read is enough to leave it.
                reader.Read();
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, System.Diagnostics.TraceEventType.Error, ex);
                throw;
            }
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {

            // The element name and namespace are written here, not by the caller. Every property
            // is written unconditionally, so a round trip through ReadXml restores all of them.
            // bool.ToString gives "True" or "False", which bool.Parse accepts.
            writer.WriteStartElement("MemoryMapConfig", "http://schemas.example/memorymap");
            writer.WriteAttributeString("FileType", FileType.ToString());
            writer.WriteAttributeString("ApplicationID", ApplicationID.ToString());
            writer.WriteAttributeString("FileID", FileID.ToString());
            writer.WriteAttributeString("FileSize", FileSize.ToString());
            writer.WriteAttributeString("DataTransmissionType", DataTransmissionType.ToString());
            writer.WriteAttributeString("DeleteExistingApplication", DeleteExistingApplication.ToString());
            writer.WriteAttributeString("AllowApplicationConfigChanges", AllowApplicationConfigChanges.ToString());
            writer.WriteAttributeString("AllowMasterAppKeyChange", AllowMasterAppKeyChange.ToString());
            writer.WriteAttributeString("AllowNoAuthDirectoryList", AllowNoAuthDirectoryList.ToString());
            writer.WriteAttributeString("AllowNoAuthFileCreateDelete", AllowNoAuthFileCreateDelete.ToString());
            writer.WriteAttributeString("KeyChangeMode", KeyChangeMode.ToString());
            writer.WriteAttributeString("AllowNoPiccAuthCreateOrDeleteApps", AllowNoPiccAuthCreateOrDeleteApps.ToString());
            writer.WriteAttributeString("AllowNoAuthPiccMasterDirListAccess", AllowNoAuthPiccMasterDirListAccess.ToString());
            writer.WriteAttributeString("IsPiccMasterKeyChangeable", IsPiccMasterKeyChangeable.ToString());
            writer.WriteAttributeString("IsPiccMasterConfigChangeable", IsPiccMasterConfigChangeable.ToString());
            writer.WriteAttributeString("LimitCreditEnabled", LimitCreditEnabled.ToString());
            writer.WriteAttributeString("MaxRecords", MaxRecords.ToString());
            writer.WriteAttributeString("ValueFileLowerLimit", ValueFileLowerLimit.ToString());
            writer.WriteAttributeString("ValueFileUpperLimit", ValueFileUpperLimit.ToString());

            writer.WriteEndElement();
        }

        public void ReadXmlString(string instructionXml)
        {
            // The string is turned into UTF-16 bytes so XmlReader can read it from a stream.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(instructionXml)))
            {
                XmlReader reader = XmlReader.Create(ms);
                // A new reader starts before the first node, where GetAttribute returns null and
                // the required parses in ReadXml would throw. This Read moves it onto the first
                // node. The text must therefore begin with the element itself: an XML declaration
                // or leading whitespace would make that first node something else, and ReadXml
                // would fail.
                reader.Read();
                ReadXml(reader);
            }
        }

        /// <summary>
        /// Produces the text that ReadXmlString expects. Because the declaration is omitted, the
        /// first node a reader finds is the element.
        /// </summary>
        public string WriteXmlString()
        {
            StringBuilder builder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            XmlWriter writer = XmlWriter.Create(builder, settings);
            WriteXml(writer);
            // The writer buffers its output, so it must be flushed before the builder holds the
            // complete element.
            writer.Flush();
            return builder.ToString();
        }


        #endregion
    }
}
