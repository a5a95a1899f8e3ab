/*
 * Drives the DESFire work-order wizard and its key-set controls as real on-screen forms. Private
 * controls are reached by reflection, and wizard buttons are pressed by their captions. Each test
 * instance writes a host file to a temporary path, and ShowWizard and ShowKeySetControl load it
 * through the host example's loader. Every form is recorded by Shown so that Dispose can release
 * it. Dialogs opened during an action are caught by WithDialogs, whose timer closes or hands off
 * each new window and records its caption, so a test can assert which message appeared without
 * blocking on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin;
using Xunit;

namespace PluginTests
{
    /// <summary>
    /// The work-instruction wizard and its key controls, shown on screen and driven as a user would.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// This is the OID expected for the key listed as "Default Transport Key" in the PICC
        /// master grid. It is compared exactly as written.
        /// </summary>
        private const string TransportKeyOid = "2B0601040181E43801010201100901";
        /// <summary>
        /// GetTempFileName creates an empty file. xUnit makes a new instance for every test, so
        /// each test gets its own host file, which Dispose deletes.
        /// </summary>
        private readonly string _hostFile = Path.GetTempFileName();
        private readonly ITechnologyPlugin _plugin = new DESFireTechnologyPlugin();
        /// <summary>
        /// Forms go here as they are shown, so they are still disposed when an assertion fails
        /// partway through a test.
        /// </summary>
        private readonly List<Form> _forms = new List<Form>();

        public WizardTests()
        {
            // The tests below trace their results back to these entries. The second custom-data
            // plug-in gives PluginID 9, the "AES key" customer key gives OID 2B05, and the
            // "Application_0|Site A" entry gives 2B03 as the Site A PICC master key.
            File.WriteAllLines(_hostFile, new[]
            {
                "Encoder=Test encoder", "Format=H10301", "Param=FacilityCode|Fixed|12|false",
                "KeySet=DESFIRE_SO_APPLICATION_KEY_0|Standard|2B01", "KeySet=DESFIRE_SO_APPLICATION_KEY_0|Site A|2B02",
                "KeySet=Application_0|Site A|2B03", "KeySet=DESfire|Site A|2B04",
                "CustomerKey=16|AES key|2B05", "CustomerKey=24|3K key|2B06",
                "CustomDataPlugin=7|Badge photo", "CustomDataPlugin=9|Employee record"
            });
        }

        public void Dispose()
        {
            foreach (var form in _forms)
                form.Dispose();
            File.Delete(_hostFile);
        }

        /// <summary>
        /// The field must be a private instance field with this exact name. A wrong name makes
        /// GetField return null, and the call then throws; a wrong T throws on the cast.
        /// </summary>
        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the action and closes each form that it opens (a message box, a dialog), after
        /// handing it to onShown; returns the captions of those forms.
        /// </summary>
        private static List<string> WithDialogs(Action action, Action<Form> onShown = null)
        {
            var captions = new List<string>();
            // Forms that are already open before the action are ignored, so only windows the
            // action opens are captured.
            var known = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks through the message loop, including the loop a modal
            // dialog runs while it is open. This is how a blocking message box or ShowDialog call
            // started by the action still gets closed. Polling every 100 ms is enough for that.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot before closing changes OpenForms. The Visible filter
                    // skips forms that are created but not yet shown. Adding each form to known
                    // stops a later tick from handling it twice.
                    foreach (var form in Application.OpenForms.Cast<Form>().Except(known).Where(f => f.Visible).ToList())
                    {
                        known.Add(form);
                        captions.Add(form.Text);
                        // When onShown is given, it must end the dialog itself, for example by
                        // pressing Cancel; otherwise the form is just closed.
                        if (onShown != null)
                            onShown(form);
                        else
                            form.Close();
                    }
                };
                timer.Start();
                action();
            }
            // The timer is disposed before this return, so no tick outlives the action. Captions
            // are listed in the order the forms appeared.
            return captions;
        }

        private static void Click(WizardControl wizard, string button)
        {
            // Single throws when no button, or more than one, has this caption. DoEvents lets the
            // page change and its handlers run before the test inspects state.
            wizard.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            Application.DoEvents();
        }

        private DESFireWorkOrderWizard ShowWizard(IWorkOrderInstruction instruction, params IWorkOrderInstruction[] previous)
        {
            // The previous instructions reach the wizard, which is how a duplicate custom-data
            // name is caught. The host data is reloaded from the file on every call.
            return Shown(new DESFireWorkOrderWizard(_plugin, previous.ToList(), instruction, HostExample.Program.LoadHostFile(_hostFile)));
        }

        private T Shown<T>(T form) where T : Form
        {
            // The form is recorded before Show, so it is disposed even if showing it throws.
            // DoEvents lets its load handlers run.
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Opens the cell's combo box and picks the item that the predicate finds.
        /// </summary>
        private static void Choose(GridView view, int rowHandle, GridColumn column, Func<object, bool> item)
        {
            // The cell must be focused and its editor opened before ActiveEditor exists. The cast
            // requires a combo-box editor in that column, and First throws when the predicate
            // matches no item.
            view.FocusedRowHandle = rowHandle;
            view.FocusedColumn = column;
            view.ShowEditor();
            var editor = (ComboBoxEdit)view.ActiveEditor;
            editor.SelectedItem = editor.Properties.Items.Cast<object>().First(item);
        }

        [Fact]
        public void CustomDataMaintenanceThroughEveryPageCarriesTheChosenMapAndKeys()
        {
            var wizard = ShowWizard(_plugin.CreateWorkOrderInstruction());
            var control = Get<WizardControl>(wizard, "wizardControl1");
            Click(control, "Next >");
            // Index 1 gives a Maintenance instruction. Custom-data plug-in index 1 is the host
            // file's second entry, so PluginID 9 is expected at the end.
            Get<RadioGroup>(wizard, "instructionTypeRadioGroup").SelectedIndex = 1;
            Get<TextEdit>(wizard, "customNameTextEdit").Text = "Photo";
            Get<ComboBoxEdit>(wizard, "customDataPluginsComboBox").SelectedIndex = 1;
            Click(control, "Next >");
            Assert.Same(Get<WizardPage>(wizard, "memMapWizardPage"), control.SelectedPage);

            var memMap = Get<DESFireMemMapControl>(wizard, "desFireMemMapControl1");
            // File type index 3 is RecordFile, and only then is the max-records spin edit expected
            // to be enabled.
            Get<ComboBoxEdit>(memMap, "fileTypeComboBox").SelectedIndex = 3;
            Assert.True(Get<SpinEdit>(memMap, "maxRecordsSpinEdit").Enabled);
            Get<SpinEdit>(memMap, "maxRecordsSpinEdit").Text = "20";
            // The text is read as hex, so "ABCDEF" becomes application ID 0xABCDEF.
            Get<TextEdit>(memMap, "appIdTextEdit").Text = "ABCDEF";
            Click(control, "Next >");
            Assert.Same(Get<WizardPage>(wizard, "selectKeyWizardPage"), control.SelectedPage);

            var keys = Get<DESFireKeySetControl>(wizard, "desFireKeySetControl1");
            var grid = Get<DESFireKeyGridControl>(keys, "desFireCustomKeyGridControl");
            var view = Get<GridView>(grid, "gridView1");
            // Rows are one ahead of key numbers, as the append test shows with row 14 holding
            // Key13. So row 2 here is key 1, which is made the file read key and must resolve to
            // 2B05.
            Choose(view, 2, Get<GridColumn>(grid, "colKey"), k => k.ToString() == "AES key");
            Get<SpinEdit>(keys, "fileReadKeyIdSpinEdit").Text = "1";
            Click(control, "Next >");
            Click(control, "Finish");

            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            var instruction = wizard.WorkInstruction;
            Assert.Equal(WorkInstructionType.Maintenance, instruction.InstructionType);
            Assert.Equal(DataType.Custom, instruction.DataType);
            Assert.Equal("Photo", instruction.CustomInfo.FieldName);
            Assert.Equal(9u, instruction.CustomInfo.PluginID);
            var map = (DESFireMemMap)instruction.MemoryMapConfig;
            Assert.Equal(DESFireFileType.RecordFile, map.FileType);
            Assert.Equal(20u, map.MaxRecords);
            Assert.Equal(0xABCDEFu, map.ApplicationID);
            var keySet = (DESFireKeySet)instruction.KeySet;
            Assert.Equal(1, keySet.FileReadKey);
            Assert.Equal("2B05", keySet.GetFileKeyOID(1));
            Assert.Equal(ElbetoAccessAppKeyType.Default, keySet.ElbetoAccessKeyType);
        }

        [Fact]
        public void ReadOnlyCsnGoesStraightToCompletion()
        {
            var wizard = ShowWizard(_plugin.CreateWorkOrderInstruction());
            var control = Get<WizardControl>(wizard, "wizardControl1");
            // Reading the CSN alone must leave custom data unselected and skip every page between
            // here and completion.
            Click(control, "Next >");
            Get<CheckEdit>(wizard, "chkReadCSN").Checked = true;
            Assert.False(Get<CheckEdit>(wizard, "customDataRadioButton").Checked);
            Click(control, "Next >");
            Assert.Same(Get<CompletionWizardPage>(wizard, "completionWizardPage1"), control.SelectedPage);
            Click(control, "Finish");
            Assert.True(wizard.WorkInstruction.ReadCSNOnly);
            Assert.Equal(WorkInstructionType.ReadOnly, wizard.WorkInstruction.InstructionType);
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        public void AntiPassbackAndSetupGoFromFormatSelectionToKeys(int instructionType)
        {
            var wizard = ShowWizard(_plugin.CreateWorkOrderInstruction());
            var control = Get<WizardControl>(wizard, "wizardControl1");
            Click(control, "Next >");
            // Both indexes leave out the memory-map page that index 1 reaches and land on key
            // selection.
            Get<RadioGroup>(wizard, "instructionTypeRadioGroup").SelectedIndex = instructionType;
            Click(control, "Next >");
            Assert.Same(Get<WizardPage>(wizard, "selectKeyWizardPage"), control.SelectedPage);
        }

        [Fact]
        public void InstructionWithoutCustomDataInfoIsSetUpInFull()
        {
            var instruction = _plugin.CreateWorkOrderInstruction();
            // A null CustomInfo must not cut setup short. The plug-in combo still lists both host
            // entries, and the key-set control is still placed on the key page.
            instruction.CustomInfo = null;
            var wizard = ShowWizard(instruction);
            Assert.Equal(2, Get<ComboBoxEdit>(wizard, "customDataPluginsComboBox").Properties.Items.Count);
            Assert.Contains(Get<DESFireKeySetControl>(wizard, "desFireKeySetControl1"), Get<WizardPage>(wizard, "selectKeyWizardPage").Controls.Cast<Control>());
        }

        [Fact]
        public void CustomDataNameOfAPreviousInstructionStopsTheMove()
        {
            var previous = _plugin.CreateWorkOrderInstruction();
            // This earlier instruction already uses the name "Photo". Reusing it must raise one
            // "Name already used" box and keep the wizard on the format page.
            previous.CustomInfo = new CustomDataInfo("Photo", 7, DBNull.Value);
            var wizard = ShowWizard(_plugin.CreateWorkOrderInstruction(), previous);
            var control = Get<WizardControl>(wizard, "wizardControl1");
            Click(control, "Next >");
            Get<TextEdit>(wizard, "customNameTextEdit").Text = "Photo";
            Assert.Equal(new[] { "Name already used" }, WithDialogs(() => Click(control, "Next >")));
            Assert.Same(Get<WizardPage>(wizard, "formatSelectWizardPage"), control.SelectedPage);
        }

        [Fact]
        public void CancelGivesNoInstruction()
        {
            IWorkOrderInstruction result = _plugin.CreateWorkOrderInstruction();
            // The wizard is shown modally here, so the Cancel click has to come from the
            // WithDialogs callback. result is replaced by the returned value, which must be null.
            WithDialogs(() => result = _plugin.EditWorkOrderInstruction(new List<IWorkOrderInstruction>(), result, HostExample.Program.LoadHostFile(_hostFile)),
                form => Click(Get<WizardControl>(form, "wizardControl1"), "Cancel"));
            Assert.Null(result);
        }

        private DESFireKeySetControl ShowKeySetControl(DataType dataType, WorkInstructionType instructionType)
        {
            var control = new DESFireKeySetControl { Dock = DockStyle.Fill };
            // KeyRef comes from the same host file, so the key grids can list its customer keys
            // and key sets. The form size gives the grids room to lay out.
            control.KeyRef = HostExample.Program.LoadHostFile(_hostFile).KeyRef;
            control.DataType = dataType;
            control.InstructionType = instructionType;
            control.KeySet = new DESFireKeySet();
            var form = new Form { ClientSize = new System.Drawing.Size(760, 500) };
            form.Controls.Add(control);
            Shown(form);
            return control;
        }

        [Fact]
        public void AppendAddsTheNextKeyWithTheMasterMethodUpToFourteenKeys()
        {
            var grid = Get<DESFireKeyGridControl>(ShowKeySetControl(DataType.Custom, WorkInstructionType.Maintenance), "desFireCustomKeyGridControl");
            var view = Get<GridView>(grid, "gridView1");
            var gridControl = Get<GridControl>(grid, "authKeysGridControl");
            Choose(view, 1, Get<GridColumn>(grid, "colCryptoMethod"), m => (string)m == "AES");
            // The custom grid starts with 3 application keys (4 rows). Eleven appends bring it to
            // 14 keys and 15 rows, the count the test name gives as the limit.
            for (var i = 0; i < 11; i++)
                gridControl.EmbeddedNavigator.Buttons.DoClick(gridControl.EmbeddedNavigator.Buttons.Append);

            Assert.Equal(14, grid.NumApplicationKeys);
            Assert.Equal(15, view.RowCount);
            // The last row is Key13, with the AES method copied from row 1 and the transport key
            // as its default.
            Assert.Equal(DESFireKeyType.Key13, view.GetRowCellValue(14, Get<GridColumn>(grid, "colKeyType")));
            Assert.Equal("AES", view.GetRowCellValue(14, Get<GridColumn>(grid, "colCryptoMethod")));
            Assert.Equal("Default Transport Key", view.GetRowCellValue(14, Get<GridColumn>(grid, "colKey")).ToString());
        }

        [Fact]
        public void RemoveTakesTheLastKeyAndRefusesTheMasterRows()
        {
            var keys = ShowKeySetControl(DataType.ElbetoAccess, WorkInstructionType.Maintenance);
            var custom = Get<GridControl>(Get<DESFireKeyGridControl>(keys, "desFireCustomKeyGridControl"), "authKeysGridControl");
            var picc = Get<GridControl>(Get<DESFireKeyGridControl>(keys, "desFirePiccMasterKeyGridControl"), "authKeysGridControl");
            // Elbeto access starts with 4 application keys. Three removals leave 1 key and 2 rows.
            for (var i = 0; i < 3; i++)
                custom.EmbeddedNavigator.Buttons.DoClick(custom.EmbeddedNavigator.Buttons.Remove);
            Assert.Equal(1, Get<DESFireKeyGridControl>(keys, "desFireCustomKeyGridControl").NumApplicationKeys);

            // Removing past the last application key, or any row of the PICC master grid, must
            // show "Invalid Action" and leave the row counts unchanged.
            var captions = WithDialogs(() =>
            {
                custom.EmbeddedNavigator.Buttons.DoClick(custom.EmbeddedNavigator.Buttons.Remove);
                picc.EmbeddedNavigator.Buttons.DoClick(picc.EmbeddedNavigator.Buttons.Remove);
            });
            Assert.Equal(new[] { "Invalid Action", "Invalid Action" }, captions);
            Assert.Equal(2, custom.MainView.RowCount);
            Assert.Equal(1, picc.MainView.RowCount);
        }

        [Fact]
        public void NewMasterMethodIsCopiedToTheApplicationKeysAndResetsAKeyThatDoesNotFit()
        {
            var grid = Get<DESFireKeyGridControl>(ShowKeySetControl(DataType.Custom, WorkInstructionType.Maintenance), "desFireCustomKeyGridControl");
            var view = Get<GridView>(grid, "gridView1");
            var method = Get<GridColumn>(grid, "colCryptoMethod");
            // Setting NIST diversification and then 3-key Triple DES on row 1 resets its key to
            // None, copies the method to rows 2–4 and leaves row 0 alone. Row 4 keeps "No
            // diversification".
            Choose(view, 1, Get<GridColumn>(grid, "colKeyDiversifierAlgorithm"), d => (string)d == "NIST");
            Choose(view, 1, method, m => (string)m == "3-Key Triple DES");

            Assert.Equal("None", view.GetRowCellValue(1, Get<GridColumn>(grid, "colKey")).ToString());
            Assert.Equal(new[] { "3-Key Triple DES", "3-Key Triple DES", "3-Key Triple DES" }, Enumerable.Range(2, 3).Select(row => view.GetRowCellValue(row, method)));
            Assert.Equal("No diversification", view.GetRowCellValue(4, Get<GridColumn>(grid, "colKeyDiversifierAlgorithm")));
            Assert.Equal("DES / 2-Key Triple DES", view.GetRowCellValue(0, method));

            var gridControl = Get<GridControl>(grid, "authKeysGridControl");
            // A row appended after the change also starts with no key.
            gridControl.EmbeddedNavigator.Buttons.DoClick(gridControl.EmbeddedNavigator.Buttons.Append);
            Assert.Equal("None", view.GetRowCellValue(view.RowCount - 1, Get<GridColumn>(grid, "colKey")).ToString());
        }

        [Fact]
        public void ValidateKeysFailsForAFileKeyNumberWithoutAKey()
        {
            var keys = ShowKeySetControl(DataType.Custom, WorkInstructionType.Maintenance);
            // Key number 2 has no key in a fresh key set, so validation must show "Improper
            // Configuration" and return false. Key 0 passes.
            Get<SpinEdit>(keys, "fileWriteKeyIdSpinEdit").Text = "2";
            var valid = true;
            Assert.Equal(new[] { "Improper Configuration" }, WithDialogs(() => valid = keys.ValidateKeys()));
            Assert.False(valid);
            Get<SpinEdit>(keys, "fileWriteKeyIdSpinEdit").Value = 0;
            Assert.True(keys.ValidateKeys());
        }

        [Fact]
        public void PiccMasterKeyComesFromTheGridWhenOverriddenElseFromTheKeySet()
        {
            var keys = ShowKeySetControl(DataType.ElbetoAccess, WorkInstructionType.Maintenance);
            // Choosing the Site A key set makes its Application_0 entry, OID 2B03, the PICC master
            // key, with AES CMAC diversification.
            Get<ComboBoxEdit>(keys, "ddlKeySet").SelectedItem = "Site A";
            var fromKeySet = ((DESFireKeySet)keys.KeySet).ElbetoAccessPiccMasterKey;
            Assert.Equal("2B03", fromKeySet.Key.OID);
            Assert.Equal(ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer.DESFireKeyDiversificationAlgorithm.DESFire_AES_CMAC, fromKeySet.KeyDiversifierAlgorithm);

            // Once overridden, the PICC master key is read from the grid instead. Choosing a key
            // there also turns on rolling of that master key.
            Get<CheckEdit>(keys, "overridePiccMasterCheckEdit").Checked = true;
            var grid = Get<DESFireKeyGridControl>(keys, "desFirePiccMasterKeyGridControl");
            Choose(Get<GridView>(grid, "gridView1"), 0, Get<GridColumn>(grid, "colKey"), k => k.ToString() == "Default Transport Key");
            var keySet = (DESFireKeySet)keys.KeySet;
            Assert.Equal(TransportKeyOid, keySet.ElbetoAccessPiccMasterKey.Key.OID);
            Assert.True(keySet.RollElbetoPiccMasterKey);
        }
    }
}
