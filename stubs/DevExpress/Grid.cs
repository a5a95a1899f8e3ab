// Stand-in for the DevExpress grid (DevExpress.XtraGrid and its Columns and Views namespaces, and the
// embedded navigator of DevExpress.XtraEditors), built on a System.Windows.Forms DataGridView: it
// shows its DataSource and DataMember, edits cells through the columns' combo box repository items
// and appends or removes rows from its navigator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { Append, Remove, CancelEdit, Edit, EndEdit, First, Last, Next, NextPage, Prev, PrevPage }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public class NavigatorButton
    {
        internal NavigatorButton(NavigatorButtonType buttonType)
        {
            ButtonType = buttonType;
        }

        public NavigatorButtonType ButtonType { get; private set; }
        public bool Visible { get; set; } = true;
        public string Hint { get; set; }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button)
        {
            Button = button;
        }

        public NavigatorButton Button { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    public class NavigatorButtons
    {
        private readonly XtraGrid.GridControl _grid;

        internal NavigatorButtons(XtraGrid.GridControl grid)
        {
            _grid = grid;
        }

        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First);
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last);
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next);
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage);
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev);
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage);

        /// <summary>
        /// Clicks the button: ButtonClick is raised, and unless a handler sets Handled the grid
        /// appends a row or removes the focused one.
        /// </summary>
        public void DoClick(NavigatorButton button)
        {
            _grid.ClickNavigatorButton(button);
        }
    }

    public class GridControlNavigator
    {
        internal GridControlNavigator(XtraGrid.GridControl grid)
        {
            Buttons = new NavigatorButtons(grid);
        }

        public NavigatorButtons Buttons { get; private set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }

        public event NavigatorButtonClickEventHandler ButtonClick;

        internal bool RaiseButtonClick(object sender, NavigatorButton button)
        {
            var e = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(sender, e);
            return e.Handled;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn : Component
    {
        /// <summary>
        /// Columns are read-only and do not sort on a header click, whereas in DevExpress a column
        /// sorts on a header click by default and edits through a text editor when no ColumnEdit is
        /// set.
        /// </summary>
        internal readonly DataGridViewTextBoxColumn Column = new DataGridViewTextBoxColumn { ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable };

        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public RepositoryItem ColumnEdit { get; set; }

        public string FieldName
        {
            get { return Column.DataPropertyName; }
            set { Column.DataPropertyName = value; Column.Name = value; }
        }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        /// <summary>
        /// Stored only: columns are shown in the order they were added to the view, whereas in
        /// DevExpress VisibleIndex sets the position and -1 hides the column.
        /// </summary>
        public int VisibleIndex { get; set; }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// A row and column of the grid.
    /// </summary>
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>
    /// The rows of the grid's data, by row handle (the row's place in the list), and the focused cell.
    /// </summary>
    public class GridView : BaseView
    {
        private GridControl _grid;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private ComboBoxEdit _editor;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CancelEventHandler ShowingEditor;

        public GridControl GridControl
        {
            get { return _grid; }
            set { _grid = value; }
        }

        public int RowCount
        {
            get { return Rows.Count; }
        }

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set { _focusedRowHandle = value; SyncCurrentCell(); }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set { _focusedColumn = value; SyncCurrentCell(); }
        }

        /// <summary>
        /// The editor open on the focused cell, or null.
        /// </summary>
        public Control ActiveEditor
        {
            get { return _editor; }
        }

        private IList Rows
        {
            get { return _grid == null || _grid.DataSource == null ? new object[0] : (IList)_grid.CurrencyManager.List; }
        }

        private DataRowView Row(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Rows.Count ? (DataRowView)Rows[rowHandle] : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = Row(rowHandle);
            // A DBNull cell and a row handle outside the list both give null here, whereas
            // DevExpress returns DBNull.Value for a DBNull cell.
            return row == null || row.Row[fieldName] is DBNull ? null : row.Row[fieldName];
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = Row(rowHandle);
            if (row != null)
                row.Row[column.FieldName] = value;
        }

        public int LocateByValue(string fieldName, object value)
        {
            for (var i = 0; i < Rows.Count; i++)
                if (Equals(GetRowCellValue(i, fieldName), value))
                    return i;
            return GridControl.InvalidRowHandle;
        }

        public void MoveLastVisible()
        {
            FocusedRowHandle = Rows.Count - 1;
        }

        public void DeleteRow(int rowHandle)
        {
            var row = Row(rowHandle);
            if (row != null)
                row.Delete();
            if (_focusedRowHandle >= Rows.Count)
                FocusedRowHandle = Rows.Count - 1;
        }

        public void RefreshData()
        {
            if (_grid != null && _grid.DataSource != null)
                _grid.CurrencyManager.Refresh();
            _grid?.Grid.Invalidate();
        }

        /// <summary>
        /// Opens the focused column's combo box on the focused cell. ShowingEditor is raised first,
        /// and its handler may cancel or refill the items.
        /// </summary>
        public void ShowEditor()
        {
            HideEditor();
            var repository = _focusedColumn == null ? null : _focusedColumn.ColumnEdit as RepositoryItemComboBox;
            // Only columns whose ColumnEdit is a RepositoryItemComboBox get an editor here, and
            // other cells stay read-only, unlike DevExpress, which opens a text editor for them.
            if (repository == null || !_focusedColumn.OptionsColumn.AllowEdit || _focusedColumn.OptionsColumn.ReadOnly || Row(_focusedRowHandle) == null)
                return;
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            if (e.Cancel)
                return;
            var rowHandle = _focusedRowHandle;
            var column = _focusedColumn;
            var editor = new ComboBoxEdit();
            foreach (var item in repository.Items)
                editor.Items.Add(item);
            editor.SelectedItem = GetRowCellValue(rowHandle, column);
            editor.SelectedIndexChanged += (s, a) =>
            {
                var oldValue = GetRowCellValue(rowHandle, column);
                if (editor.SelectedItem != oldValue && repository.RaiseEditValueChanging(repository, oldValue, editor.SelectedItem))
                    SetRowCellValue(rowHandle, column, editor.SelectedItem);
                HideEditor();
            };
            _editor = editor;
            var index = _grid.Grid.Columns.IndexOf(column.Column);
            if (_grid.Grid.Rows.Count > rowHandle && index >= 0)
                editor.Bounds = _grid.Grid.GetCellDisplayRectangle(index, rowHandle, false);
            _grid.Grid.Controls.Add(editor);
            editor.LostFocus += (s, a) => { if (_editor == editor) HideEditor(); };
            if (editor.Visible && editor.IsHandleCreated)
            {
                editor.Focus();
                editor.DroppedDown = true;
            }
        }

        public void HideEditor()
        {
            var editor = _editor;
            _editor = null;
            if (editor != null)
            {
                editor.Parent?.Controls.Remove(editor);
                _grid.Grid.Invalidate();
            }
        }

        internal void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0 || CustomDrawCell == null)
                return;
            var appearance = new AppearanceObject { ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
            CustomDrawCell(this, new RowCellCustomDrawEventArgs(e.RowIndex, column, appearance));
            // Only the fore colour is copied back, so a BackColor set by a CustomDrawCell handler
            // is ignored here, though DevExpress paints with it.
            e.CellStyle.ForeColor = appearance.ForeColor;
        }

        internal void OnCellClicked(int rowIndex, int columnIndex)
        {
            _focusedRowHandle = rowIndex;
            _focusedColumn = ColumnAt(columnIndex);
            ShowEditor();
        }

        /// <summary>
        /// The column shown at this index of the grid's columns.
        /// </summary>
        private GridColumn ColumnAt(int index)
        {
            return Columns.FirstOrDefault(c => c.Column == _grid.Grid.Columns[index]);
        }

        private void SyncCurrentCell()
        {
            try
            {
                var grid = _grid?.Grid;
                if (grid == null || _focusedRowHandle < 0 || _focusedRowHandle >= grid.Rows.Count)
                    return;
                var column = _focusedColumn != null && _focusedColumn.Visible ? _focusedColumn.Column : grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (column != null)
                    grid.CurrentCell = grid.Rows[_focusedRowHandle].Cells[column.Index];
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            ReadOnly = true,
            RowHeadersWidth = 24,
            SelectionMode = DataGridViewSelectionMode.CellSelect,
            MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        private readonly FlowLayoutPanel _navigatorPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
        private readonly ToolTip _toolTip = new ToolTip();
        private object _dataSource;
        private string _dataMember = string.Empty;
        private GridView _mainView;

        public GridControl()
        {
            EmbeddedNavigator = new GridControlNavigator(this);
            Grid.BindingContext = new BindingContext();
            Grid.CellFormatting += (s, e) => _mainView?.OnCellFormatting(e);
            Grid.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) _mainView?.OnCellClicked(e.RowIndex, e.ColumnIndex); };
            Controls.Add(Grid);
            Controls.Add(_navigatorPanel);
            // Only Append and Remove get a button, and no Visible flag is applied; the other
            // NavigatorButtons have no control here, unlike the full DevExpress navigator.
            AddNavigatorButton(EmbeddedNavigator.Buttons.Append, "+");
            AddNavigatorButton(EmbeddedNavigator.Buttons.Remove, "-");
        }

        public GridControlNavigator EmbeddedNavigator { get; private set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public bool UseEmbeddedNavigator
        {
            get { return _navigatorPanel.Visible; }
            set { _navigatorPanel.Visible = value; }
        }

        public GridView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                _mainView.GridControl = this;
                // Columns are copied to the DataGridView only here and in EndInit, so a column
                // added to the view later is not shown until EndInit runs again, whereas
                // DevExpress shows it at once.
                EndInit();
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Bind(); }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; Bind(); }
        }

        internal CurrencyManager CurrencyManager
        {
            get { return (CurrencyManager)Grid.BindingContext[_dataSource, _dataMember]; }
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Shows the main view's columns.
        /// </summary>
        public void EndInit()
        {
            Grid.Columns.Clear();
            foreach (var column in _mainView.Columns)
                Grid.Columns.Add(column.Column);
        }

        internal void ClickNavigatorButton(NavigatorButton button)
        {
            _mainView?.HideEditor();
            if (EmbeddedNavigator.RaiseButtonClick(this, button) || _dataSource == null)
                return;
            if (button.ButtonType == NavigatorButtonType.Append)
            {
                var row = (DataRowView)((IBindingList)CurrencyManager.List).AddNew();
                row.EndEdit();
            }
            else if (button.ButtonType == NavigatorButtonType.Remove && _mainView != null)
            {
                _mainView.DeleteRow(_mainView.FocusedRowHandle);
            }
        }

        private void Bind()
        {
            // Setting DataSource to null leaves the last data on show, whereas DevExpress clears
            // the grid.
            if (_dataSource == null)
                return;
            Grid.DataSource = _dataSource;
            Grid.DataMember = _dataMember;
        }

        private void AddNavigatorButton(NavigatorButton button, string text)
        {
            var control = new Button { Text = text, Width = 28, Height = 24 };
            control.Click += (s, e) => ClickNavigatorButton(button);
            _navigatorPanel.Controls.Add(control);
            HandleCreated += (s, e) => _toolTip.SetToolTip(control, button.Hint);
        }
    }
}
