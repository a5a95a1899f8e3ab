/*
 * Lets the user pick DESFire key set configurations, key numbers and PICC master key options, and
 * turns those choices into a DESFireKeySet and back. The host sets KeyRef, DataType,
 * InstructionType and KeySet. Each of the last three setters re-runs InitializeKeyControls and
 * then SetKeyControlVisibility. On Load, the dropdowns are filled from KeyRef configurations
 * first, so that InitializeKeyControls can then find the saved names in them. Reading KeySet
 * builds a new object from the current control values each time, and the check box and dropdown
 * events keep visibility in step with the user's edits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core.KeyManagement;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin.Properties;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    public partial class DESFireKeySetControl : UserControl, IKeySetControl
    {
        /// <summary>
        /// Holds the key set last assigned or last built. The KeySet getter replaces it with a
        /// fresh instance on every read, so any field the getter does not fill takes the
        /// DESFireKeySet default.
        /// </summary>
        private DESFireKeySet _keySet;

        /// <summary>
        /// The setters of DataType and InstructionType store these values and then redo the control
        /// state from them.
        /// </summary>
        private DataType _dataType;
        private WorkInstructionType _instructionType;
        private string _readerName;

        public DESFireKeySetControl()
        {
            InitializeComponent();
        }

        public Control Control
        {
            get { return this; }
        }

        public bool SkipKeySetForLegacyElbetoAccessApp
        {
            get { return false; }
        }

        /// <summary>
        /// The getter reads the reference from the custom grid only, and the setter gives the same
        /// reference to both grids. Load does nothing while this is null, which leaves the
        /// dropdowns empty.
        /// </summary>
        public EncoderKeyReference KeyRef
        {
            get
            {
                return desFireCustomKeyGridControl.KeyRef;
            }
            set
            {
                desFirePiccMasterKeyGridControl.KeyRef = desFireCustomKeyGridControl.KeyRef = value;
            }
        }

        public IKeySet KeySet
        {
            get
            {
                // A new instance is made on every read, so callers get a snapshot of the controls,
                // not a live object.
                _keySet = new DESFireKeySet();
                _keySet.ElbetoAccessKeyType = _dataType == DataType.Custom
                    ? ElbetoAccessAppKeyType.Default
                    : ElbetoAccessAppKeyType.Custom;
                // An empty string, not null, stands for "nothing selected" in both key set config
                // fields.
                _keySet.ElbetoAccessKeySetConfig = (this.ddlKeySet.SelectedItem != null) ? this.ddlKeySet.SelectedItem as string : string.Empty;
                _keySet.ElbetoAccessKeyRollSetConfig = this.ddlChangeKeySet.SelectedItem != null ? this.ddlChangeKeySet.SelectedItem as string : string.Empty;

                // Looks up the OID of the Application_0 key inside the chosen key set config. An
                // empty or null result means that config has no such key.
                var overridePiccMasterOid = KeyRef.OIDFinder(_keySet.ElbetoAccessKeySetConfig, KeyIdentifier.Application_0);

                // The grid's key is used when the override is ticked or no OID was found.
                // Otherwise an AES application master key with AES CMAC diversification is built
                // from the OID. Example: box unticked and an OID found gives the OID-based key.
                if (this.overridePiccMasterCheckEdit.Checked || string.IsNullOrEmpty(overridePiccMasterOid))
                {
                    _keySet.ElbetoAccessPiccMasterKey = this.desFirePiccMasterKeyGridControl.GetPiccMasterKey();
                }
                else
                {
                    _keySet.ElbetoAccessPiccMasterKey = new DESFireFileKey(
                        new Key { OID = overridePiccMasterOid, KeyLabel = Resources.ElbetoSoPiccMasterKey },
                        DESFireKeyType.ApplicationMaster, DESFireKeyDiversificationAlgorithm.DESFire_AES_CMAC,
                        ElbetoGlobal.Smartcard.CardEdge.DESfire.DESfireCryptoMethod.AES);
                }

                _keySet.CustomAuthKeys = this.desFireCustomKeyGridControl.GetUpdatedAuthKeys();
                _keySet.CustomChangeKeys = this.desFireCustomKeyGridControl.GetUpdatedChangeKeys();
                _keySet.NumApplicationKeys = this.desFireCustomKeyGridControl.NumApplicationKeys;
                _keySet.RollElbetoPiccMasterKey = this.overridePiccMasterCheckEdit.Checked;
                // The designer sets IsFloatValue to false and caps each spin at 13, so these casts
                // give whole numbers from 0 to 13.
                _keySet.FileReadKey = (int)this.fileReadKeyIdSpinEdit.Value;
                _keySet.FileWriteKey = (int)this.fileWriteKeyIdSpinEdit.Value;
                _keySet.FileReadWriteKey = (int)this.fileReadWriteKeyIdSpinEdit.Value;

                // With an empty SO dropdown the field keeps its default. With items but no
                // selection, `as string` yields null.
                if (ddlSoKeySet.Properties.Items.Count > 0)
                {
                    _keySet.SoEncryptionKeySetConfig = ddlSoKeySet.SelectedItem as string;
                }

                return _keySet;
            }
            set
            {
                // Values that are not a DESFireKeySet, including null, are ignored and leave
                // _keySet and the controls unchanged.
                if (value is DESFireKeySet)
                {
                    _keySet = value as DESFireKeySet;
                    this.InitializeKeyControls();
                    this.SetKeyControlVisibility();
                }
            }
        }

        public DataType DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
                this.InitializeKeyControls();
                this.SetKeyControlVisibility();
            }
        }

        public WorkInstructionType InstructionType
        {
            get { return _instructionType; }
            set
            {
                _instructionType = value;
                // SetKeyControlVisibility, called below, sets writeKeysPanel.Enabled again from
                // DataType and InstructionType, so that later value is the one that stays.
                this.writeKeysPanel.Enabled = value == WorkInstructionType.Maintenance;
                this.InitializeKeyControls();
                this.SetKeyControlVisibility();
            }
        }

        public CredentialType ElbetoAccessCredentialType { get; set; }

        public string ReaderName
        {
            get { return _readerName; }
            set { _readerName = value; }
        }

        /// <summary>
        /// Only Maintenance and Setup with Custom data are checked; every other combination passes.
        /// Checks run read, read/write, then write, and stop at the first unconfigured key number.
        /// </summary>
        public bool ValidateKeys()
        {
            // Each spin value is passed with its file key type to the custom grid, which decides
            // whether that key number is configured.
            if ((this.InstructionType == WorkInstructionType.Maintenance || this.InstructionType == WorkInstructionType.Setup) &&
                this.DataType == DataType.Custom)
            {
                if (!desFireCustomKeyGridControl.VerifyAppKeyHasBeenConfigured((int)this.fileReadKeyIdSpinEdit.Value,
                    DESFireKeyGridControl.FileKeyType.Read))
                    return false;

                if (!desFireCustomKeyGridControl.VerifyAppKeyHasBeenConfigured((int)this.fileReadWriteKeyIdSpinEdit.Value,
                    DESFireKeyGridControl.FileKeyType.ReadWrite))
                    return false;

                if (!desFireCustomKeyGridControl.VerifyAppKeyHasBeenConfigured((int)this.fileWriteKeyIdSpinEdit.Value,
                    DESFireKeyGridControl.FileKeyType.Write))
                    return false;
            }

            return true;
        }

        private void InitializeKeyControls()
        {
            // The roll key set can be chosen only in Setup.
            ddlChangeKeySet.Enabled = _instructionType == WorkInstructionType.Setup;

            if (_keySet != null)
            {
                // Contains is checked first, so a saved name that is no longer offered is never
                // forced into the dropdown.
                if (this.ddlChangeKeySet.Properties.Items.Contains(_keySet.ElbetoAccessKeyRollSetConfig))
                {
                    this.ddlChangeKeySet.SelectedItem = _keySet.ElbetoAccessKeyRollSetConfig;
                }
                else if (this.ddlKeySet.Properties.Items.Contains("Standard"))
                {
                    this.ddlChangeKeySet.SelectedItem = "Standard";
                }
            }

            // Only ElbetoAccess restores the key set and SO key set selections; other data types
            // keep what the dropdowns already show.
            switch (_dataType)
            {
                case DataType.ElbetoAccess:
                    if (_keySet != null)
                    {
                        // Fallback order is the saved name, then "Standard". If neither is listed,
                        // the current selection stays.
                        if (this.ddlKeySet.Properties.Items.Contains(_keySet.ElbetoAccessKeySetConfig))
                        {
                            this.ddlKeySet.SelectedItem = _keySet.ElbetoAccessKeySetConfig;
                        }
                        else if (this.ddlKeySet.Properties.Items.Contains("Standard"))
                        {
                            this.ddlKeySet.SelectedItem = "Standard";
                        }

                        if (this.ddlSoKeySet.Properties.Items.Contains(_keySet.SoEncryptionKeySetConfig))
                        {
                            this.ddlSoKeySet.SelectedItem = _keySet.SoEncryptionKeySetConfig;
                        }
                        else if (this.ddlSoKeySet.Properties.Items.Contains("Standard"))
                        {
                            this.ddlSoKeySet.SelectedItem = "Standard";
                        }
                    }
                    break;
            }

            if (_keySet != null)
            {
                // The grids are reloaded from the key set on every call, after the dropdown
                // selections have been restored.
                this.desFireCustomKeyGridControl.InitializeGridKeys(_keySet.NumApplicationKeys,
                    _keySet.CustomAuthKeys,
                    _keySet.CustomChangeKeys);
                this.desFirePiccMasterKeyGridControl.InitializePiccMasterGridMode(_keySet.ElbetoAccessPiccMasterKey);
            }
        }

        /// <summary>
        /// Fills the dropdowns, restores the saved selections and copies the saved check box and
        /// key numbers into the controls. It does nothing when KeyRef is null.
        /// </summary>
        private void DESFireKeySetControl_Load(object sender, EventArgs e)
        {
            if (KeyRef != null)
            {
                try
                {
                    // The key set and roll key set dropdowns are offered the same list of
                    // configurations.
                    List<string> keySetConfigs = KeyRef.GetConfiguration("DESFIRE_SO_APPLICATION_KEY_0");

                    ddlKeySet.Properties.Items.AddRange(keySetConfigs);
                    // Picks "Standard" if present, otherwise the last item. With an empty list,
                    // Count - 1 is -1, which leaves nothing selected.
                    ddlKeySet.SelectedIndex = ddlKeySet.Properties.Items.Contains("Standard") ?
                        ddlKeySet.Properties.Items.IndexOf("Standard") : ddlKeySet.Properties.Items.Count - 1;

                    ddlChangeKeySet.Properties.Items.AddRange(keySetConfigs);
                    ddlChangeKeySet.SelectedIndex = ddlChangeKeySet.Properties.Items.Contains("Standard") ?
                        ddlKeySet.Properties.Items.IndexOf("Standard") : ddlKeySet.Properties.Items.Count - 1;

                    var soKeySetConfigs = KeyRef.GetConfiguration("SO_ENCRYPTION_KEY");
                    var madKeySetConfigs = KeyRef.GetConfiguration("MIFARE_MAD_ELBETO_KEY_B");

                    // With no SO configurations the SO dropdown stays empty, and the KeySet getter
                    // then never writes SoEncryptionKeySetConfig.
                    if (soKeySetConfigs != null && soKeySetConfigs.Count > 0)
                    {
                        // Removes from the SO list every MAD config name except "Standard" and
                        // names starting with "ICE". Example: SO {Standard, A, ICE1} and MAD
                        // {Standard, A, ICE1} leave SO {Standard, ICE1}.
                        foreach (var madKey in madKeySetConfigs)
                        {
                            if (madKey != "Standard")
                            {
                                if (!madKey.StartsWith("ICE"))
                                {
                                    if (soKeySetConfigs.Contains(madKey))
                                    {
                                        soKeySetConfigs.Remove(madKey);
                                    }
                                }
                            }
                        }

                        ddlSoKeySet.Properties.Items.AddRange(soKeySetConfigs);
                        // Unlike the key set dropdowns, the fallback here is the first item, not
                        // the last.
                        ddlSoKeySet.SelectedIndex = ddlSoKeySet.Properties.Items.Contains("Standard") ?
                            ddlSoKeySet.Properties.Items.IndexOf("Standard") : 0;
                    }

                    // Any exception in this block is logged and swallowed, so Load still goes on
                    // to InitializeKeyControls and the field copies below.
                    this.desFireCustomKeyGridControl.InitializeGridKeys(_keySet.NumApplicationKeys,
                        _keySet.CustomAuthKeys,
                        _keySet.CustomChangeKeys);
                }
                catch (System.Exception ex)
                {
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                }

                // Runs after the dropdowns are filled, so that its Contains checks can match the
                // saved names.
                this.InitializeKeyControls();

                // A change to Checked raises CheckedChanged, which recomputes visibility for the
                // restored state.
                this.overridePiccMasterCheckEdit.Checked = _keySet.RollElbetoPiccMasterKey;
                this.fileReadKeyIdSpinEdit.Value = _keySet.FileReadKey;
                this.fileWriteKeyIdSpinEdit.Value = _keySet.FileWriteKey;
                this.fileReadWriteKeyIdSpinEdit.Value = _keySet.FileReadWriteKey;
            }
        }

        /// <summary>
        /// Reached both from user picks and from code that sets ddlKeySet.SelectedItem or
        /// SelectedIndex.
        /// </summary>
        private void ddlKeySet_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetKeyControlVisibility();
        }

        private void SetKeyControlVisibility()
        {
            // The key set group is hidden only outside Setup when the data type is not
            // ElbetoAccess.
            this.keySetGroupControl.Visible = _instructionType == WorkInstructionType.Setup ||
                                                 _dataType == DataType.ElbetoAccess;

            // The SO key set can be changed only for ElbetoAccess data, and never in ReadOnly.
            this.soKeySetPanel.Enabled = _instructionType != WorkInstructionType.ReadOnly &&
                                            _dataType == DataType.ElbetoAccess;

            this.overridePiccMasterCheckEdit.Visible = _dataType == DataType.ElbetoAccess;
            // The same check box gets a different caption for ElbetoAccess Setup than for other
            // combinations.
            this.overridePiccMasterCheckEdit.Text = (_dataType == DataType.ElbetoAccess && _instructionType == WorkInstructionType.Setup)
                ? Resources.UseCustomPiccMasterAuthKey : Resources.OverrideDefaultPiccMasterKey;
            this.fileKeysPanel.Visible = (_instructionType == WorkInstructionType.ReadOnly || _instructionType == WorkInstructionType.Maintenance)
                && _dataType != DataType.ElbetoAccess;

            // Application-level settings show for ReadOnly and Maintenance, or whenever the PICC master
            // override is ticked.
            this.appLevelSettingsPanel.Visible = (_instructionType == WorkInstructionType.ReadOnly ||
                _instructionType == WorkInstructionType.Maintenance) ||
                this.overridePiccMasterCheckEdit.Checked;

            // The custom grid shows for Custom data, and for any data type once the override is
            // ticked.
            this.desFireCustomKeyGridControl.Visible = _dataType == DataType.Custom || this.overridePiccMasterCheckEdit.Checked;

            this.desFirePiccMasterKeyGridControl.Visible = _dataType == DataType.ElbetoAccess
                && (_instructionType == WorkInstructionType.Maintenance || this.overridePiccMasterCheckEdit.Checked);

            // Without the override, the PICC master grid can still be shown for ElbetoAccess Maintenance,
            // but it is read-only.
            this.desFirePiccMasterKeyGridControl.Enabled = this.overridePiccMasterCheckEdit.Checked;

            // The read/write and write key numbers can be edited only for Custom data outside
            // ReadOnly.
            this.fileReadWriteKeyPanel.Enabled = this.writeKeysPanel.Enabled = this.DataType == DataType.Custom &&
                                                                               this.InstructionType != WorkInstructionType.ReadOnly;
        }

        private void overridePiccMasterCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.SetKeyControlVisibility();
        }

        /// <summary>
        /// Opens the new key set dialog for DESFire. A null name leaves the dropdown as it was.
        /// </summary>
        private void newKeySetHyperlink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            var isLegacyElbetoApp = false;
            var keySetName = KeySetForm.CreateNewKeySet(ReaderName,
                KeyRef, "DESFire",
                isLegacyElbetoApp, false);

            if (keySetName != null)
            {
                // Adds the name only if it is not listed, so re-creating an existing name does not
                // duplicate it. Selecting it then raises SelectedIndexChanged.
                if (!ddlKeySet.Properties.Items.Contains(keySetName))
                {
                    ddlKeySet.Properties.Items.Add(keySetName);
                }

                ddlKeySet.SelectedItem = keySetName;
            }
        }

        /// <summary>
        /// Works the same way as the DESFire link, but creates an "SO" key set and targets the SO
        /// dropdown, which has no change handler.
        /// </summary>
        private void newSoKeySetHyperLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            var isLegacyElbetoApp = false;
            var keySetName = KeySetForm.CreateNewKeySet(ReaderName,
                KeyRef, "SO", isLegacyElbetoApp, false);

            if (keySetName != null)
            {
                if (!ddlSoKeySet.Properties.Items.Contains(keySetName))
                {
                    ddlSoKeySet.Properties.Items.Add(keySetName);
                }

                ddlSoKeySet.SelectedItem = keySetName;
            }
        }
    }
}
