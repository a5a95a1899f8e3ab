// The host's part, for trying the plug-in: it creates the plug-in as the host does, hands it the
// program data folder and database connection string, and runs one job per command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin;

namespace HostExample
{
    /// <summary>
    /// Works in two stages: Main takes the --data and --db options out of the arguments and sets up
    /// the plug-in, then Run dispatches on what is left, whose first item is the command.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed whenever Run gets an unknown or empty command or too few arguments for it, and
        /// Run then returns 2.
        /// </summary>
        private const string Usage = @"usage: HostExample [--data DIR] [--db CONNSTRING] COMMAND
  info                    identity and capability flags
  counters READER KEY     each counter's text and number
  version READER          the SAM's applet version
  connect READER KEY      connect to the card and show its CSN
  csn READER KEY          the card's CSN
  describe READER KEY     the card's configuration description
  cardinfo READER KEY     the card's information
  keyset FILE             load a saved key set and write it back
  memmap FILE             load a saved memory map and write it back
  wizard HOSTFILE         edit a new work instruction in the wizard
READER is a simulated reader file; KEY the SAM's secure-channel key in hex.";

        /// <summary>
        /// Windows Forms dialogs, such as the one the wizard command opens, need the main thread to
        /// be in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // A list copy, because TakeOption removes each option it finds together with its
            // value, and Run must see only the command and its arguments.
            var arguments = args.ToList();
            // Options may stand anywhere: for "info --data D" TakeOption leaves only "info".
            // --data is taken first because the default connection string is built from dataDir,
            // giving "Data Source=" followed by D combined with host.db when --db is absent.
            var dataDir = TakeOption(arguments, "--data") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgramData");
            var connString = TakeOption(arguments, "--db") ?? "Data Source=" + Path.Combine(dataDir, "host.db");
            // Created before the plug-in is given the folder; CreateDirectory does nothing when
            // the folder already exists.
            Directory.CreateDirectory(dataDir);

