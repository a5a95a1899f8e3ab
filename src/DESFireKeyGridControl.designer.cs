namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    partial class DESFireKeyGridControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DESFireKeyGridControl));
            this.authKeysGridControl = new DevExpress.XtraGrid.GridControl();
            this.dataSet1 = new System.Data.DataSet();
            this.dtAppKeys = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKeyType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keysRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colCryptoMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cryptoMethodRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colKeyDiversifierAlgorithm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keyDivAlgoRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colChangeKey = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.authKeysGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAppKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keysRepositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cryptoMethodRepositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyDivAlgoRepositoryItemComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // authKeysGridControl
            // 
            resources.ApplyResources(this.authKeysGridControl, "authKeysGridControl");
            this.authKeysGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("authKeysGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.authKeysGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.authKeysGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("authKeysGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.authKeysGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("authKeysGridControl.EmbeddedNavigator.TextLocation")));
            this.authKeysGridControl.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.authKeysGridControl_EmbeddedNavigator_ButtonClick);
            this.authKeysGridControl.MainView = this.gridView1;
            this.authKeysGridControl.Name = "authKeysGridControl";
            this.authKeysGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.keysRepositoryItemComboBox,
            this.cryptoMethodRepositoryItemComboBox,
            this.keyDivAlgoRepositoryItemComboBox});
            this.authKeysGridControl.UseEmbeddedNavigator = true;
            this.authKeysGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dtAppKeys});
            // 
            // dtAppKeys
            // 
            this.dtAppKeys.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn8});
            this.dtAppKeys.TableName = "App Keys";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "Key Type";
            this.dataColumn1.ColumnName = "KeyType";
            this.dataColumn1.DataType = typeof(object);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "AuthKey";
            this.dataColumn2.DataType = typeof(object);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "CryptoMethod";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "KeyDiversifierAlgorithm";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "ChangeKey";
            this.dataColumn8.DataType = typeof(object);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKeyType,
            this.colKey,
            this.colCryptoMethod,
            this.colKeyDiversifierAlgorithm,
            this.colChangeKey});
            this.gridView1.GridControl = this.authKeysGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            // 
            // colKeyType
            // 
            this.colKeyType.FieldName = "KeyType";
            this.colKeyType.Name = "colKeyType";
            this.colKeyType.OptionsColumn.AllowEdit = false;
            this.colKeyType.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colKeyType, "colKeyType");
            // 
            // colKey
            // 
            resources.ApplyResources(this.colKey, "colKey");
            this.colKey.ColumnEdit = this.keysRepositoryItemComboBox;
            this.colKey.FieldName = "AuthKey";
            this.colKey.Name = "colKey";
            // 
            // keysRepositoryItemComboBox
            // 
            resources.ApplyResources(this.keysRepositoryItemComboBox, "keysRepositoryItemComboBox");
            this.keysRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("keysRepositoryItemComboBox.Buttons"))))});
            this.keysRepositoryItemComboBox.Name = "keysRepositoryItemComboBox";
            this.keysRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colCryptoMethod
            // 
            resources.ApplyResources(this.colCryptoMethod, "colCryptoMethod");
            this.colCryptoMethod.ColumnEdit = this.cryptoMethodRepositoryItemComboBox;
            this.colCryptoMethod.FieldName = "CryptoMethod";
            this.colCryptoMethod.Name = "colCryptoMethod";
            // 
            // cryptoMethodRepositoryItemComboBox
            // 
            resources.ApplyResources(this.cryptoMethodRepositoryItemComboBox, "cryptoMethodRepositoryItemComboBox");
            this.cryptoMethodRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cryptoMethodRepositoryItemComboBox.Buttons"))))});
            this.cryptoMethodRepositoryItemComboBox.Name = "cryptoMethodRepositoryItemComboBox";
            this.cryptoMethodRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cryptoMethodRepositoryItemComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cryptoMethodRepositoryItemComboBox_EditValueChanging);
            // 
            // colKeyDiversifierAlgorithm
            // 
            this.colKeyDiversifierAlgorithm.ColumnEdit = this.keyDivAlgoRepositoryItemComboBox;
            this.colKeyDiversifierAlgorithm.FieldName = "KeyDiversifierAlgorithm";
            this.colKeyDiversifierAlgorithm.Name = "colKeyDiversifierAlgorithm";
            resources.ApplyResources(this.colKeyDiversifierAlgorithm, "colKeyDiversifierAlgorithm");
            // 
            // keyDivAlgoRepositoryItemComboBox
            // 
            resources.ApplyResources(this.keyDivAlgoRepositoryItemComboBox, "keyDivAlgoRepositoryItemComboBox");
            this.keyDivAlgoRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("keyDivAlgoRepositoryItemComboBox.Buttons"))))});
            this.keyDivAlgoRepositoryItemComboBox.Name = "keyDivAlgoRepositoryItemComboBox";
            this.keyDivAlgoRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.keyDivAlgoRepositoryItemComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.keyDivAlgoRepositoryItemComboBox_EditValueChanging);
            // 
            // colChangeKey
            // 
            resources.ApplyResources(this.colChangeKey, "colChangeKey");
            this.colChangeKey.ColumnEdit = this.keysRepositoryItemComboBox;
            this.colChangeKey.FieldName = "ChangeKey";
            this.colChangeKey.Name = "colChangeKey";
            // 
            // DESFireKeyGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.authKeysGridControl);
            this.Name = "DESFireKeyGridControl";
            this.Load += new System.EventHandler(this.DESFireKeyGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.authKeysGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAppKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keysRepositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cryptoMethodRepositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyDivAlgoRepositoryItemComboBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl authKeysGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colKeyType;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox keysRepositoryItemComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colCryptoMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cryptoMethodRepositoryItemComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colKeyDiversifierAlgorithm;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox keyDivAlgoRepositoryItemComboBox;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable dtAppKeys;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn colChangeKey;

    }
}
