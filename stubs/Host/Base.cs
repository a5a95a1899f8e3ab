// Stand-in for the host program's SDK (ELBETO.UniversalProgrammer.Base): the types that the host hands
// to a technology plug-in and the services it offers it. The host itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ELBETO.PACSFormat;

namespace ELBETO.UniversalProgrammer.Base
{
    public enum DataType
    {
        Custom,
        ElbetoAccess
    }

    /// <summary>
    /// The first four values follow the wizard's instruction type radio group.
    /// </summary>
    public enum WorkInstructionType
    {
        ReadOnly,
        Maintenance,
        AntiPassback,
        Setup,
        CardConfiguration
    }

    public enum CredentialType
    {
        SioCredential,
        ELBETOCredential,
        SioAndLegacyCredential
    }

    public enum KeyIdentifier
    {
        DESfire,
        Application_0
    }

    public interface ICrossAppDomainXmlSerializable
    {
        void ReadXmlString(string xml);

        string WriteXmlString();
    }

    public interface IKeySet
    {
        string GetFileKeyOID(int keyNum);
    }

    public interface IMemoryMapConfig
    {
        uint GetCustomFileSize();

        uint GetBlockSize();
    }

    public interface IWorkOrderInstruction
    {
        WorkInstructionType InstructionType { get; set; }
        DataType DataType { get; set; }
        CredentialType CredentialType { get; set; }
        Format FormatInfo { get; set; }
        CustomDataInfo CustomInfo { get; set; }
        IMemoryMapConfig MemoryMapConfig { get; set; }
        IKeySet KeySet { get; set; }
        bool AllowOverwriteExistingData { get; set; }
        bool ReadCSNOnly { get; set; }
    }

    public interface IKeySetControl
    {
        Control Control { get; }
        bool SkipKeySetForLegacyElbetoAccessApp { get; }
        EncoderKeyReference KeyRef { get; set; }
        IKeySet KeySet { get; set; }
        DataType DataType { get; set; }
        WorkInstructionType InstructionType { get; set; }
        CredentialType ElbetoAccessCredentialType { get; set; }
        string ReaderName { get; set; }
        bool ValidateKeys();
    }

    public interface ICustomDataPlugin
    {
        uint PluginID { get; }
        string PluginName { get; }
    }

    public interface IFormatStore
    {
        List<string> AvailableFormats { get; }
        void LoadFormats();
        IList<FormatParameter> GetFormatFieldInfo(string formatName, out string techName);
        void SelectAndInstallFormatFile(IWin32Window owner);
    }

    public interface ITechnologyPlugin
    {
        uint PluginID { get; }
        string PluginName { get; }
        string PluginDescription { get; }
        Image LargePluginImage { get; }
        string AppletDefinedFormatName { get; }
        bool SupportsLegacyCredentials { get; }
        bool SupportsCustomData { get; }
        bool SupportsKeyCreation { get; }
        bool SupportsMemoryMapping { get; }
        bool SupportsElbetoAppPinEntry { get; }
        bool SupportsUniqueCSN { get; }
        bool GetCredentialCounters(string readerName, string secureChannelKey, out Dictionary<string, int> counterList);
        Version GetAppletVersion(string readerName);
        IKeySet CreateKeySet();
        IMemoryMapConfig CreateMemoryMapConfiguration();
        IWorkOrderInstruction CreateWorkOrderInstruction();
        IWorkOrderInstruction EditWorkOrderInstruction(IList<IWorkOrderInstruction> previousWorkInstructions, IWorkOrderInstruction workInstruction, WorkOrderExecuteInfo executeInfo);
        bool CreateConfigCardInstructionSet(out string configCardXml);
        bool ExecuteConfigCardInstructionSet(string targetReaderPcscName, string configCardXml);
        bool ConnectToCard(string readerName, string secureChannelKey, out byte[] uniqueCardId);
        byte[] ReadCSN(string targetReaderPcscName, string secureChannelKey);
        string GetCardConfigurationDescription(string readerName, string SecureChannelKey);
        void SetDatabaseConnString(string ConnString);
        void SetProgramDataRootDirectory(string rootDir);
        bool GetCardInfo(string targetReaderPcscName, string secureChannelKey, out string cardInfo);
    }

