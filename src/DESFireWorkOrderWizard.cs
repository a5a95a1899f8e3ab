/*
 * Drives a multi-page wizard that edits one DESFire work instruction in place. The constructor
 * copies the instruction and the encoder's execute info into the page controls. The page-changing
 * handler skips inactive pages and validates each forward step, and the Finish handler writes the
 * control state back into the same instruction object. The InstructionType setter is the hub: it
 * enables or disables option groups, rewrites the instruction's format parameters for read or
 * maintenance use, and pushes the type into the key-set and memory-map controls. Page activity is
 * recomputed on every navigation from the current radio buttons and plugin flags.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.Utils;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.PACSFormat;
using ELBETO.UniversalProgrammer.Core;
using System.Diagnostics;

using ElbetoGlobal.Smartcard.CardEdge.DESfire;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    public partial class DESFireWorkOrderWizard : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Plugin passed to the full constructor. Its name fills the title and finish text, and its
		/// SupportsMemoryMapping flag feeds PageIsActive, so navigation relies on the full
		/// constructor having run.
		/// </summary>
		private ITechnologyPlugin TechPlugin = null;
        
		/// <summary>
		/// The InstructionType setter rewrites parameters only when this table has at least as many
		/// rows as the instruction has format parameters. With zero rows, that rewrite is skipped.
		/// </summary>
		private DataTable _dtFormatParams = new DataTable();
        /// <summary>
        /// Work instructions already in the order, shared with the format grid. Used to force _Read
        /// parameter names and to reject custom data names that are already taken. The null default
        /// is replaced in the full constructor.
        /// </summary>
        private IList<IWorkOrderInstruction> _previousWorkInstructions = null;
        /// <summary>
        /// Encoder name from the execute info, handed on to the key set control.
        /// </summary>
        private string _readerName = null;

        #region Constructors
        /// <summary>
        /// Builds the designer controls, then sets the skin on the shared default look and feel,
        /// which other forms using that default also pick up.
        /// </summary>
        public DESFireWorkOrderWizard()
        {
            InitializeComponent();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Blue"; 
        }

        /// <summary>
        /// Order matters here. FormatStore must be set before SetBasicWorkInstructionControls fills
        /// the format list from it, and WorkInstruction must be assigned before the plugin loop
        /// reads its CustomInfo. Any exception is logged and not rethrown, so the form can still
        /// open with only part of its controls filled.
        /// </summary>
        public DESFireWorkOrderWizard(ITechnologyPlugin techPlugin, IList<IWorkOrderInstruction> previousWorkInstructions, IWorkOrderInstruction workOrderInstruction, WorkOrderExecuteInfo executeInfo)
            : this()
        {
            try
            {
                // FormatStore writes through to the format grid control, which holds the store
                // reference.
                _readerName = executeInfo.EncoderName;
                FormatStore = executeInfo.FormatStore;

                Text = techPlugin.PluginName + " " + Properties.Resources.GenericWorkOrderWizardTitleSuffix;
                this.welcomeWizardPage1.IntroductionText = Properties.Resources.GenericWorkOrderWizardIntroPrefix + " " + techPlugin.PluginName;
                this.technologyPictureEdit.Image = techPlugin.LargePluginImage;

                TechPlugin = techPlugin;
                WorkInstruction = workOrderInstruction;

                // Configure All available Custom Data plugin Names
                foreach (ICustomDataPlugin customDataPlugin in CustomDataPluginManager.CustomDataPluginTable.Values)
                {
                    // The plugin objects themselves are the items, so FinishClick can cast
                    // SelectedItem back to ICustomDataPlugin to read its PluginID.
                    this.customDataPluginsComboBox.Properties.Items.Add(customDataPlugin);
                    // With no CustomInfo, the null-conditional yields null and the comparison
                    // never matches, leaving the selection empty for the fallback below.
                    if (customDataPlugin.PluginID == WorkInstruction.CustomInfo?.PluginID)
                    {
                        customDataPluginsComboBox.SelectedItem = customDataPlugin;
                    }
                }

                // The chained assignment stores the same list in the field and in the grid.
                formatGridControl1.PreviousWorkInstructions = _previousWorkInstructions = previousWorkInstructions;

                // When no plugin matched, the first registered one is selected. With none
                // registered, the selection stays null and FinishClick records plugin ID 0.
                if (customDataPluginsComboBox.SelectedItem == null)
                {
                    if (customDataPluginsComboBox.Properties.Items.Count > 0)
                    {
                        customDataPluginsComboBox.SelectedIndex = 0;
                    }
                }

                #region Configure Memory Mapping Page
                // The memory map control is docked into its page only when the plugin supports
                // mapping. PageIsActive checks the same flag, so the page is skipped otherwise.
                if (techPlugin.SupportsMemoryMapping)
                {
                    desFireMemMapControl1.Control.Dock = System.Windows.Forms.DockStyle.Fill;
                    
                    desFireMemMapControl1.CredentialType = WorkInstruction.CredentialType;
                    desFireMemMapControl1.DataType = WorkInstruction.DataType;

                    memMapWizardPage.Controls.Add(desFireMemMapControl1.Control);

                    // Formats are loaded from the store only in this branch, before
                    // SetBasicWorkInstructionControls reads AvailableFormats.
                    FormatStore.LoadFormats();
                }
                #endregion

                #region Configure Key Setups
                // The key control receives the reader name, data and credential types, and the key
                // reference before it is docked. Unlike the memory map page, the key page stays
                // active in navigation even when this branch is skipped.
                if (techPlugin.SupportsKeyCreation)
                {
                    desFireKeySetControl1.ReaderName = _readerName;

                    desFireKeySetControl1.DataType = WorkInstruction.DataType;
                    desFireKeySetControl1.ElbetoAccessCredentialType = WorkInstruction.CredentialType;

                    desFireKeySetControl1.Control.Dock = System.Windows.Forms.DockStyle.Fill;
                    desFireKeySetControl1.KeyRef = executeInfo.KeyRef;
                    selectKeyWizardPage.Controls.Add(desFireKeySetControl1.Control);
                }
                #endregion

                // Runs the InstructionType setter, which reads WorkInstruction.FormatInfo, so it
                // must come after WorkInstruction and FormatStore are set.
                SetBasicWorkInstructionControls();

                // The memory map config and key set are assigned last, after
                // SetBasicWorkInstructionControls has pushed the data and instruction types into
                // both controls.
                desFireMemMapControl1.MemMapConfig = WorkInstruction.MemoryMapConfig;
                desFireKeySetControl1.KeySet = WorkInstruction.KeySet;
            }
            catch (Exception exc)
            {
                ELBETO.UniversalProgrammer.Base.Logging.Instance.LogException(this, TraceEventType.Error, exc);
            }
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// The instruction being edited. The InstructionType setter and the key page step write
        /// into it before Finish does.
        /// </summary>
        public IWorkOrderInstruction WorkInstruction
        {
            get;
            private set;
        }

        /// <summary>
        /// Null when nothing is selected or when the selected item is not a string.
        /// </summary>
        private string SelectedFormatName
        {
            get
            {
                return formatSelectListBox.SelectedItem as string;
            }
        }

        /// <summary>
        /// The value lives in the format grid control, not in a field of this form.
        /// </summary>
        public WorkInstructionType InstructionType
        {
            get
            {
                return formatGridControl1.InstructionType;
            }
            set
            {
                // The grid receives the value first, so the getter already returns the new type in
                // every check below.
                formatGridControl1.InstructionType = value;

                // Checking the app radio fires its CheckedChanged handler and, through the shared
                // radio group, unchecks the CSN and custom radios.
                if (InstructionType == WorkInstructionType.AntiPassback)
                {
                    elbetoAccessAppRadioButton.Checked = true;
                }

                // For example, Maintenance with Custom data leaves the options group disabled. The
                // overwrite box further requires the app radio and Maintenance, so ReadOnly with
                // app data enables the group but not the box.
                this.optionsGroupControl.Enabled = (value == WorkInstructionType.Maintenance || value == WorkInstructionType.ReadOnly) && DataType == DataType.ElbetoAccess;
                this.allowOverwriteCheckEdit.Enabled = elbetoAccessAppRadioButton.Checked && InstructionType == WorkInstructionType.Maintenance;

                // Data type and format groups can be edited only for ReadOnly or Maintenance. For
                // any other type, the current data type choice is locked.
                this.formatGroup.Enabled = this.dataTypeGroupControl.Enabled = (InstructionType == WorkInstructionType.ReadOnly || InstructionType == WorkInstructionType.Maintenance);
                // CSN-only reading is not kept for Maintenance. Checking the app radio unchecks
                // the CSN radio, because all three share radio group index 1. The CSN radio is
                // enabled only for ReadOnly.
                if (chkReadCSN.Checked && WorkInstructionType.Maintenance == InstructionType)
                {
                    elbetoAccessAppRadioButton.Checked = true;
                }
                this.chkReadCSN.Enabled = InstructionType == WorkInstructionType.ReadOnly;

                List<FormatParameter> paramList = WorkInstruction.FormatInfo.FormatParams;
                // Nothing is rewritten when the format has no parameters or when the table has
                // fewer rows than there are parameters.
                if (paramList != null && paramList.Count > 0 && _dtFormatParams.Rows.Count >= paramList.Count)
                {
                    // Set parameter data types for each tyep of work instruction
                    for (int fieldIndex = 0; fieldIndex < paramList.Count; fieldIndex++)
                    {                            
                        DataRow row = _dtFormatParams.Rows[fieldIndex];
                        
                        // if selected format is being read for use in later for second work instruction of this
                        // data set, force name to include "_Read"
                        if (DataType == DataType.ElbetoAccess && InstructionType == WorkInstructionType.ReadOnly)
                        {
                            // When an earlier Maintenance instruction used the same app format, a
                            // parameter whose ParamID is X is renamed X_Read. The loop stops at
                            // the first such match.
                            foreach (IWorkOrderInstruction wi in _previousWorkInstructions)
                            {
                                if (wi.DataType == DataType.ElbetoAccess && wi.FormatInfo.FormatName == SelectedFormatName && wi.InstructionType == WorkInstructionType.Maintenance)
                                {
                                    WorkInstruction.FormatInfo.FormatParams[fieldIndex].ParamName = paramList[fieldIndex].ParamID + "_Read";
                                    break;
                                }
                            }
                        }

                        FormatParameter param = WorkInstruction.FormatInfo.FormatParams[fieldIndex];
                        // Read-only parameters become Custom type with no uniqueness check. The
                        // default value is set as a ulong 0, so DefaultValue then holds a ulong.
                        if (InstructionType == WorkInstructionType.ReadOnly)
                        {
                            param.ParamType = FormatParamType.Custom;
                            param.DefaultValue = (ulong)0;
                            param.EnforceUniqueness = false;
                        }
                        else
                        {
                            string techName;
                            // For other types, each field is refreshed from the store's definition
                            // of the selected format. Fields at or beyond the store's count keep
                            // their current settings. The store is queried once per field.
                            IList<FormatParameter> readOnlyParamList = FormatStore.GetFormatFieldInfo(SelectedFormatName, out techName);
                            if (readOnlyParamList.Count > fieldIndex)
                            {
                                param.ParamName = readOnlyParamList[fieldIndex].ParamName;
                                param.ParamType = readOnlyParamList[fieldIndex].ParamType;
                                param.DefaultValue = readOnlyParamList[fieldIndex].DefaultValue;
                                param.EnforceUniqueness = readOnlyParamList[fieldIndex].EnforceUniqueness;
                            }
                        }
                        
                    }
                    // The format name is taken from the list box selection, replacing the
                    // instruction's previous name.
                    WorkInstruction.FormatInfo.FormatName = SelectedFormatName;
                    WorkInstruction.FormatInfo.FormatParams = paramList;
                }

                // Both child controls follow the new type on every set, even when no parameters
                // were rewritten.
                desFireKeySetControl1.InstructionType = InstructionType;
                desFireMemMapControl1.InstructionType = InstructionType;

            }
        }

        /// <summary>
        /// Anything other than the app radio counts as Custom, including when the CSN radio is the
        /// checked one.
        /// </summary>
        private DataType DataType
        {
            get
            {
                return elbetoAccessAppRadioButton.Checked ? DataType.ElbetoAccess : DataType.Custom;
            }
        }

        /// <summary>
        /// Proxies the grid control's store, so the grid and the wizard share one store.
        /// </summary>
        private IFormatStore FormatStore
        {
            get
            {
                return formatGridControl1.FormatStore;
            }
            set
            {
                formatGridControl1.FormatStore = value;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Copies the instruction into the first page's controls. Setting radios fires their
        /// CheckedChanged handlers, and setting InstructionType runs its setter, so the final
        /// control state depends on this order.
        /// </summary>
        private void SetBasicWorkInstructionControls()
        {
            //fill format mutli column list box
            formatSelectListBox.Items.Clear();
            // The list is rebuilt from the store each time, clearing earlier items.
            formatSelectListBox.Items.AddRange(FormatStore.AvailableFormats.ToArray());

            // At most one of the two is set true. A DataType that is neither ElbetoAccess nor
            // Custom leaves both radios unchecked.
            elbetoAccessAppRadioButton.Checked = (WorkInstruction.DataType == DataType.ElbetoAccess);
            customDataRadioButton.Checked = (WorkInstruction.DataType == DataType.Custom);

            // chkReadCSN shares the radio group with the two data radios. Setting it true
            // therefore unchecks whichever data radio was just checked.
            allowOverwriteCheckEdit.Checked = WorkInstruction.AllowOverwriteExistingData;
            chkReadCSN.Checked = WorkInstruction.ReadCSNOnly;

            // The setter may re-check the app radio, for AntiPassback or for CSN with Maintenance,
            // undoing the CSN choice made just above.
            InstructionType = WorkInstruction.InstructionType;

            // Index 1 stands for ERRONEOUS_DESFIRE_SO_PACS_AID and index 0 for any other value;
            // FinishClick maps it back. A key set of another type throws an InvalidCastException,
            // which the constructor's catch logs.
            elbetoAccessAppIdComboBox.SelectedIndex = ((DESFireKeySet)WorkInstruction.KeySet).PacsSoAid == DESFireKeySet.ERRONEOUS_DESFIRE_SO_PACS_AID ? 1 : 0;

            // The radio index mirrors the type: ReadOnly 0, Maintenance 1, AntiPassback 2,
            // anything else 3. Changing the index fires
            // instructionTypeRadioGroup_SelectedIndexChanged, which sets InstructionType again and
            // adjusts group visibility.
            switch (InstructionType)
            {
                case WorkInstructionType.ReadOnly:
                    instructionTypeRadioGroup.SelectedIndex = 0;
                    break;
                case WorkInstructionType.Maintenance:
                    instructionTypeRadioGroup.SelectedIndex = 1;
                    break;
                case WorkInstructionType.AntiPassback:
                    instructionTypeRadioGroup.SelectedIndex = 2;
                    break;
                default:
                    instructionTypeRadioGroup.SelectedIndex = 3;
                    break;
            }

            // Set Format Selection
            if (formatSelectListBox.Items.Contains(WorkInstruction.FormatInfo.FormatName))
            {
                // The saved format is kept when the store still lists it. Otherwise the first
                // format is selected, and with an empty store nothing is selected.
                formatSelectListBox.SelectedItem = WorkInstruction.FormatInfo.FormatName;
            }
            else if (formatSelectListBox.Items.Count > 0)
            {
                formatSelectListBox.SelectedIndex = 0;
            }

            // Set Custom Format naming control
            if (WorkInstruction.DataType == DataType.Custom)
                customNameTextEdit.Text = WorkInstruction.CustomInfo?.FieldName;


        }
        
        /// <summary>
        /// Runs before every page change and may redirect e.Page or cancel the move. The first
        /// block skips pages that PageIsActive rejects and, on a forward entry to the parameter
        /// page, loads the format into the grid. The second block validates the page being left on
        /// forward moves. The last block handles the completion page.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            #region Disable pages and override next page logic depending on selections
            
            if (e.Page == this.formatParamDefWizardPage)
            {           
                // Skip if page is disabled due to selection
                if (!PageIsActive(e.Page))
                {
                    // Redirects in the same direction to the nearest active page.
                    e.Page = GetNextValidPage(e.Page, e.Direction);
                }
                else if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    // A read-only CSN instruction jumps straight to completion, bypassing the
                    // memory map and key pages even when they are active.
                    if (this.InstructionType == WorkInstructionType.ReadOnly && this.chkReadCSN.Checked)
                    {
                        e.Page = this.completionWizardPage1;
                        completionWizardPage1.FinishText = string.Format(Properties.Resources.YouHaveSuccessfullyCompleted_0_WorkInstruction, TechPlugin.PluginName);
                    }
                    else
                    {
                        formatParamDefWizardPage.DescriptionText =  
                            (this.InstructionType == WorkInstructionType.ReadOnly)  ? Properties.Resources.ReadOnlyFormatWizardDescription : Properties.Resources.DefineFormatParameterSpecifics;

                        // If format is unchanged, reuse the current format info
                        if (WorkInstruction.FormatInfo != null &&
                            WorkInstruction.FormatInfo.FormatName == (formatSelectListBox.SelectedItem as string))
                        {
                            // Reusing the instruction's FormatInfo keeps the parameter settings
                            // already stored there.
                            formatGridControl1.SetSelectedFormat(WorkInstruction.FormatInfo);
                        }
                        else
                        {
                            //If no format is selected, this is a weird scenario where the page logic wasnt setup properly
                            //force the user to go back to the previous page and select a format.                    
                            if(string.IsNullOrEmpty(formatSelectListBox.SelectedItem as string))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.NoFormatSelectedWarning, Properties.Resources.NoFormatSelectedCaption);
                                // Cancelling keeps the user on the current page.
                                e.Cancel = true;
                                return;
                            }

                            string techName = string.Empty;
                            string selItemStr = formatSelectListBox.SelectedItem as string;
                            // Any other format gets a fresh Format built from the store's field
                            // definitions for the selected name, so earlier parameter settings are
                            // not carried over.
                            formatGridControl1.SetSelectedFormat(new Format(selItemStr, FormatStore.GetFormatFieldInfo(selItemStr, out techName)));
                        }
                    }
                }

            }
            else if (e.Page == this.memMapWizardPage)
            {
                // Skip if page is disabled due to selection
                if (!PageIsActive(e.Page))
                {
                    e.Page = GetNextValidPage(e.Page, e.Direction);
                }
            }
            else if (e.Page == this.selectKeyWizardPage)
            {
                // Skip if page is disabled due to selection
                if (!PageIsActive(e.Page))
                {
                    e.Page = GetNextValidPage(e.Page, e.Direction);
                }
            }
            #endregion


            #region Validate forward progress and store workinstruction parameters
            // Leaving the first page forward with custom data requires a name that differs from
            // every earlier custom instruction's field name. The comparison is exact and
            // case-sensitive, so "Data" and "data" do not clash.
            if (e.PrevPage == this.formatSelectWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (customDataRadioButton.Checked)
                {
                    // need to validate that the Custom Data Name is not the cause of conflicts...
                    foreach (IWorkOrderInstruction wi in _previousWorkInstructions)
                    {
                        if (wi.DataType == DataType.Custom)
                        {
                            if (wi.CustomInfo != null)
                            {
                                if (wi.CustomInfo.FieldName == customNameTextEdit.Text)
                                {
                                    DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Custom Data Name field \"{0}\" has already been used in a previous work instruction.", customNameTextEdit.Text) + Environment.NewLine + Environment.NewLine + "Please provide a unique name for this field.", Properties.Resources.EnforceUniqueError);
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else if(e.Direction == DevExpress.XtraWizard.Direction.Forward && e.PrevPage == this.formatParamDefWizardPage)
            {
                string errMsg;
                // The grid returns the reason in errMsg, and a failed check cancels the move.
                if(!this.formatGridControl1.ValidateSelectedFormatParameters(out errMsg))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(errMsg, Properties.Resources.InvalidAction, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                }
            }
            else if (e.PrevPage == this.selectKeyWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Keys are copied into the instruction as soon as the key page is left forward,
                // before Finish. Invalid keys cancel the move.
                if (desFireKeySetControl1.ValidateKeys())
                {
                    WorkInstruction.KeySet = desFireKeySetControl1.KeySet;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            #endregion

            #region Hit Finish if on correct page
            // With CSN-only selected, leaving the completion page lands on the first page,
            // mirroring the forward jump that passed the middle pages.
            if (e.PrevPage == this.completionWizardPage1 && chkReadCSN.Checked)
            {
                e.Page = this.formatSelectWizardPage;
            }
            // The finish text is refreshed whenever completion is the target, including targets
            // set by the redirects above.
            if (e.Page == this.completionWizardPage1)
            {
                completionWizardPage1.FinishText = string.Format(Properties.Resources.YouHaveSuccessfullyCompleted_0_WorkInstruction, TechPlugin.PluginName);
            }
            #endregion
        }

        /// <summary>
        /// Walks the fixed order welcome, format select, parameters, memory map, key, completion,
        /// recursing past inactive pages. Example: going backward from the memory map with custom
        /// data, the parameter page is inactive, so the call recurses from it and returns the
        /// format select page.
        /// </summary>
        private BaseWizardPage GetNextValidPage(BaseWizardPage page, DevExpress.XtraWizard.Direction direction)
        {
            if (direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (page == welcomeWizardPage1)
                {
                    return formatSelectWizardPage;
                }
                else if (page == formatSelectWizardPage)
                {
                    return (PageIsActive(this.formatParamDefWizardPage)) ? formatSelectWizardPage : GetNextValidPage(this.formatParamDefWizardPage, direction);
                }
                else if (page == formatParamDefWizardPage)
                {
                    // Forward from parameters with the memory map inactive, the recursion reaches
                    // the key page, which is always active.
                    return PageIsActive(this.memMapWizardPage) ? this.memMapWizardPage : GetNextValidPage(memMapWizardPage, direction);
                }
                else if (page == memMapWizardPage)
                {
                    return PageIsActive(this.selectKeyWizardPage) ? this.selectKeyWizardPage : GetNextValidPage(selectKeyWizardPage, direction);
                }
                else
                {
                    // Forward from any other page, including the key page, leads to completion.
                    return completionWizardPage1;
                }
            }
            else //direction == DevExpress.XtraWizard.Direction.Backward
            {
                if (page == completionWizardPage1)
                {
                    return PageIsActive(this.selectKeyWizardPage) ? this.selectKeyWizardPage : GetNextValidPage(selectKeyWizardPage, direction);
                }
                else if (page == selectKeyWizardPage)
                {
                    return PageIsActive(this.memMapWizardPage) ? this.memMapWizardPage : GetNextValidPage(memMapWizardPage, direction);
                }
                else if (page == memMapWizardPage)
                {
                    return PageIsActive(this.formatParamDefWizardPage) ? this.formatParamDefWizardPage : GetNextValidPage(formatParamDefWizardPage, direction);
                }
                else if (page == formatParamDefWizardPage)
                {
                    return PageIsActive(this.formatSelectWizardPage) ? this.formatSelectWizardPage : GetNextValidPage(formatSelectWizardPage, direction);
                }
                else
                {
                    // Going backward from format select or welcome ends at welcome.
                    return this.welcomeWizardPage1;
                }
            }
        }

        /// <summary>
        /// Evaluated from the current selections on every call, so the same page can be active on
        /// one move and skipped on the next. The parameter page is inactive for Setup,
        /// AntiPassback, CardConfiguration or custom data. The memory map page needs plugin
        /// support, ReadOnly or Maintenance, and either custom data or SkipMemMapForElbetoAccessApp
        /// false.
        /// </summary>
        private bool PageIsActive(BaseWizardPage page)
        {
            if (page == formatParamDefWizardPage)
            {
                // Format Paramater Definition is only active if this is a Credential write and employs an ELBETO Access App format
                // (auto defined when data is only being read or written to the card application;
                // ... or if this is NOT a SIO + legacy combined credential download
                // ... or if this is NOT a custom data work instruction
                return (this.InstructionType != WorkInstructionType.Setup &&
                        this.InstructionType != WorkInstructionType.AntiPassback &&
                        this.InstructionType != WorkInstructionType.CardConfiguration &&
                        !customDataRadioButton.Checked);
            }
            else if (page == memMapWizardPage)
            {
                // Memory Mapping is only active if this tech plugin supports it AND this is a data/format or custom data updata
                return (TechPlugin.SupportsMemoryMapping && 
                        (InstructionType == WorkInstructionType.ReadOnly || InstructionType == WorkInstructionType.Maintenance) &&
                        (DataType == DataType.Custom || desFireMemMapControl1.SkipMemMapForElbetoAccessApp == false));
            }
            else if (page == selectKeyWizardPage)
            {
                // Key Selection / Creation is always active
                return true;
            }
            // Pages not checked above, such as welcome, format select and completion, count as
            // active.
            return true;
        }

        

        /// <summary>
        /// Writes every control's state into the instruction. CredentialType is set to
        /// SioCredential regardless of what was loaded. CustomInfo is replaced even for app data,
        /// with plugin ID 0 unless custom data is chosen and a plugin is selected. The key set
        /// itself was stored when leaving the key page; only its PacsSoAid is set here, and an
        /// exception from that cast or assignment is swallowed.
        /// </summary>
        void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            WorkInstruction.FormatInfo = formatGridControl1.SelectedFormat;
            WorkInstruction.InstructionType = InstructionType;
            WorkInstruction.CredentialType = CredentialType.SioCredential;
            WorkInstruction.DataType = (customDataRadioButton.Checked) ? DataType.Custom : DataType.ElbetoAccess;
            WorkInstruction.CustomInfo = new CustomDataInfo(this.customNameTextEdit.Text, (uint)((customDataRadioButton.Checked && customDataPluginsComboBox.SelectedItem != null) ? (customDataPluginsComboBox.SelectedItem as ICustomDataPlugin).PluginID : 0), System.DBNull.Value);
            WorkInstruction.MemoryMapConfig = desFireMemMapControl1.MemMapConfig;
            WorkInstruction.AllowOverwriteExistingData = this.allowOverwriteCheckEdit.Checked;
            WorkInstruction.ReadCSNOnly = (this.chkReadCSN.Checked);
            try
            {
                ((DESFireKeySet)WorkInstruction.KeySet).PacsSoAid = (elbetoAccessAppIdComboBox.SelectedIndex == 1) ? DESFireKeySet.ERRONEOUS_DESFIRE_SO_PACS_AID : DESFireKeySet.DESFIRE_SO_PACS_AID;
            }
            catch { }
        }
        #endregion

        #region Back Controls
        /// <summary>
        /// Also fires when another radio in the group unchecks this one. The app ID group and the
        /// overwrite box need app data together with Maintenance.
        /// </summary>
        private void elbetoAccessAppRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.formatSelectGroup.Enabled = elbetoAccessAppRadioButton.Checked;
            this.formatGroup.Visible = elbetoAccessAppRadioButton.Checked;
            this.elbetoAccessAppGroup.Visible = this.allowOverwriteCheckEdit.Enabled = elbetoAccessAppRadioButton.Checked && InstructionType == WorkInstructionType.Maintenance;
        }

        /// <summary>
        /// Keeps the data type in both child controls in step with the radio and swaps the app
        /// groups for the custom group. An empty custom name is filled with the resource default.
        /// </summary>
        private void customDataRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            desFireMemMapControl1.DataType = (customDataRadioButton.Checked) ? DataType.Custom : DataType.ElbetoAccess;
            desFireKeySetControl1.DataType = (customDataRadioButton.Checked) ? DataType.Custom : DataType.ElbetoAccess;

            this.elbetoAccessAppGroup.Visible = this.formatSelectGroup.Visible = !customDataRadioButton.Checked;
            this.customDataGroup.Visible = customDataRadioButton.Checked;

            if (customDataRadioButton.Checked)
            {
                if (customNameTextEdit.Text.Length == 0)
                {
                    customNameTextEdit.Text = Properties.Resources.CustomDataDefaultName;
                }
            }
        }

        private void credentialTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void legacyCredentialCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            desFireMemMapControl1.CredentialType = CredentialType.ELBETOCredential;
            desFireKeySetControl1.ElbetoAccessCredentialType = CredentialType.ELBETOCredential;
        }

        private void sioCredentialCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            desFireMemMapControl1.CredentialType = CredentialType.SioCredential;
            desFireKeySetControl1.ElbetoAccessCredentialType = CredentialType.SioCredential; 
        }

        private void sioAndLegacyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            desFireMemMapControl1.CredentialType = CredentialType.SioAndLegacyCredential;
            desFireKeySetControl1.ElbetoAccessCredentialType = CredentialType.SioAndLegacyCredential;
        }

        /// <summary>
        /// The line below and each case both run the InstructionType setter. For example, index 2
        /// sets AntiPassback, whose setter checks the app radio, and the case then shows the format
        /// group disabled and hides the app ID group. Index 3 or higher maps to Setup.
        /// </summary>
        private void instructionTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            InstructionType = (WorkInstructionType)instructionTypeRadioGroup.SelectedIndex;

            switch (instructionTypeRadioGroup.SelectedIndex)
            {
                case 0:
                    InstructionType = WorkInstructionType.ReadOnly;

                    this.customDataGroup.Visible = customDataRadioButton.Checked;
                    this.elbetoAccessAppGroup.Visible = false;
                    this.formatSelectGroup.Enabled = elbetoAccessAppRadioButton.Checked;

                    break;

                case 1:
                    InstructionType = WorkInstructionType.Maintenance;

                    this.elbetoAccessAppGroup.Visible = this.formatSelectGroup.Visible = this.formatSelectGroup.Enabled = elbetoAccessAppRadioButton.Checked;
                    this.customDataGroup.Visible = customDataRadioButton.Checked;

                    // Checking the app radio unchecks CSN through the shared radio group, so
                    // CSN-only is dropped for Maintenance and AntiPassback.
                    if (chkReadCSN.Checked) elbetoAccessAppRadioButton.Checked = true;

                    break;

                case 2:
                    InstructionType = WorkInstructionType.AntiPassback;

                    this.formatSelectGroup.Visible = true;
                    this.formatSelectGroup.Enabled = this.elbetoAccessAppGroup.Visible = false;

                    if (chkReadCSN.Checked) elbetoAccessAppRadioButton.Checked = true;

                    break;

                default:
                    InstructionType = WorkInstructionType.Setup;

                    this.formatSelectGroup.Visible = true;
                    this.formatSelectGroup.Enabled = this.elbetoAccessAppGroup.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Lets the store install a format file chosen by the user, then rebuilds the list from the
        /// store's formats, so a format must be selected again.
        /// </summary>
        private void addFormatHyperLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            FormatStore.SelectAndInstallFormatFile(this);

            formatSelectListBox.Items.Clear();
            formatSelectListBox.Items.AddRange(FormatStore.AvailableFormats.ToArray());
        }
        #endregion

        /// <summary>
        /// Resets the cursor to the default once the form has been shown.
        /// </summary>
        private void DESFireWorkOrderWizard_Shown(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Recomputes group visibility when CSN is toggled. The app ID group needs app data with
        /// Maintenance, and the format group follows the app radio.
        /// </summary>
        private void chkReadCSN_CheckedChanged(object sender, EventArgs e)
        {
            this.elbetoAccessAppGroup.Visible = (elbetoAccessAppRadioButton.Checked && (InstructionType == WorkInstructionType.Maintenance));
            this.formatGroup.Visible = elbetoAccessAppRadioButton.Checked;
            this.customDataGroup.Visible = customDataRadioButton.Checked;
        }
    }
}
