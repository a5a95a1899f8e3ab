namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    partial class DESFireWorkOrderWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DESFireWorkOrderWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.technologyPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.formatSelectWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.elbetoAccessAppGroup = new DevExpress.XtraEditors.GroupControl();
            this.elbetoAccessAppIdComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.dataTypeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.chkReadCSN = new DevExpress.XtraEditors.CheckEdit();
            this.elbetoAccessAppRadioButton = new DevExpress.XtraEditors.CheckEdit();
            this.customDataRadioButton = new DevExpress.XtraEditors.CheckEdit();
            this.optionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.allowOverwriteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.instructionTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.formatSelectGroup = new DevExpress.XtraEditors.GroupControl();
            this.formatControlsPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.formatSelectListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.addFormatHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.elbetoAccessControlAppFormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.customDataGroup = new DevExpress.XtraEditors.GroupControl();
            this.customControlsPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.customDataPluginsComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.customNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.selectKeyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.desFireKeySetControl1 = new DESFireKeySetControl();
            this.formatParamDefWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.formatGridControl1 = new ELBETO.UniversalProgrammer.Core.FormatGridControl();
            this.memMapWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.desFireMemMapControl1 = new DESFireMemMapControl();
            this.formatGroup = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.technologyPictureEdit.Properties)).BeginInit();
            this.formatSelectWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elbetoAccessAppGroup)).BeginInit();
            this.elbetoAccessAppGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elbetoAccessAppIdComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTypeGroupControl)).BeginInit();
            this.dataTypeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadCSN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elbetoAccessAppRadioButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDataRadioButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroupControl)).BeginInit();
            this.optionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allowOverwriteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.instructionTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatSelectGroup)).BeginInit();
            this.formatSelectGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatControlsPanel)).BeginInit();
            this.formatControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSelectListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addFormatHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDataGroup)).BeginInit();
            this.customDataGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customControlsPanel)).BeginInit();
            this.customControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customDataPluginsComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customNameTextEdit.Properties)).BeginInit();
            this.selectKeyWizardPage.SuspendLayout();
            this.formatParamDefWizardPage.SuspendLayout();
            this.memMapWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.formatSelectWizardPage);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.selectKeyWizardPage);
            this.wizardControl1.Controls.Add(this.formatParamDefWizardPage);
            this.wizardControl1.Controls.Add(this.memMapWizardPage);
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.formatSelectWizardPage,
            this.formatParamDefWizardPage,
            this.memMapWizardPage,
            this.selectKeyWizardPage,
            this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.technologyPictureEdit);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            resources.ApplyResources(this.welcomeWizardPage1, "welcomeWizardPage1");
            // 
            // technologyPictureEdit
            // 
            resources.ApplyResources(this.technologyPictureEdit, "technologyPictureEdit");
            this.technologyPictureEdit.Name = "technologyPictureEdit";
            this.technologyPictureEdit.Properties.AllowFocused = false;
            this.technologyPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // formatSelectWizardPage
            // 
            this.formatSelectWizardPage.Controls.Add(this.elbetoAccessAppGroup);
            this.formatSelectWizardPage.Controls.Add(this.dataTypeGroupControl);
            this.formatSelectWizardPage.Controls.Add(this.optionsGroupControl);
            this.formatSelectWizardPage.Controls.Add(this.groupControl2);
            this.formatSelectWizardPage.Controls.Add(this.formatSelectGroup);
            this.formatSelectWizardPage.Controls.Add(this.customDataGroup);
            resources.ApplyResources(this.formatSelectWizardPage, "formatSelectWizardPage");
            this.formatSelectWizardPage.Name = "formatSelectWizardPage";
            // 
            // elbetoAccessAppGroup
            // 
            this.elbetoAccessAppGroup.Controls.Add(this.elbetoAccessAppIdComboBox);
            this.elbetoAccessAppGroup.Controls.Add(this.labelControl4);
            resources.ApplyResources(this.elbetoAccessAppGroup, "elbetoAccessAppGroup");
            this.elbetoAccessAppGroup.Name = "elbetoAccessAppGroup";
            // 
            // elbetoAccessAppIdComboBox
            // 
            resources.ApplyResources(this.elbetoAccessAppIdComboBox, "elbetoAccessAppIdComboBox");
            this.elbetoAccessAppIdComboBox.Name = "elbetoAccessAppIdComboBox";
            this.elbetoAccessAppIdComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("elbetoAccessAppIdComboBox.Properties.Buttons"))))
            });
            this.elbetoAccessAppIdComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("elbetoAccessAppIdComboBox.Properties.Items"),
            resources.GetString("elbetoAccessAppIdComboBox.Properties.Items1")});
            this.elbetoAccessAppIdComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // dataTypeGroupControl
            // 
            this.dataTypeGroupControl.Controls.Add(this.chkReadCSN);
            this.dataTypeGroupControl.Controls.Add(this.elbetoAccessAppRadioButton);
            this.dataTypeGroupControl.Controls.Add(this.customDataRadioButton);
            resources.ApplyResources(this.dataTypeGroupControl, "dataTypeGroupControl");
            this.dataTypeGroupControl.Name = "dataTypeGroupControl";
            // 
            // chkReadCSN
            // 
            resources.ApplyResources(this.chkReadCSN, "chkReadCSN");
            this.chkReadCSN.Name = "chkReadCSN";
            this.chkReadCSN.Properties.Caption = resources.GetString("chkReadCSN.Properties.Caption");
            this.chkReadCSN.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkReadCSN.Properties.RadioGroupIndex = 1;
            this.chkReadCSN.TabStop = false;
            this.chkReadCSN.CheckedChanged += new System.EventHandler(this.chkReadCSN_CheckedChanged);
            // 
            // elbetoAccessAppRadioButton
            // 
            resources.ApplyResources(this.elbetoAccessAppRadioButton, "elbetoAccessAppRadioButton");
            this.elbetoAccessAppRadioButton.Name = "elbetoAccessAppRadioButton";
            this.elbetoAccessAppRadioButton.Properties.Caption = resources.GetString("elbetoAccessAppRadioButton.Properties.Caption");
            this.elbetoAccessAppRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.elbetoAccessAppRadioButton.Properties.RadioGroupIndex = 1;
            this.elbetoAccessAppRadioButton.CheckedChanged += new System.EventHandler(this.elbetoAccessAppRadioButton_CheckedChanged);
            // 
            // customDataRadioButton
            // 
            resources.ApplyResources(this.customDataRadioButton, "customDataRadioButton");
            this.customDataRadioButton.Name = "customDataRadioButton";
            this.customDataRadioButton.Properties.Caption = resources.GetString("customDataRadioButton.Properties.Caption");
            this.customDataRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.customDataRadioButton.Properties.RadioGroupIndex = 1;
            this.customDataRadioButton.TabStop = false;
            this.customDataRadioButton.CheckedChanged += new System.EventHandler(this.customDataRadioButton_CheckedChanged);
            // 
            // optionsGroupControl
            // 
            this.optionsGroupControl.Controls.Add(this.allowOverwriteCheckEdit);
            resources.ApplyResources(this.optionsGroupControl, "optionsGroupControl");
            this.optionsGroupControl.Name = "optionsGroupControl";
            // 
            // allowOverwriteCheckEdit
            // 
            resources.ApplyResources(this.allowOverwriteCheckEdit, "allowOverwriteCheckEdit");
            this.allowOverwriteCheckEdit.Name = "allowOverwriteCheckEdit";
            this.allowOverwriteCheckEdit.Properties.Caption = resources.GetString("allowOverwriteCheckEdit.Properties.Caption");
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.instructionTypeRadioGroup);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // instructionTypeRadioGroup
            // 
            resources.ApplyResources(this.instructionTypeRadioGroup, "instructionTypeRadioGroup");
            this.instructionTypeRadioGroup.Name = "instructionTypeRadioGroup";
            this.instructionTypeRadioGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("instructionTypeRadioGroup.Properties.Appearance.BackColor")));
            this.instructionTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.instructionTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.instructionTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items"), resources.GetString("instructionTypeRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items2"), resources.GetString("instructionTypeRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items4"), resources.GetString("instructionTypeRadioGroup.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items6"), resources.GetString("instructionTypeRadioGroup.Properties.Items7"))});
            this.instructionTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.instructionTypeRadioGroup_SelectedIndexChanged);
            // 
            // formatSelectGroup
            // 
            this.formatSelectGroup.Controls.Add(this.formatControlsPanel);
            resources.ApplyResources(this.formatSelectGroup, "formatSelectGroup");
            this.formatSelectGroup.Name = "formatSelectGroup";
            // 
            // formatControlsPanel
            // 
            this.formatControlsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.formatControlsPanel.Controls.Add(this.labelControl3);
            this.formatControlsPanel.Controls.Add(this.formatSelectListBox);
            this.formatControlsPanel.Controls.Add(this.addFormatHyperLink);
            this.formatControlsPanel.Controls.Add(this.elbetoAccessControlAppFormatLabel);
            resources.ApplyResources(this.formatControlsPanel, "formatControlsPanel");
            this.formatControlsPanel.Name = "formatControlsPanel";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // formatSelectListBox
            // 
            resources.ApplyResources(this.formatSelectListBox, "formatSelectListBox");
            this.formatSelectListBox.Name = "formatSelectListBox";
            // 
            // addFormatHyperLink
            // 
            resources.ApplyResources(this.addFormatHyperLink, "addFormatHyperLink");
            this.addFormatHyperLink.Name = "addFormatHyperLink";
            this.addFormatHyperLink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("addFormatHyperLink.Properties.Appearance.BackColor")));
            this.addFormatHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.addFormatHyperLink.Properties.Appearance.Options.UseTextOptions = true;
            this.addFormatHyperLink.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.addFormatHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.addFormatHyperLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.addFormatHyperLink_OpenLink);
            // 
            // elbetoAccessControlAppFormatLabel
            // 
            resources.ApplyResources(this.elbetoAccessControlAppFormatLabel, "elbetoAccessControlAppFormatLabel");
            this.elbetoAccessControlAppFormatLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.elbetoAccessControlAppFormatLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.elbetoAccessControlAppFormatLabel.AutoEllipsis = true;
            this.elbetoAccessControlAppFormatLabel.Name = "elbetoAccessControlAppFormatLabel";
            // 
            // customDataGroup
            // 
            this.customDataGroup.Controls.Add(this.customControlsPanel);
            resources.ApplyResources(this.customDataGroup, "customDataGroup");
            this.customDataGroup.Name = "customDataGroup";
            // 
            // customControlsPanel
            // 
            this.customControlsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customControlsPanel.Controls.Add(this.labelControl2);
            this.customControlsPanel.Controls.Add(this.labelControl1);
            this.customControlsPanel.Controls.Add(this.customDataPluginsComboBox);
            this.customControlsPanel.Controls.Add(this.customNameTextEdit);
            resources.ApplyResources(this.customControlsPanel, "customControlsPanel");
            this.customControlsPanel.Name = "customControlsPanel";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoEllipsis = true;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoEllipsis = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // customDataPluginsComboBox
            // 
            resources.ApplyResources(this.customDataPluginsComboBox, "customDataPluginsComboBox");
            this.customDataPluginsComboBox.Name = "customDataPluginsComboBox";
            this.customDataPluginsComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("customDataPluginsComboBox.Properties.Buttons"))))
            });
            this.customDataPluginsComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // customNameTextEdit
            // 
            resources.ApplyResources(this.customNameTextEdit, "customNameTextEdit");
            this.customNameTextEdit.Name = "customNameTextEdit";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
            // 
            // selectKeyWizardPage
            // 
            this.selectKeyWizardPage.Controls.Add(this.desFireKeySetControl1);
            resources.ApplyResources(this.selectKeyWizardPage, "selectKeyWizardPage");
            this.selectKeyWizardPage.Name = "selectKeyWizardPage";
            // 
            // desFireKeySetControl1
            // 
            this.desFireKeySetControl1.DataType = ELBETO.UniversalProgrammer.Base.DataType.ElbetoAccess;
            resources.ApplyResources(this.desFireKeySetControl1, "desFireKeySetControl1");
            this.desFireKeySetControl1.ElbetoAccessCredentialType = ELBETO.UniversalProgrammer.Base.CredentialType.SioCredential;
            this.desFireKeySetControl1.InstructionType = ELBETO.UniversalProgrammer.Base.WorkInstructionType.ReadOnly;
            this.desFireKeySetControl1.KeyRef = null;
            this.desFireKeySetControl1.Name = "desFireKeySetControl1";
            this.desFireKeySetControl1.ReaderName = null;
            // 
            // formatParamDefWizardPage
            // 
            this.formatParamDefWizardPage.Controls.Add(this.formatGridControl1);
            resources.ApplyResources(this.formatParamDefWizardPage, "formatParamDefWizardPage");
            this.formatParamDefWizardPage.Name = "formatParamDefWizardPage";
            // 
            // formatGridControl1
            // 
            this.formatGridControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.formatGridControl1, "formatGridControl1");
            this.formatGridControl1.FormatStore = null;
            this.formatGridControl1.InstructionType = ELBETO.UniversalProgrammer.Base.WorkInstructionType.Maintenance;
            this.formatGridControl1.Name = "formatGridControl1";
            this.formatGridControl1.PreviousWorkInstructions = null;
            // 
            // memMapWizardPage
            // 
            this.memMapWizardPage.Controls.Add(this.desFireMemMapControl1);
            resources.ApplyResources(this.memMapWizardPage, "memMapWizardPage");
            this.memMapWizardPage.Name = "memMapWizardPage";
            // 
            // desFireMemMapControl1
            // 
            this.desFireMemMapControl1.CredentialType = ELBETO.UniversalProgrammer.Base.CredentialType.SioCredential;
            this.desFireMemMapControl1.DataType = ELBETO.UniversalProgrammer.Base.DataType.ElbetoAccess;
            resources.ApplyResources(this.desFireMemMapControl1, "desFireMemMapControl1");
            this.desFireMemMapControl1.InstructionType = ELBETO.UniversalProgrammer.Base.WorkInstructionType.ReadOnly;
            this.desFireMemMapControl1.Name = "desFireMemMapControl1";
            // 
            // formatGroup
            // 
            resources.ApplyResources(this.formatGroup, "formatGroup");
            this.formatGroup.Name = "formatGroup";
            // 
            // DESFireWorkOrderWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.Name = "DESFireWorkOrderWizard";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.DESFireWorkOrderWizard_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.technologyPictureEdit.Properties)).EndInit();
            this.formatSelectWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elbetoAccessAppGroup)).EndInit();
            this.elbetoAccessAppGroup.ResumeLayout(false);
            this.elbetoAccessAppGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elbetoAccessAppIdComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTypeGroupControl)).EndInit();
            this.dataTypeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkReadCSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elbetoAccessAppRadioButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDataRadioButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroupControl)).EndInit();
            this.optionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allowOverwriteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.instructionTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatSelectGroup)).EndInit();
            this.formatSelectGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatControlsPanel)).EndInit();
            this.formatControlsPanel.ResumeLayout(false);
            this.formatControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSelectListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addFormatHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDataGroup)).EndInit();
            this.customDataGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customControlsPanel)).EndInit();
            this.customControlsPanel.ResumeLayout(false);
            this.customControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customDataPluginsComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customNameTextEdit.Properties)).EndInit();
            this.selectKeyWizardPage.ResumeLayout(false);
            this.formatParamDefWizardPage.ResumeLayout(false);
            this.memMapWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatGroup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage formatSelectWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.LabelControl elbetoAccessControlAppFormatLabel;
        private DevExpress.XtraEditors.ListBoxControl formatSelectListBox;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup instructionTypeRadioGroup;
        private DevExpress.XtraEditors.GroupControl customDataGroup;
        private DevExpress.XtraWizard.WizardPage selectKeyWizardPage;
        private ELBETO.UniversalProgrammer.Core.FormatGridControl formatGridControl1;
        private DevExpress.XtraEditors.GroupControl formatGroup;
        private DevExpress.XtraEditors.PictureEdit technologyPictureEdit;
        private DevExpress.XtraWizard.WizardPage formatParamDefWizardPage;
        private DevExpress.XtraEditors.ComboBoxEdit customDataPluginsComboBox;
        private DevExpress.XtraEditors.CheckEdit elbetoAccessAppRadioButton;
        private DevExpress.XtraEditors.CheckEdit customDataRadioButton;
        private DevExpress.XtraEditors.HyperLinkEdit addFormatHyperLink;
        private DevExpress.XtraEditors.PanelControl formatControlsPanel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit customNameTextEdit;
        private DevExpress.XtraEditors.PanelControl customControlsPanel;
        private DevExpress.XtraWizard.WizardPage memMapWizardPage;
        private DevExpress.XtraEditors.CheckEdit allowOverwriteCheckEdit;
        private DevExpress.XtraEditors.GroupControl optionsGroupControl;
        private DevExpress.XtraEditors.GroupControl dataTypeGroupControl;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkReadCSN;
        private DESFireKeySetControl desFireKeySetControl1;
        private DESFireMemMapControl desFireMemMapControl1;
        private DevExpress.XtraEditors.GroupControl elbetoAccessAppGroup;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GroupControl formatSelectGroup;
        private DevExpress.XtraEditors.ComboBoxEdit elbetoAccessAppIdComboBox;
    }
}
