using System;
using System.Data;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
	public class DESFireMemMapControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DESFireMemMapControl()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DESFireMemMapControl));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.fileIdSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lowerLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.dataTransmissionTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.appMasterKeyChangeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.noAuthDirListAccessCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.noAuthFileCreateAndDeleteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.appConfigChangesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.deleteExistingAppCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.desFireKeyChangeModeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.appIdTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.maxRecordsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.valueFileOptionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.limitCreditEnabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.upperLimitSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.fileSizeSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fileTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.allowPiccMasterConfigChangeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.allowPiccMasterKeyChangeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.noPiccAuthDirListAccessCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.noAuthCreateDeleteAppsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIdSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTransmissionTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appMasterKeyChangeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noAuthDirListAccessCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noAuthFileCreateAndDeleteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appConfigChangesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteExistingAppCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desFireKeyChangeModeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appIdTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecordsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueFileOptionsGroupControl)).BeginInit();
            this.valueFileOptionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitCreditEnabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSizeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allowPiccMasterConfigChangeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowPiccMasterKeyChangeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noPiccAuthDirListAccessCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noAuthCreateDeleteAppsCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // fileIdSpinEdit
            // 
            resources.ApplyResources(this.fileIdSpinEdit, "fileIdSpinEdit");
            this.fileIdSpinEdit.Name = "fileIdSpinEdit";
            this.fileIdSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.fileIdSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fileIdSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileIdSpinEdit.Properties.IsFloatValue = false;
            this.fileIdSpinEdit.Properties.Mask.EditMask = resources.GetString("fileIdSpinEdit.Properties.Mask.EditMask");
            this.fileIdSpinEdit.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // lowerLimitSpinEdit
            // 
            resources.ApplyResources(this.lowerLimitSpinEdit, "lowerLimitSpinEdit");
            this.lowerLimitSpinEdit.Name = "lowerLimitSpinEdit";
            this.lowerLimitSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.lowerLimitSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lowerLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lowerLimitSpinEdit.Properties.IsFloatValue = false;
            this.lowerLimitSpinEdit.Properties.Mask.EditMask = resources.GetString("lowerLimitSpinEdit.Properties.Mask.EditMask");
            this.lowerLimitSpinEdit.Properties.MaxValue = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
            // 
            // dataTransmissionTypeComboBoxEdit
            // 
            resources.ApplyResources(this.dataTransmissionTypeComboBoxEdit, "dataTransmissionTypeComboBoxEdit");
            this.dataTransmissionTypeComboBoxEdit.Name = "dataTransmissionTypeComboBoxEdit";
            this.dataTransmissionTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dataTransmissionTypeComboBoxEdit.Properties.Buttons"))))});
            this.dataTransmissionTypeComboBoxEdit.Properties.Items.AddRange(new object[] {
            resources.GetString("dataTransmissionTypeComboBoxEdit.Properties.Items"),
            resources.GetString("dataTransmissionTypeComboBoxEdit.Properties.Items1"),
            resources.GetString("dataTransmissionTypeComboBoxEdit.Properties.Items2")});
            this.dataTransmissionTypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // groupControl4
            // 
            resources.ApplyResources(this.groupControl4, "groupControl4");
            this.groupControl4.Controls.Add(this.appMasterKeyChangeCheckEdit);
            this.groupControl4.Controls.Add(this.noAuthDirListAccessCheckEdit);
            this.groupControl4.Controls.Add(this.noAuthFileCreateAndDeleteCheckEdit);
            this.groupControl4.Controls.Add(this.appConfigChangesCheckEdit);
            this.groupControl4.Controls.Add(this.deleteExistingAppCheckEdit);
            this.groupControl4.Name = "groupControl4";
            // 
            // appMasterKeyChangeCheckEdit
            // 
            resources.ApplyResources(this.appMasterKeyChangeCheckEdit, "appMasterKeyChangeCheckEdit");
            this.appMasterKeyChangeCheckEdit.Name = "appMasterKeyChangeCheckEdit";
            this.appMasterKeyChangeCheckEdit.Properties.Caption = resources.GetString("appMasterKeyChangeCheckEdit.Properties.Caption");
            // 
            // noAuthDirListAccessCheckEdit
            // 
            resources.ApplyResources(this.noAuthDirListAccessCheckEdit, "noAuthDirListAccessCheckEdit");
            this.noAuthDirListAccessCheckEdit.Name = "noAuthDirListAccessCheckEdit";
            this.noAuthDirListAccessCheckEdit.Properties.Caption = resources.GetString("noAuthDirListAccessCheckEdit.Properties.Caption");
            // 
            // noAuthFileCreateAndDeleteCheckEdit
            // 
            resources.ApplyResources(this.noAuthFileCreateAndDeleteCheckEdit, "noAuthFileCreateAndDeleteCheckEdit");
            this.noAuthFileCreateAndDeleteCheckEdit.Name = "noAuthFileCreateAndDeleteCheckEdit";
            this.noAuthFileCreateAndDeleteCheckEdit.Properties.Caption = resources.GetString("noAuthFileCreateAndDeleteCheckEdit.Properties.Caption");
            // 
            // appConfigChangesCheckEdit
            // 
            resources.ApplyResources(this.appConfigChangesCheckEdit, "appConfigChangesCheckEdit");
            this.appConfigChangesCheckEdit.Name = "appConfigChangesCheckEdit";
            this.appConfigChangesCheckEdit.Properties.Caption = resources.GetString("appConfigChangesCheckEdit.Properties.Caption");
            // 
            // deleteExistingAppCheckEdit
            // 
            resources.ApplyResources(this.deleteExistingAppCheckEdit, "deleteExistingAppCheckEdit");
            this.deleteExistingAppCheckEdit.Name = "deleteExistingAppCheckEdit";
            this.deleteExistingAppCheckEdit.Properties.Caption = resources.GetString("deleteExistingAppCheckEdit.Properties.Caption");
            // 
            // desFireKeyChangeModeComboBox
            // 
            resources.ApplyResources(this.desFireKeyChangeModeComboBox, "desFireKeyChangeModeComboBox");
            this.desFireKeyChangeModeComboBox.Name = "desFireKeyChangeModeComboBox";
            this.desFireKeyChangeModeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("desFireKeyChangeModeComboBox.Properties.Buttons"))))});
            this.desFireKeyChangeModeComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items1"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items2"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items3"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items4"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items5"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items6"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items7"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items8"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items9"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items10"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items11"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items12"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items13"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items14"),
            resources.GetString("desFireKeyChangeModeComboBox.Properties.Items15")});
            this.desFireKeyChangeModeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // appIdTextEdit
            // 
            resources.ApplyResources(this.appIdTextEdit, "appIdTextEdit");
            this.appIdTextEdit.Name = "appIdTextEdit";
            this.appIdTextEdit.Properties.Mask.EditMask = resources.GetString("appIdTextEdit.Properties.Mask.EditMask");
            this.appIdTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("appIdTextEdit.Properties.Mask.MaskType")));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // maxRecordsSpinEdit
            // 
            resources.ApplyResources(this.maxRecordsSpinEdit, "maxRecordsSpinEdit");
            this.maxRecordsSpinEdit.Name = "maxRecordsSpinEdit";
            this.maxRecordsSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.maxRecordsSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.maxRecordsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxRecordsSpinEdit.Properties.IsFloatValue = false;
            this.maxRecordsSpinEdit.Properties.Mask.EditMask = resources.GetString("maxRecordsSpinEdit.Properties.Mask.EditMask");
            this.maxRecordsSpinEdit.Properties.MaxValue = new decimal(new int[] {
            16777216,
            0,
            0,
            0});
            this.maxRecordsSpinEdit.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // valueFileOptionsGroupControl
            // 
            resources.ApplyResources(this.valueFileOptionsGroupControl, "valueFileOptionsGroupControl");
            this.valueFileOptionsGroupControl.Controls.Add(this.limitCreditEnabledCheckEdit);
            this.valueFileOptionsGroupControl.Controls.Add(this.labelControl7);
            this.valueFileOptionsGroupControl.Controls.Add(this.upperLimitSpinEdit);
            this.valueFileOptionsGroupControl.Controls.Add(this.labelControl5);
            this.valueFileOptionsGroupControl.Controls.Add(this.lowerLimitSpinEdit);
            this.valueFileOptionsGroupControl.Name = "valueFileOptionsGroupControl";
            // 
            // limitCreditEnabledCheckEdit
            // 
            resources.ApplyResources(this.limitCreditEnabledCheckEdit, "limitCreditEnabledCheckEdit");
            this.limitCreditEnabledCheckEdit.Name = "limitCreditEnabledCheckEdit";
            this.limitCreditEnabledCheckEdit.Properties.Caption = resources.GetString("limitCreditEnabledCheckEdit.Properties.Caption");
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // upperLimitSpinEdit
            // 
            resources.ApplyResources(this.upperLimitSpinEdit, "upperLimitSpinEdit");
            this.upperLimitSpinEdit.Name = "upperLimitSpinEdit";
            this.upperLimitSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.upperLimitSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.upperLimitSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.upperLimitSpinEdit.Properties.IsFloatValue = false;
            this.upperLimitSpinEdit.Properties.Mask.EditMask = resources.GetString("upperLimitSpinEdit.Properties.Mask.EditMask");
            this.upperLimitSpinEdit.Properties.MaxValue = new decimal(new int[] {
            16777216,
            0,
            0,
            0});
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // fileSizeSpinEdit
            // 
            resources.ApplyResources(this.fileSizeSpinEdit, "fileSizeSpinEdit");
            this.fileSizeSpinEdit.Name = "fileSizeSpinEdit";
            this.fileSizeSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.fileSizeSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fileSizeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileSizeSpinEdit.Properties.IsFloatValue = false;
            this.fileSizeSpinEdit.Properties.Mask.EditMask = resources.GetString("fileSizeSpinEdit.Properties.Mask.EditMask");
            this.fileSizeSpinEdit.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.fileSizeSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // fileTypeComboBox
            // 
            resources.ApplyResources(this.fileTypeComboBox, "fileTypeComboBox");
            this.fileTypeComboBox.Name = "fileTypeComboBox";
            this.fileTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fileTypeComboBox.Properties.Buttons"))))});
            this.fileTypeComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("fileTypeComboBox.Properties.Items"),
            resources.GetString("fileTypeComboBox.Properties.Items1"),
            resources.GetString("fileTypeComboBox.Properties.Items2"),
            resources.GetString("fileTypeComboBox.Properties.Items3")});
            this.fileTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.fileTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.fileTypeComboBox_SelectedIndexChanged);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.allowPiccMasterConfigChangeCheckEdit);
            this.groupControl1.Controls.Add(this.allowPiccMasterKeyChangeCheckEdit);
            this.groupControl1.Controls.Add(this.noPiccAuthDirListAccessCheckEdit);
            this.groupControl1.Controls.Add(this.noAuthCreateDeleteAppsCheckEdit);
            this.groupControl1.Name = "groupControl1";
            // 
            // allowPiccMasterConfigChangeCheckEdit
            // 
            resources.ApplyResources(this.allowPiccMasterConfigChangeCheckEdit, "allowPiccMasterConfigChangeCheckEdit");
            this.allowPiccMasterConfigChangeCheckEdit.Name = "allowPiccMasterConfigChangeCheckEdit";
            this.allowPiccMasterConfigChangeCheckEdit.Properties.Caption = resources.GetString("allowPiccMasterConfigChangeCheckEdit.Properties.Caption");
            // 
            // allowPiccMasterKeyChangeCheckEdit
            // 
            resources.ApplyResources(this.allowPiccMasterKeyChangeCheckEdit, "allowPiccMasterKeyChangeCheckEdit");
            this.allowPiccMasterKeyChangeCheckEdit.Name = "allowPiccMasterKeyChangeCheckEdit";
            this.allowPiccMasterKeyChangeCheckEdit.Properties.Caption = resources.GetString("allowPiccMasterKeyChangeCheckEdit.Properties.Caption");
            // 
            // noPiccAuthDirListAccessCheckEdit
            // 
            resources.ApplyResources(this.noPiccAuthDirListAccessCheckEdit, "noPiccAuthDirListAccessCheckEdit");
            this.noPiccAuthDirListAccessCheckEdit.Name = "noPiccAuthDirListAccessCheckEdit";
            this.noPiccAuthDirListAccessCheckEdit.Properties.Caption = resources.GetString("noPiccAuthDirListAccessCheckEdit.Properties.Caption");
            // 
            // noAuthCreateDeleteAppsCheckEdit
            // 
            resources.ApplyResources(this.noAuthCreateDeleteAppsCheckEdit, "noAuthCreateDeleteAppsCheckEdit");
            this.noAuthCreateDeleteAppsCheckEdit.Name = "noAuthCreateDeleteAppsCheckEdit";
            this.noAuthCreateDeleteAppsCheckEdit.Properties.Caption = resources.GetString("noAuthCreateDeleteAppsCheckEdit.Properties.Caption");
            // 
            // DESFireMemMapControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.desFireKeyChangeModeComboBox);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.fileTypeComboBox);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.fileSizeSpinEdit);
            this.Controls.Add(this.maxRecordsSpinEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.appIdTextEdit);
            this.Controls.Add(this.groupControl4);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.dataTransmissionTypeComboBoxEdit);
            this.Controls.Add(this.fileIdSpinEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.valueFileOptionsGroupControl);
            this.Name = "DESFireMemMapControl";
            ((System.ComponentModel.ISupportInitialize)(this.fileIdSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTransmissionTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appMasterKeyChangeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noAuthDirListAccessCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noAuthFileCreateAndDeleteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appConfigChangesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteExistingAppCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desFireKeyChangeModeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appIdTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecordsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueFileOptionsGroupControl)).EndInit();
            this.valueFileOptionsGroupControl.ResumeLayout(false);
            this.valueFileOptionsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitCreditEnabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSizeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allowPiccMasterConfigChangeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowPiccMasterKeyChangeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noPiccAuthDirListAccessCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noAuthCreateDeleteAppsCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit fileIdSpinEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit lowerLimitSpinEdit;
        private DevExpress.XtraEditors.ComboBoxEdit dataTransmissionTypeComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.CheckEdit deleteExistingAppCheckEdit;
        private DevExpress.XtraEditors.TextEdit appIdTextEdit;
        private DevExpress.XtraEditors.CheckEdit appConfigChangesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit noAuthFileCreateAndDeleteCheckEdit;
        private DevExpress.XtraEditors.CheckEdit noAuthDirListAccessCheckEdit;
        private DevExpress.XtraEditors.CheckEdit appMasterKeyChangeCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit maxRecordsSpinEdit;
        private DevExpress.XtraEditors.GroupControl valueFileOptionsGroupControl;
        public System.Windows.Forms.Control Control
		{
			get
			{
				return (this);
			}
		}

        public bool SkipMemMapForElbetoAccessApp
        {
            get
            {
                return true;
            }
        }

        public ELBETO.UniversalProgrammer.Base.CredentialType CredentialType
		{
			get
			{
				return _credentialType;
			}
			set
			{
				_credentialType = value;
			}
		}

		public ELBETO.UniversalProgrammer.Base.DataType DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				_dataType = value;
				this.Enabled = (_dataType == ELBETO.UniversalProgrammer.Base.DataType.Custom);
			}
		}

		public ELBETO.UniversalProgrammer.Base.WorkInstructionType InstructionType { get; set; }

		public ELBETO.UniversalProgrammer.Base.IMemoryMapConfig MemMapConfig
		{
			get
			{
				_memMap = new DESFireMemMap();

				_memMap.FileType = (DESFireFileType)(this.fileTypeComboBox.SelectedIndex);
				_memMap.ApplicationID = (string.IsNullOrEmpty(this.appIdTextEdit.Text)) ? 0 : UInt32.Parse(this.appIdTextEdit.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier);
				_memMap.FileID = (UInt32)(this.fileIdSpinEdit.Value);
				_memMap.FileSize = (UInt32)(this.fileSizeSpinEdit.Value);
				_memMap.DataTransmissionType = (DESFireDataTransmissionType)(this.dataTransmissionTypeComboBoxEdit.SelectedIndex);
                _memMap.AllowNoPiccAuthCreateOrDeleteApps = this.noAuthCreateDeleteAppsCheckEdit.Checked;
                _memMap.AllowNoAuthPiccMasterDirListAccess = this.noPiccAuthDirListAccessCheckEdit.Checked;
				_memMap.IsPiccMasterKeyChangeable = this.allowPiccMasterKeyChangeCheckEdit.Checked;
				_memMap.IsPiccMasterConfigChangeable = this.allowPiccMasterConfigChangeCheckEdit.Checked;
				_memMap.DeleteExistingApplication = this.deleteExistingAppCheckEdit.Checked;
				_memMap.AllowApplicationConfigChanges = this.appConfigChangesCheckEdit.Checked;
				_memMap.AllowNoAuthFileCreateDelete = this.noAuthFileCreateAndDeleteCheckEdit.Checked;
				_memMap.AllowNoAuthDirectoryList = this.noAuthDirListAccessCheckEdit.Checked;
				_memMap.AllowMasterAppKeyChange = this.appMasterKeyChangeCheckEdit.Checked;
				_memMap.KeyChangeMode = (DESFireKeyChangeMode)this.desFireKeyChangeModeComboBox.SelectedIndex;
				_memMap.MaxRecords = (UInt32)(this.maxRecordsSpinEdit.Value);
				_memMap.ValueFileLowerLimit = (Int32)(this.lowerLimitSpinEdit.Value);
				_memMap.ValueFileUpperLimit = (Int32)(this.upperLimitSpinEdit.Value);
				_memMap.LimitCreditEnabled = this.limitCreditEnabledCheckEdit.Checked;

				return _memMap;
			}
			internal set
			{
				if (value is DESFireMemMap)
				{
					_memMap = (value as DESFireMemMap);
					this.fileTypeComboBox.SelectedIndex = (int)_memMap.FileType;
					this.appIdTextEdit.Text = _memMap.ApplicationID.ToString("X6");
					this.fileIdSpinEdit.Value = _memMap.FileID;
					this.fileSizeSpinEdit.Value = _memMap.FileSize;
					this.dataTransmissionTypeComboBoxEdit.SelectedIndex = (int)_memMap.DataTransmissionType;
					this.deleteExistingAppCheckEdit.Checked = _memMap.DeleteExistingApplication;
                    this.noAuthCreateDeleteAppsCheckEdit.Checked = _memMap.AllowNoPiccAuthCreateOrDeleteApps;
                    this.noPiccAuthDirListAccessCheckEdit.Checked = _memMap.AllowNoAuthPiccMasterDirListAccess;
					this.allowPiccMasterKeyChangeCheckEdit.Checked = _memMap.IsPiccMasterKeyChangeable;
					this.allowPiccMasterConfigChangeCheckEdit.Checked = _memMap.IsPiccMasterConfigChangeable;
					this.appConfigChangesCheckEdit.Checked = _memMap.AllowApplicationConfigChanges;
					this.noAuthFileCreateAndDeleteCheckEdit.Checked = _memMap.AllowNoAuthFileCreateDelete;
					this.noAuthDirListAccessCheckEdit.Checked = _memMap.AllowNoAuthDirectoryList;
					this.appMasterKeyChangeCheckEdit.Checked = _memMap.AllowMasterAppKeyChange;
					this.desFireKeyChangeModeComboBox.SelectedIndex = (int)_memMap.KeyChangeMode;
					this.maxRecordsSpinEdit.Value = _memMap.MaxRecords;
					this.lowerLimitSpinEdit.Value = _memMap.ValueFileLowerLimit;
					this.upperLimitSpinEdit.Value = _memMap.ValueFileUpperLimit;
					this.limitCreditEnabledCheckEdit.Checked = _memMap.LimitCreditEnabled;
				}
			}
		}

        private void fileTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            maxRecordsSpinEdit.Enabled = ((DESFireFileType)this.fileTypeComboBox.SelectedIndex == DESFireFileType.RecordFile);
            this.valueFileOptionsGroupControl.Enabled = ((DESFireFileType)this.fileTypeComboBox.SelectedIndex == DESFireFileType.ValueFile);
        }

		ELBETO.UniversalProgrammer.Base.CredentialType _credentialType;
		ELBETO.UniversalProgrammer.Base.DataType _dataType;
		DESFireMemMap _memMap;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit allowPiccMasterConfigChangeCheckEdit;
        private DevExpress.XtraEditors.CheckEdit allowPiccMasterKeyChangeCheckEdit;
        private DevExpress.XtraEditors.CheckEdit noPiccAuthDirListAccessCheckEdit;
        private DevExpress.XtraEditors.CheckEdit noAuthCreateDeleteAppsCheckEdit;
        private DevExpress.XtraEditors.SpinEdit upperLimitSpinEdit;
        private DevExpress.XtraEditors.SpinEdit fileSizeSpinEdit;
        private DevExpress.XtraEditors.ComboBoxEdit fileTypeComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckEdit limitCreditEnabledCheckEdit;
        private DevExpress.XtraEditors.ComboBoxEdit desFireKeyChangeModeComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl9;
    }
}
