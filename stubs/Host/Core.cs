// Stand-in for the host program's SDK: formats (ELBETO.PACSFormat), the host's format store, format
// grid, custom-data plug-in table (ELBETO.UniversalProgrammer.Core) and key set dialog
// (ELBETO.UniversalProgrammer.Core.KeyManagement). Plain versions, enough for the plug-in's wizard to run.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ELBETO.PACSFormat;
using ELBETO.UniversalProgrammer.Base;
using Stubs;

namespace ELBETO.PACSFormat
{
    public enum FormatParamType
    {
        Custom,
        Fixed,
        Incrementing
    }

    [Serializable]
    public class FormatParameter
    {
        public string ParamID { get; set; }
        public string ParamName { get; set; }
        public FormatParamType ParamType { get; set; }
        public ulong DefaultValue { get; set; }
        public bool EnforceUniqueness { get; set; }
    }

    [Serializable]
    public class Format
    {
        public Format()
        {
            FormatName = string.Empty;
            FormatParams = new List<FormatParameter>();
        }

        public Format(string formatName, IList<FormatParameter> formatParams)
        {
            FormatName = formatName;
            FormatParams = new List<FormatParameter>(formatParams);
        }

        public string FormatName { get; set; }
        public List<FormatParameter> FormatParams { get; set; }
    }
}

namespace ELBETO.UniversalProgrammer.Core
{
    /// <summary>
    /// The host's format store, read from format files: "Format=NAME" starts a format and each
    /// "Param=ID|TYPE|DEFAULT|UNIQUE" line adds a parameter to it; other lines are passed over.
    /// </summary>
    public class FormatStore : IFormatStore
    {
        private readonly List<string> _files = new List<string>();
        private readonly Dictionary<string, List<FormatParameter>> _formats = new Dictionary<string, List<FormatParameter>>();

        public FormatStore(params string[] formatFiles)
        {
            _files.AddRange(formatFiles);
        }

        public List<string> AvailableFormats
        {
            get { return _formats.Keys.ToList(); }
        }

        public void LoadFormats()
        {
            _formats.Clear();
            foreach (var file in _files)
            {
                List<FormatParameter> current = null;
                foreach (var line in NameValueFile.Read(file))
                {
                    if (line.Key == "Format")
                        _formats[line.Value] = current = new List<FormatParameter>();
                    else if (line.Key == "Param" && current != null)
                    {
                        var parts = line.Value.Split('|');
                        current.Add(new FormatParameter
                        {
                            ParamID = parts[0],
                            ParamName = parts[0],
                            ParamType = (FormatParamType)Enum.Parse(typeof(FormatParamType), parts[1]),
                            DefaultValue = ulong.Parse(parts[2], CultureInfo.InvariantCulture),
                            EnforceUniqueness = bool.Parse(parts[3])
                        });
                    }
                }
            }
        }

        /// <summary>
        /// A fresh copy of the format's parameters, so that a caller may change them.
        /// </summary>
        public IList<FormatParameter> GetFormatFieldInfo(string formatName, out string techName)
        {
            techName = "PACS";
            return _formats[formatName].Select(p => new FormatParameter
            {
                ParamID = p.ParamID,
                ParamName = p.ParamName,
                ParamType = p.ParamType,
                DefaultValue = p.DefaultValue,
                EnforceUniqueness = p.EnforceUniqueness
            }).ToList();
        }

        public void SelectAndInstallFormatFile(IWin32Window owner)
        {
            using (var dialog = new OpenFileDialog { Title = "Install format file" })
            {
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    _files.Add(dialog.FileName);
                    LoadFormats();
                }
            }
        }
    }

    public class CustomDataPlugin : ICustomDataPlugin
    {
        public CustomDataPlugin(uint pluginID, string pluginName)
        {
            PluginID = pluginID;
            PluginName = pluginName;
        }

        public uint PluginID { get; private set; }
        public string PluginName { get; private set; }

        public override string ToString()
        {
            return PluginName;
        }
    }

    public static class CustomDataPluginManager
    {
        public static readonly Dictionary<uint, ICustomDataPlugin> CustomDataPluginTable = new Dictionary<uint, ICustomDataPlugin>();
    }

    /// <summary>
    /// Lists the selected format's parameters for editing.
    /// </summary>
    public class FormatGridControl : UserControl
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private Format _selectedFormat;

        public FormatGridControl()
        {
            Controls.Add(_grid);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFormatStore FormatStore { get; set; }

        public WorkInstructionType InstructionType { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<IWorkOrderInstruction> PreviousWorkInstructions { get; set; }

        public Format SelectedFormat
        {
            get
            {
                _grid.EndEdit();
                return _selectedFormat;
            }
        }

        public void SetSelectedFormat(Format format)
        {
            _selectedFormat = format;
            _grid.DataSource = new BindingList<FormatParameter>(format.FormatParams);
            _grid.Columns["ParamID"].ReadOnly = true;
            _grid.Columns["ParamType"].ReadOnly = InstructionType == WorkInstructionType.ReadOnly;
        }

        /// <summary>
        /// A parameter is invalid when it has no name or shares its name with another parameter of the format.
        /// </summary>
        public bool ValidateSelectedFormatParameters(out string errMsg)
        {
            errMsg = string.Empty;
            var names = new HashSet<string>();
            foreach (var param in SelectedFormat == null ? new List<FormatParameter>() : SelectedFormat.FormatParams)
            {
                if (string.IsNullOrWhiteSpace(param.ParamName) || !names.Add(param.ParamName))
                {
                    errMsg = string.Format("Parameter {0} needs a name of its own.", param.ParamID);
                    return false;
                }
            }
            return true;
        }
    }
}

namespace ELBETO.UniversalProgrammer.Core.KeyManagement
{
    /// <summary>
    /// The host's new key set dialog: it asks for the set's name and adds it to the key reference.
    /// </summary>
    public class KeySetForm : Form
    {
        public const string KeySetIdentifier = "DESFIRE_SO_APPLICATION_KEY_0";
        public const string SoKeySetIdentifier = "SO_ENCRYPTION_KEY";

        private readonly TextBox _name = new TextBox { Location = new Point(12, 32), Width = 260 };

        public KeySetForm(string keyType)
        {
            Text = "New " + keyType + " key set";
            ClientSize = new Size(284, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 64) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 64) };
            Controls.AddRange(new Control[] { new Label { Text = "Key set name:", Location = new Point(12, 10), AutoSize = true }, _name, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns the new set's name, or null when the user cancels or gives no name.
        /// </summary>
        public static string CreateNewKeySet(string readerName, EncoderKeyReference keyRef, string keyType, bool isLegacyApp, bool isRollSet)
        {
            using (var form = new KeySetForm(keyType))
            {
                if (form.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(form._name.Text))
                    return null;
                var name = form._name.Text.Trim();
                keyRef.AddConfiguration(keyType == "SO" ? SoKeySetIdentifier : KeySetIdentifier, name, string.Empty);
                return name;
            }
        }
    }
}