    public class WorkOrderExecuteInfo
    {
        public string EncoderName { get; set; }
        public IFormatStore FormatStore { get; set; }
        public EncoderKeyReference KeyRef { get; set; }
    }

    [Serializable]
    public class CustomDataInfo
    {
        public CustomDataInfo(string fieldName, uint pluginID, object value)
        {
            FieldName = fieldName;
            PluginID = pluginID;
            Value = value;
        }

        public string FieldName { get; set; }
        public uint PluginID { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// The host's log: one line per entry, to a file under LogFileRootDir when that is set, else to standard error.
    /// </summary>
    public class Logging
    {
        public const string LogFileName = "UniversalProgrammer.log";

        public static readonly Logging Instance = new Logging();

        public static string LogFileRootDir { get; set; }

        public void LogEvent(object source, TraceEventType level, string message)
        {
            var line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}", DateTime.Now, level, source == null ? "-" : source.GetType().Name, message);
            if (string.IsNullOrEmpty(LogFileRootDir))
                Console.Error.WriteLine(line);
            else
                File.AppendAllText(Path.Combine(LogFileRootDir, LogFileName), line + Environment.NewLine);
        }

        public void LogException(object source, TraceEventType level, Exception ex)
        {
            LogEvent(source, level, ex.GetType().Name + ": " + ex.Message.Replace(Environment.NewLine, " "));
        }
    }

    public static class PluginManager
    {
        public static string RootProgramDataDir { get; set; }
    }

    public static class SQLiteDbConfiguration
    {
        public static string ConnString { get; private set; }

        public static void SetConnString(string connString)
        {
            ConnString = connString;
        }
    }

    /// <summary>
    /// A reference to a key held by the SAM: its label and OID. Its XML is one element with both as attributes.
    /// </summary>
    [Serializable]
    public class Key
    {
        public string KeyLabel { get; set; } = string.Empty;
        public string OID { get; set; } = string.Empty;

        /// <summary>
        /// Reads the attributes of the Key element the reader stands on, and leaves the reader there.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            KeyLabel = reader.GetAttribute("KeyLabel") ?? string.Empty;
            OID = reader.GetAttribute("OID") ?? string.Empty;
        }

        public string WriteXmlString()
        {
            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                writer.WriteStartElement("Key");
                writer.WriteAttributeString("KeyLabel", KeyLabel);
                writer.WriteAttributeString("OID", OID);
                writer.WriteEndElement();
            }
            return xml.ToString();
        }

        public override string ToString()
        {
            return KeyLabel;
        }
    }

    /// <summary>
    /// The host's key reference: named key sets per key identifier, each with the OID of its key,
    /// and the customer keys by length.
    /// </summary>
    public class EncoderKeyReference
    {
        private readonly Dictionary<string, SortedDictionary<string, string>> _configurations = new Dictionary<string, SortedDictionary<string, string>>();
        private readonly Dictionary<int, List<Key>> _customerKeys = new Dictionary<int, List<Key>>();

        public void AddConfiguration(string keyIdentifier, string keySetName, string oid)
        {
            if (!_configurations.ContainsKey(keyIdentifier))
                _configurations[keyIdentifier] = new SortedDictionary<string, string>();
            _configurations[keyIdentifier][keySetName] = oid;
        }

        public void AddCustomerKey(int length, Key key)
        {
            if (!_customerKeys.ContainsKey(length))
                _customerKeys[length] = new List<Key>();
            _customerKeys[length].Add(key);
        }

        public List<string> GetConfiguration(string keyIdentifier)
        {
            return _configurations.ContainsKey(keyIdentifier) ? _configurations[keyIdentifier].Keys.ToList() : new List<string>();
        }

        public string OIDFinder(string keySetName, KeyIdentifier keyIdentifier)
        {
            SortedDictionary<string, string> sets;
            string oid;
            return keySetName != null && _configurations.TryGetValue(keyIdentifier.ToString(), out sets) && sets.TryGetValue(keySetName, out oid) ? oid : null;
        }

        public List<Key> GetAllCustomerKeysOfLength(int length)
        {
            return _customerKeys.ContainsKey(length) ? new List<Key>(_customerKeys[length]) : new List<Key>();
        }
    }
}