            ITechnologyPlugin plugin = new DESFireTechnologyPlugin();
            plugin.SetProgramDataRootDirectory(dataDir);
            plugin.SetDatabaseConnString(connString);
            return Run(plugin, arguments, Console.Out);
        }

        /// <summary>
        /// The exit code is 2 for the usage text, 1 when Reload fails and otherwise 0; a false
        /// result from the plug-in is only printed. The plug-in and the writer are parameters, so
        /// any ITechnologyPlugin and any TextWriter can be used.
        /// </summary>
        public static int Run(ITechnologyPlugin plugin, IList<string> args, TextWriter output)
        {
            var command = args.Count > 0 ? args[0] : string.Empty;
            // The number of arguments each command needs after its name; Count must be at least
            // that number plus one. For "counters R" Count is 2, which is below 3, so the usage
            // text is shown. Extra arguments are ignored.
            var needed = new Dictionary<string, int>
            {
                { "info", 0 }, { "version", 1 }, { "keyset", 1 }, { "memmap", 1 }, { "wizard", 1 },
                { "counters", 2 }, { "connect", 2 }, { "csn", 2 }, { "describe", 2 }, { "cardinfo", 2 }
            };
            // An empty command is not a key of needed, so running with no arguments prints the
            // usage text.
            if (!needed.ContainsKey(command) || args.Count < needed[command] + 1)
            {
                output.WriteLine(Usage);
                return 2;
            }
            switch (command)
            {
                case "info":
                    output.WriteLine("PluginID: {0}", plugin.PluginID);
                    output.WriteLine("PluginName: {0}", plugin.PluginName);
                    output.WriteLine("PluginDescription: {0}", plugin.PluginDescription);
                    output.WriteLine("AppletDefinedFormatName: {0}", plugin.AppletDefinedFormatName);
                    output.WriteLine("SupportsLegacyCredentials: {0}", plugin.SupportsLegacyCredentials);
                    output.WriteLine("SupportsCustomData: {0}", plugin.SupportsCustomData);
                    output.WriteLine("SupportsKeyCreation: {0}", plugin.SupportsKeyCreation);
                    output.WriteLine("SupportsMemoryMapping: {0}", plugin.SupportsMemoryMapping);
                    output.WriteLine("SupportsElbetoAppPinEntry: {0}", plugin.SupportsElbetoAppPinEntry);
                    output.WriteLine("SupportsUniqueCSN: {0}", plugin.SupportsUniqueCSN);
                    break;
                case "counters":
                    Dictionary<string, int> counters;
                    // The counters are written before the result flag, so what the plug-in filled
                    // in is shown even when it reports failure.
                    var ok = plugin.GetCredentialCounters(args[1], args[2], out counters);
                    foreach (var counter in counters)
                        output.WriteLine("{0}: {1}", counter.Key, counter.Value);
                    output.WriteLine("Result: {0}", ok);
                    break;
                case "version":
                    var version = plugin.GetAppletVersion(args[1]);
                    // A null version from the plug-in gets its own message instead of an empty
                    // line.
                    output.WriteLine(version == null ? "No applet version (applet not loaded or SAM not reached)" : "Applet version: " + version);
                    break;
                case "connect":
                    byte[] csn;
                    output.WriteLine("Result: {0}", plugin.ConnectToCard(args[1], args[2], out csn));
                    // ToHex turns a null CSN into an empty string, so a failed connect still
                    // prints the CSN line.
                    output.WriteLine("CSN: {0}", ToHex(csn));
                    break;
                case "csn":
                    output.WriteLine("CSN: {0}", ToHex(plugin.ReadCSN(args[1], args[2])));
                    break;
                case "describe":
                    output.WriteLine("Description: {0}", plugin.GetCardConfigurationDescription(args[1], args[2]));
                    break;
                case "cardinfo":
                    string cardInfo;
                    output.WriteLine("Result: {0}", plugin.GetCardInfo(args[1], args[2], out cardInfo));
                    // Write, not WriteLine: the card information is printed exactly as the plug-in
                    // returned it.
                    output.Write(cardInfo);
                    break;
                case "keyset":
                case "memmap":
                    // Both commands share Reload and return its exit code instead of falling
                    // through to 0.
                    return Reload(plugin, command, args[1], output);
                case "wizard":
                    return Wizard(plugin, args[1], output);
            }
            return 0;
        }

        /// <summary>
        /// Does a round trip: the saved XML is read into a fresh object made by the plug-in and
        /// written back, so the printed XML shows what the object kept. Any exception, whether from
        /// reading the file, the casts or the parsing, is reported as "Error:" with exit code 1.
        /// </summary>
        private static int Reload(ITechnologyPlugin plugin, string command, string file, TextWriter output)
        {
            try
            {
                var xml = File.ReadAllText(file);
                if (command == "keyset")
                {
                    var keySet = plugin.CreateKeySet();
                    ((ICrossAppDomainXmlSerializable)keySet).ReadXmlString(xml);
                    output.WriteLine(((ICrossAppDomainXmlSerializable)keySet).WriteXmlString());
                    // Prints key numbers 0 through 13, one line each, with the OID that
                    // GetFileKeyOID returns for each.
                    for (var keyNum = 0; keyNum < 14; keyNum++)
                        output.WriteLine("Key {0} OID: {1}", keyNum, keySet.GetFileKeyOID(keyNum));
                }
                else
                {
                    var memMap = plugin.CreateMemoryMapConfiguration();
                    ((ICrossAppDomainXmlSerializable)memMap).ReadXmlString(xml);
                    output.WriteLine(((ICrossAppDomainXmlSerializable)memMap).WriteXmlString());
                    output.WriteLine("Custom file size: {0}", memMap.GetCustomFileSize());
                    output.WriteLine("Block size: {0}", memMap.GetBlockSize());
                }
            }
            catch (Exception ex)
            {
                output.WriteLine("Error: {0}", ex.Message);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The wizard starts with no existing instructions and a fresh instruction from the
        /// plug-in. A null result means the user cancelled, which still exits with 0. Exceptions
        /// from LoadHostFile are not caught here.
        /// </summary>
        private static int Wizard(ITechnologyPlugin plugin, string hostFile, TextWriter output)
        {
            var executeInfo = LoadHostFile(hostFile);
            var instruction = plugin.EditWorkOrderInstruction(new List<IWorkOrderInstruction>(), plugin.CreateWorkOrderInstruction(), executeInfo);
            if (instruction == null)
            {
                output.WriteLine("cancelled");
                return 0;
            }
            output.WriteLine("InstructionType: {0}", instruction.InstructionType);
            output.WriteLine("DataType: {0}", instruction.DataType);
            output.WriteLine("CredentialType: {0}", instruction.CredentialType);
            // A null FormatInfo prints an empty format name and, through the empty list on the
            // next line, no parameter lines.
            output.WriteLine("Format: {0}", instruction.FormatInfo == null ? string.Empty : instruction.FormatInfo.FormatName);
            foreach (var param in instruction.FormatInfo == null ? new List<ELBETO.PACSFormat.FormatParameter>() : instruction.FormatInfo.FormatParams)
                output.WriteLine("  Param {0}: name {1}, type {2}, default {3}, unique {4}", param.ParamID, param.ParamName, param.ParamType, param.DefaultValue, param.EnforceUniqueness);
            output.WriteLine("CustomData: {0}, plug-in {1}", instruction.CustomInfo.FieldName, instruction.CustomInfo.PluginID);
            output.WriteLine("AllowOverwriteExistingData: {0}", instruction.AllowOverwriteExistingData);
            output.WriteLine("ReadCSNOnly: {0}", instruction.ReadCSNOnly);
            // The key set and the memory map are printed as the XML they serialise to.
            output.WriteLine("KeySet: {0}", ((ICrossAppDomainXmlSerializable)instruction.KeySet).WriteXmlString());
            output.WriteLine("MemoryMap: {0}", ((ICrossAppDomainXmlSerializable)instruction.MemoryMapConfig).WriteXmlString());
            return 0;
        }

        /// <summary>
        /// Reads the host's set-up from a text file of name=value lines: Encoder=NAME; Format=NAME and
        /// Param=ID|TYPE|DEFAULT|UNIQUE (read by the format store); KeySet=IDENTIFIER|NAME|OID;
        /// CustomerKey=LENGTH|LABEL|OID; CustomDataPlugin=ID|NAME. # starts a comment.
        /// </summary>
        public static WorkOrderExecuteInfo LoadHostFile(string hostFile)
        {
            // EncoderName is "Encoder" unless an Encoder line replaces it. The FormatStore is
            // given the same file and reads its Format and Param lines itself.
            var executeInfo = new WorkOrderExecuteInfo { EncoderName = "Encoder", FormatStore = new FormatStore(hostFile), KeyRef = new EncoderKeyReference() };
            // The plug-in table is static and shared, so it is cleared first. After loading, it
            // holds only the plug-ins of this file, even when LoadHostFile runs more than once.
            CustomDataPluginManager.CustomDataPluginTable.Clear();
            foreach (var line in Stubs.NameValueFile.Read(hostFile))
            {
                // Fields are split on | and trimmed, so "KeySet= A | B | C" gives A, B and C. Too
                // few fields, or a number that does not parse, throws out of LoadHostFile.
                var parts = line.Value.Split('|').Select(p => p.Trim()).ToArray();
                // Keys not listed here, such as Format and Param, are skipped.
                switch (line.Key)
                {
                    case "Encoder":
                        // The whole value is used without splitting, so an encoder name may
                        // contain |.
                        executeInfo.EncoderName = line.Value;
                        break;
                    case "KeySet":
                        executeInfo.KeyRef.AddConfiguration(parts[0], parts[1], parts[2]);
                        break;
                    case "CustomerKey":
                        executeInfo.KeyRef.AddCustomerKey(int.Parse(parts[0]), new Key { KeyLabel = parts[1], OID = parts[2] });
                        break;
                    case "CustomDataPlugin":
                        // Keyed by the parsed ID, so a later line with the same ID replaces an
                        // earlier one.
                        CustomDataPluginManager.CustomDataPluginTable[uint.Parse(parts[0])] = new CustomDataPlugin(uint.Parse(parts[0]), parts[1]);
                        break;
                }
            }
            return executeInfo;
        }

        /// <summary>
        /// Only the first occurrence is taken. An option that is the last argument has no value:
        /// null is returned and the option stays in the list, so for "info --db" Run sees the
        /// command with one spare argument.
        /// </summary>
        private static string TakeOption(List<string> args, string name)
        {
            var index = args.IndexOf(name);
            if (index < 0 || index + 1 >= args.Count)
                return null;
            var value = args[index + 1];
            args.RemoveRange(index, 2);
            return value;
        }

        private static string ToHex(byte[] bytes)
        {
            // BitConverter gives upper-case pairs joined by dashes, such as "0A-1B", which become
            // "0A1B".
            return bytes == null ? string.Empty : BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
