namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    partial class DESFireKeySetControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DESFireKeySetControl));
            this.keySetGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.soKeySetPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ddlSoKeySet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.overridePiccMasterCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.keySetPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ddlKeySet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ddlChangeKeySet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fileKeysPanel = new DevExpress.XtraEditors.GroupControl();
            this.fileReadKeysPanel = new DevExpress.XtraEditors.PanelControl();
            this.fileReadKeyIdSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.fileReadWriteKeyPanel = new DevExpress.XtraEditors.PanelControl();
            this.fileReadWriteKeyIdSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.writeKeysPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.fileWriteKeyIdSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.appLevelSettingsPanel = new DevExpress.XtraEditors.PanelControl();
            this.authKeysGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.desFireCustomKeyGridControl = new DESFireKeyGridControl();
            this.desFirePiccMasterKeyGridControl = new DESFireKeyGridControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.newKeySetHyperlink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.newSoKeySetHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.keySetGroupControl)).BeginInit();
            this.keySetGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.soKeySetPanel)).BeginInit();
            this.soKeySetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlSoKeySet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overridePiccMasterCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySetPanel)).BeginInit();
            this.keySetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlKeySet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlChangeKeySet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileKeysPanel)).BeginInit();
            this.fileKeysPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadKeysPanel)).BeginInit();
            this.fileReadKeysPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadKeyIdSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadWriteKeyPanel)).BeginInit();
            this.fileReadWriteKeyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadWriteKeyIdSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.writeKeysPanel)).BeginInit();
            this.writeKeysPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileWriteKeyIdSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appLevelSettingsPanel)).BeginInit();
            this.appLevelSettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.authKeysGroupControl)).BeginInit();
            this.authKeysGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newKeySetHyperlink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newSoKeySetHyperLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // keySetGroupControl
            // 
            this.keySetGroupControl.Controls.Add(this.soKeySetPanel);
            this.keySetGroupControl.Controls.Add(this.overridePiccMasterCheckEdit);
            this.keySetGroupControl.Controls.Add(this.labelControl4);
            this.keySetGroupControl.Controls.Add(this.keySetPanel);
            this.keySetGroupControl.Controls.Add(this.ddlChangeKeySet);
            resources.ApplyResources(this.keySetGroupControl, "keySetGroupControl");
            this.keySetGroupControl.Name = "keySetGroupControl";
            // 
            // soKeySetPanel
            // 
            this.soKeySetPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.soKeySetPanel.Controls.Add(this.newSoKeySetHyperLink);
            this.soKeySetPanel.Controls.Add(this.labelControl1);
            this.soKeySetPanel.Controls.Add(this.ddlSoKeySet);
            resources.ApplyResources(this.soKeySetPanel, "soKeySetPanel");
            this.soKeySetPanel.Name = "soKeySetPanel";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // ddlSoKeySet
            // 
            resources.ApplyResources(this.ddlSoKeySet, "ddlSoKeySet");
            this.ddlSoKeySet.Name = "ddlSoKeySet";
            this.ddlSoKeySet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlSoKeySet.Properties.Buttons"))))});
            this.ddlSoKeySet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // overridePiccMasterCheckEdit
            // 
            resources.ApplyResources(this.overridePiccMasterCheckEdit, "overridePiccMasterCheckEdit");
            this.overridePiccMasterCheckEdit.Name = "overridePiccMasterCheckEdit";
            this.overridePiccMasterCheckEdit.Properties.Caption = resources.GetString("overridePiccMasterCheckEdit.Properties.Caption");
            this.overridePiccMasterCheckEdit.CheckedChanged += new System.EventHandler(this.overridePiccMasterCheckEdit_CheckedChanged);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // keySetPanel
            // 
            this.keySetPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.keySetPanel.Controls.Add(this.newKeySetHyperlink);
            this.keySetPanel.Controls.Add(this.labelControl3);
            this.keySetPanel.Controls.Add(this.ddlKeySet);
            resources.ApplyResources(this.keySetPanel, "keySetPanel");
            this.keySetPanel.Name = "keySetPanel";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // ddlKeySet
            // 
            resources.ApplyResources(this.ddlKeySet, "ddlKeySet");
            this.ddlKeySet.Name = "ddlKeySet";
            this.ddlKeySet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlKeySet.Properties.Buttons"))))});
            this.ddlKeySet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ddlKeySet.SelectedIndexChanged += new System.EventHandler(this.ddlKeySet_SelectedIndexChanged);
            // 
            // ddlChangeKeySet
            // 
            resources.ApplyResources(this.ddlChangeKeySet, "ddlChangeKeySet");
            this.ddlChangeKeySet.Name = "ddlChangeKeySet";
            this.ddlChangeKeySet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlChangeKeySet.Properties.Buttons"))))});
            this.ddlChangeKeySet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // fileKeysPanel
            // 
            this.fileKeysPanel.Controls.Add(this.fileReadKeysPanel);
            this.fileKeysPanel.Controls.Add(this.fileReadWriteKeyPanel);
            this.fileKeysPanel.Controls.Add(this.writeKeysPanel);
            resources.ApplyResources(this.fileKeysPanel, "fileKeysPanel");
            this.fileKeysPanel.Name = "fileKeysPanel";
            // 
            // fileReadKeysPanel
            // 
            this.fileReadKeysPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fileReadKeysPanel.Controls.Add(this.fileReadKeyIdSpinEdit);
            this.fileReadKeysPanel.Controls.Add(this.labelControl7);
            resources.ApplyResources(this.fileReadKeysPanel, "fileReadKeysPanel");
            this.fileReadKeysPanel.Name = "fileReadKeysPanel";
            // 
            // fileReadKeyIdSpinEdit
            // 
            resources.ApplyResources(this.fileReadKeyIdSpinEdit, "fileReadKeyIdSpinEdit");
            this.fileReadKeyIdSpinEdit.Name = "fileReadKeyIdSpinEdit";
            this.fileReadKeyIdSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileReadKeyIdSpinEdit.Properties.IsFloatValue = false;
            this.fileReadKeyIdSpinEdit.Properties.Mask.EditMask = resources.GetString("fileReadKeyIdSpinEdit.Properties.Mask.EditMask");
            this.fileReadKeyIdSpinEdit.Properties.MaxValue = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // fileReadWriteKeyPanel
            // 
            this.fileReadWriteKeyPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fileReadWriteKeyPanel.Controls.Add(this.fileReadWriteKeyIdSpinEdit);
            this.fileReadWriteKeyPanel.Controls.Add(this.labelControl14);
            resources.ApplyResources(this.fileReadWriteKeyPanel, "fileReadWriteKeyPanel");
            this.fileReadWriteKeyPanel.Name = "fileReadWriteKeyPanel";
            // 
            // fileReadWriteKeyIdSpinEdit
            // 
            resources.ApplyResources(this.fileReadWriteKeyIdSpinEdit, "fileReadWriteKeyIdSpinEdit");
            this.fileReadWriteKeyIdSpinEdit.Name = "fileReadWriteKeyIdSpinEdit";
            this.fileReadWriteKeyIdSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileReadWriteKeyIdSpinEdit.Properties.IsFloatValue = false;
            this.fileReadWriteKeyIdSpinEdit.Properties.Mask.EditMask = resources.GetString("fileReadWriteKeyIdSpinEdit.Properties.Mask.EditMask");
            this.fileReadWriteKeyIdSpinEdit.Properties.MaxValue = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // labelControl14
            // 
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Name = "labelControl14";
            // 
            // writeKeysPanel
            // 
            this.writeKeysPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.writeKeysPanel.Controls.Add(this.labelControl12);
            this.writeKeysPanel.Controls.Add(this.fileWriteKeyIdSpinEdit);
            resources.ApplyResources(this.writeKeysPanel, "writeKeysPanel");
            this.writeKeysPanel.Name = "writeKeysPanel";
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // fileWriteKeyIdSpinEdit
            // 
            resources.ApplyResources(this.fileWriteKeyIdSpinEdit, "fileWriteKeyIdSpinEdit");
            this.fileWriteKeyIdSpinEdit.Name = "fileWriteKeyIdSpinEdit";
            this.fileWriteKeyIdSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileWriteKeyIdSpinEdit.Properties.IsFloatValue = false;
            this.fileWriteKeyIdSpinEdit.Properties.Mask.EditMask = resources.GetString("fileWriteKeyIdSpinEdit.Properties.Mask.EditMask");
            this.fileWriteKeyIdSpinEdit.Properties.MaxValue = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // appLevelSettingsPanel
            // 
            this.appLevelSettingsPanel.Controls.Add(this.authKeysGroupControl);
            this.appLevelSettingsPanel.Controls.Add(this.fileKeysPanel);
            resources.ApplyResources(this.appLevelSettingsPanel, "appLevelSettingsPanel");
            this.appLevelSettingsPanel.Name = "appLevelSettingsPanel";
            // 
            // authKeysGroupControl
            // 
            this.authKeysGroupControl.Controls.Add(this.desFireCustomKeyGridControl);
            this.authKeysGroupControl.Controls.Add(this.desFirePiccMasterKeyGridControl);
            resources.ApplyResources(this.authKeysGroupControl, "authKeysGroupControl");
            this.authKeysGroupControl.Name = "authKeysGroupControl";
            // 
            // desFireCustomKeyGridControl
            // 
            resources.ApplyResources(this.desFireCustomKeyGridControl, "desFireCustomKeyGridControl");
            this.desFireCustomKeyGridControl.KeyRef = null;
            this.desFireCustomKeyGridControl.Name = "desFireCustomKeyGridControl";
            this.desFireCustomKeyGridControl.ShowAuthKey = true;
            this.desFireCustomKeyGridControl.ShowChangeKey = true;
            // 
            // desFirePiccMasterKeyGridControl
            // 
            resources.ApplyResources(this.desFirePiccMasterKeyGridControl, "desFirePiccMasterKeyGridControl");
            this.desFirePiccMasterKeyGridControl.KeyRef = null;
            this.desFirePiccMasterKeyGridControl.Name = "desFirePiccMasterKeyGridControl";
            this.desFirePiccMasterKeyGridControl.ShowAuthKey = true;
            this.desFirePiccMasterKeyGridControl.ShowChangeKey = false;
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // newKeySetHyperlink
            // 
            resources.ApplyResources(this.newKeySetHyperlink, "newKeySetHyperlink");
            this.newKeySetHyperlink.Name = "newKeySetHyperlink";
            this.newKeySetHyperlink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("newGdfKeySetHyperlink.Properties.Appearance.BackColor")));
            this.newKeySetHyperlink.Properties.Appearance.Options.UseBackColor = true;
            this.newKeySetHyperlink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newKeySetHyperlink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newKeySetHyperlink_OpenLink);
            // 
            // newSoKeySetHyperLink
            // 
            resources.ApplyResources(this.newSoKeySetHyperLink, "newSoKeySetHyperLink");
            this.newSoKeySetHyperLink.Name = "newSoKeySetHyperLink";
            this.newSoKeySetHyperLink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
            this.newSoKeySetHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.newSoKeySetHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newSoKeySetHyperLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newSoKeySetHyperLink_OpenLink);
            // 
            // DESFireKeySetControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.appLevelSettingsPanel);
            this.Controls.Add(this.keySetGroupControl);
            this.Name = "DESFireKeySetControl";
            this.Load += new System.EventHandler(this.DESFireKeySetControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.keySetGroupControl)).EndInit();
            this.keySetGroupControl.ResumeLayout(false);
            this.keySetGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.soKeySetPanel)).EndInit();
            this.soKeySetPanel.ResumeLayout(false);
            this.soKeySetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlSoKeySet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overridePiccMasterCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySetPanel)).EndInit();
            this.keySetPanel.ResumeLayout(false);
            this.keySetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlKeySet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlChangeKeySet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileKeysPanel)).EndInit();
            this.fileKeysPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileReadKeysPanel)).EndInit();
            this.fileReadKeysPanel.ResumeLayout(false);
            this.fileReadKeysPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadKeyIdSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadWriteKeyPanel)).EndInit();
            this.fileReadWriteKeyPanel.ResumeLayout(false);
            this.fileReadWriteKeyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileReadWriteKeyIdSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.writeKeysPanel)).EndInit();
            this.writeKeysPanel.ResumeLayout(false);
            this.writeKeysPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileWriteKeyIdSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appLevelSettingsPanel)).EndInit();
            this.appLevelSettingsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.authKeysGroupControl)).EndInit();
            this.authKeysGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newKeySetHyperlink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newSoKeySetHyperLink.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl keySetGroupControl;
        private DevExpress.XtraEditors.PanelControl fileReadWriteKeyPanel;
        private DevExpress.XtraEditors.PanelControl writeKeysPanel;
        private DevExpress.XtraEditors.PanelControl keySetPanel;
        private DevExpress.XtraEditors.GroupControl fileKeysPanel;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit ddlKeySet;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit ddlChangeKeySet;
        private DevExpress.XtraEditors.PanelControl fileReadKeysPanel;
        private DevExpress.XtraEditors.PanelControl appLevelSettingsPanel;
        private DevExpress.XtraEditors.GroupControl authKeysGroupControl;
        private DevExpress.XtraEditors.SpinEdit fileReadKeyIdSpinEdit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SpinEdit fileReadWriteKeyIdSpinEdit;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.SpinEdit fileWriteKeyIdSpinEdit;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DESFireKeyGridControl desFireCustomKeyGridControl;
        private DevExpress.XtraEditors.CheckEdit overridePiccMasterCheckEdit;
        private DESFireKeyGridControl desFirePiccMasterKeyGridControl;
        private DevExpress.XtraEditors.PanelControl soKeySetPanel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit ddlSoKeySet;
        private DevExpress.XtraEditors.HyperLinkEdit newSoKeySetHyperLink;
        private DevExpress.XtraEditors.HyperLinkEdit newKeySetHyperlink;
    }
}
