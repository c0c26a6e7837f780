// Stands in for the DevExpress WinForms suite: the table view of the grid (XtraGrid.Views.Grid), shown in the grid control's DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Shows the rows of the data source (an IList, a BindingList or a DataTable) in the visible columns.
    /// The table runs in virtual mode: every cell value is read from the row's FieldName property (or from
    /// CustomUnboundColumnData) when it is drawn, and an edited value is written back to the row.
    /// Row handles are the positions of the rows on screen; the new-item row has GridControl.NewItemRowHandle.
    /// </summary>
    public class GridView : BaseView
    {
        private IList list;
        private IBindingList bindingList;
        private PropertyDescriptorCollection properties;
        private List<int> rowMap = new List<int>();
        private readonly List<GridColumn> shownColumns = new List<GridColumn>();
        private readonly Dictionary<Tuple<int, GridColumn>, string> columnErrors = new Dictionary<Tuple<int, GridColumn>, string>();
        private readonly Dictionary<Tuple<int, int>, string> cellIconTips = new Dictionary<Tuple<int, int>, string>();
        private DataGridView grid;
        private bool updatingColumns;
        private bool pushingValue;
        private BaseEdit activeEditor;
        private int editorRow = -1;
        private GridColumn editorColumn;
        private bool editorModified;
        private bool posting;
        private bool clickOnCurrentCell;
        private RepositoryItem defaultRepositoryItem;
        private int columnPanelRowHeight = -1;
        private int indicatorWidth = -1;
        private object newItemRow;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Appearance = new GridViewAppearances(this);
            OptionsBehavior = new GridOptionsBehavior();
            OptionsClipboard = new GridOptionsClipboard();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsFilter = new GridOptionsFilter();
            OptionsFind = new ColumnViewOptionsFind();
            OptionsMenu = new GridOptionsMenu();
            OptionsPrint = new GridOptionsPrint();
            OptionsSelection = new GridOptionsSelection();
            OptionsView = new GridOptionsView();
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        #region Events

        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event EventHandler ColumnChanged;
        public event EventHandler ColumnPositionChanged;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler LeftCoordChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;

        #endregion

        #region Options

        public GridColumnCollection Columns { get; }

        public GridViewAppearances Appearance { get; }

        public GridOptionsBehavior OptionsBehavior { get; }

        public GridOptionsClipboard OptionsClipboard { get; }

        public GridOptionsCustomization OptionsCustomization { get; }

        public GridOptionsFilter OptionsFilter { get; }

        public ColumnViewOptionsFind OptionsFind { get; }

        public GridOptionsMenu OptionsMenu { get; }

        public GridOptionsPrint OptionsPrint { get; }

        public GridOptionsSelection OptionsSelection { get; }

        public GridOptionsView OptionsView { get; }

        public GridColumnSortInfoCollection SortInfo { get; }

        /// <summary>
        /// Kept but never read by GridView, so the table draws its own focus cue, unlike
        /// DevExpress, where this style picks the focus frame drawn around a cell or a row.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>
        /// Kept but never read, since GridView shows no detail views, unlike DevExpress, where it
        /// sizes the detail area under an expanded master row.
        /// </summary>
        public int DetailHeight { get; set; }

        public int ColumnPanelRowHeight
        {
            get { return columnPanelRowHeight; }
            set
            {
                columnPanelRowHeight = value;
                ApplyHeaderHeight();
            }
        }

        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set
            {
                indicatorWidth = value;
                if (grid != null)
                    grid.RowHeadersWidth = value > 0 ? Math.Max(value, 4) : 24;
            }
        }

        #endregion

        #region Attaching to the grid control

        internal override void Attach()
        {
            var control = GridControl;
            if (control == null)
                return;
            if (grid != control.Grid)
            {
                Detach();
                grid = control.Grid;
                grid.CellValueNeeded += Grid_CellValueNeeded;
                grid.CellValuePushed += Grid_CellValuePushed;
                grid.CellFormatting += Grid_CellFormatting;
                grid.CellPainting += Grid_CellPainting;
                grid.CellMouseDown += Grid_CellMouseDown;
                grid.CellClick += Grid_CellClick;
                grid.KeyPress += Grid_KeyPress;
                grid.DataError += Grid_DataError;
                grid.CurrentCellChanged += Grid_CurrentCellChanged;
                grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
                grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
                grid.Scroll += Grid_Scroll;
                grid.KeyDown += Grid_KeyDown;
                grid.MouseClick += Grid_MouseClick;
                grid.CellToolTipTextNeeded += Grid_CellToolTipTextNeeded;
                grid.CellErrorTextNeeded += Grid_CellErrorTextNeeded;
                grid.Paint += Grid_Paint;
            }
            if (IsInitializing)
                return;
            SetDataSource(control.DataSource);
        }

        internal override void Detach()
        {
            if (grid == null)
                return;
            CancelEditor();
            grid.CellValueNeeded -= Grid_CellValueNeeded;
            grid.CellValuePushed -= Grid_CellValuePushed;
            grid.CellFormatting -= Grid_CellFormatting;
            grid.CellPainting -= Grid_CellPainting;
            grid.CellMouseDown -= Grid_CellMouseDown;
            grid.CellClick -= Grid_CellClick;
            grid.KeyPress -= Grid_KeyPress;
            grid.DataError -= Grid_DataError;
            grid.CurrentCellChanged -= Grid_CurrentCellChanged;
            grid.ColumnWidthChanged -= Grid_ColumnWidthChanged;
            grid.ColumnDisplayIndexChanged -= Grid_ColumnDisplayIndexChanged;
            grid.Scroll -= Grid_Scroll;
            grid.KeyDown -= Grid_KeyDown;
            grid.MouseClick -= Grid_MouseClick;
            grid.CellToolTipTextNeeded -= Grid_CellToolTipTextNeeded;
            grid.CellErrorTextNeeded -= Grid_CellErrorTextNeeded;
            grid.Paint -= Grid_Paint;
            grid = null;
        }

        internal override void SetDataSource(object dataSource)
        {
            if (bindingList != null)
                bindingList.ListChanged -= BindingList_ListChanged;
            list = null;
            bindingList = null;
            properties = null;
            if (dataSource != null)
            {
                list = ListBindingHelper.GetList(dataSource) as IList;
                properties = ListBindingHelper.GetListItemProperties(dataSource);
            }
            bindingList = list as IBindingList;
            if (bindingList != null)
                bindingList.ListChanged += BindingList_ListChanged;
            RebuildColumns();
        }

        private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (grid == null)
                return;
            if (grid.InvokeRequired || pushingValue)
            {
                // Rows change after the value now being written is stored, and on the grid's own thread.
                if (grid.IsHandleCreated)
                    grid.BeginInvoke(new Action(RefreshData));
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && list != null && rowMap.Count == list.Count)
            {
                var handle = GetRowHandle(e.NewIndex);
                if (handle >= 0)
                {
                    grid.InvalidateRow(handle);
                    return;
                }
            }
            RefreshData();
        }

        #endregion

        #region Columns

        /// <summary>
        /// The columns the table shows, in order.
        /// </summary>
        internal virtual List<GridColumn> GetShownColumns()
        {
            return Columns.Where(c => c.Visible)
                          .Select((c, i) => new { Column = c, Order = i })
                          .OrderBy(x => x.Column.SortIndex < 0 ? int.MaxValue : x.Column.SortIndex)
                          .ThenBy(x => x.Order)
                          .Select(x => x.Column)
                          .ToList();
        }

        internal void OnColumnsChanged()
        {
            RebuildColumns();
            ColumnChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnColumnChanged(GridColumn column)
        {
            if (grid == null || updatingColumns || IsInitializing)
                return;
            var index = shownColumns.IndexOf(column);
            if ((index >= 0) != GetShownColumns().Contains(column))
            {
                RebuildColumns();
            }
            else if (index >= 0)
            {
                updatingColumns = true;
                try
                {
                    ConfigureColumn(grid.Columns[index], column);
                }
                finally
                {
                    updatingColumns = false;
                }
                (grid as GridDataGridView)?.FillColumns();
            }
            ColumnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Recreates the table's columns from the view's visible columns and sets the row count.
        /// </summary>
        internal void RebuildColumns()
        {
            if (grid == null || IsInitializing || updatingColumns)
                return;
            var focused = FocusedRowHandle;
            updatingColumns = true;
            try
            {
                CancelEditor();
                grid.EditMode = DataGridViewEditMode.EditProgrammatically;
                grid.RowCount = 0;
                grid.Columns.Clear();
                shownColumns.Clear();
                foreach (var column in GetShownColumns())
                {
                    DataGridViewColumn gridColumn = IsCheckColumn(column)
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                        : new DataGridViewTextBoxColumn();
                    ConfigureColumn(gridColumn, column);
                    grid.Columns.Add(gridColumn);
                    shownColumns.Add(column);
                }
                ApplyViewOptions();
            }
            finally
            {
                updatingColumns = false;
            }
            (grid as GridDataGridView)?.FillColumns();
            RefreshData();
            if (focused != GridControl.InvalidRowHandle)
                FocusedRowHandle = focused;
        }

        private void ConfigureColumn(DataGridViewColumn gridColumn, GridColumn column)
        {
            gridColumn.Tag = column;
            gridColumn.Name = column.Name ?? column.FieldName;
            gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.GetTextCaption() : string.Empty;
            // Headers are made not sortable, so a header click never sorts and row order comes
            // only from SortInfo, unlike DevExpress, where a header click sorts the view while
            // AllowSort is on.
            gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
            gridColumn.Width = Math.Max(column.Width, gridColumn.MinimumWidth);
            gridColumn.FillWeight = Math.Max(1, gridColumn.Width);
            gridColumn.Resizable = column.OptionsColumn.FixedWidth || !column.OptionsColumn.AllowSize || !OptionsCustomization.AllowColumnResizing
                ? DataGridViewTriState.False
                : DataGridViewTriState.True;
            gridColumn.ReadOnly = true;
            gridColumn.HeaderCell.Style.Alignment = ToAlignment(column.AppearanceHeader.TextOptions.HAlignment, Appearance.HeaderPanel.TextOptions.HAlignment);
            gridColumn.DefaultCellStyle.Alignment = ToAlignment(column.AppearanceCell.TextOptions.HAlignment, Appearance.Row.TextOptions.HAlignment);
            if (Appearance.HeaderPanel.TextOptions.WordWrap == WordWrap.Wrap || column.AppearanceHeader.TextOptions.WordWrap == WordWrap.Wrap)
                gridColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
        }

        private static DataGridViewContentAlignment ToAlignment(HorzAlignment alignment, HorzAlignment viewAlignment)
        {
            if (alignment == HorzAlignment.Default)
                alignment = viewAlignment;
            switch (alignment)
            {
                case HorzAlignment.Center:
                    return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far:
                    return DataGridViewContentAlignment.MiddleRight;
                default:
                    return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        private bool IsCheckColumn(GridColumn column)
        {
            if (column.ColumnEdit is RepositoryItemCheckEdit)
                return true;
            return column.ColumnEdit == null && GetColumnType(column) == typeof(bool);
        }

        private void ApplyViewOptions()
        {
            if (grid == null)
                return;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            if (indicatorWidth > 0)
                grid.RowHeadersWidth = Math.Max(indicatorWidth, 4);
            grid.ColumnHeadersVisible = ShowHeaderPanel;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            var font = grid.Font;
            var headerDelta = Appearance.HeaderPanel.FontSizeDelta;
            grid.ColumnHeadersDefaultCellStyle.Font = headerDelta != 0 ? new Font(font.FontFamily, font.Size + headerDelta, font.Style) : font;
            var rowDelta = Appearance.Row.FontSizeDelta;
            grid.DefaultCellStyle.Font = rowDelta != 0 ? new Font(font.FontFamily, font.Size + rowDelta, font.Style) : font;
            grid.RowTemplate.Height = Math.Max(22, grid.DefaultCellStyle.Font.Height + 9);
            ApplyHeaderHeight();
        }

        internal virtual bool ShowHeaderPanel => OptionsView.ShowColumnHeaders;

        internal virtual int GetHeaderHeight()
        {
            var font = grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font;
            return Math.Max(columnPanelRowHeight, font.Height + 10);
        }

        private void ApplyHeaderHeight()
        {
            if (grid == null)
                return;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = Math.Max(4, GetHeaderHeight());
        }

        #endregion

        #region Rows and values

        /// <summary>
        /// Number of data rows (the new-item row is not counted).
        /// </summary>
        public int RowCount
        {
            get
            {
                SyncRows();
                return rowMap.Count;
            }
        }

        private bool HasNewItemRow =>
            list != null
            && OptionsView.NewItemRowPosition != NewItemRowPosition.None
            && OptionsBehavior.AllowAddRows != DefaultBoolean.False
            && OptionsBehavior.Editable
            && (bindingList != null ? bindingList.AllowNew : !list.IsFixedSize && !list.IsReadOnly);

        public override void RefreshData()
        {
            BuildRowMap();
            if (grid == null)
                return;
            var wanted = grid.ColumnCount == 0 ? 0 : rowMap.Count + (HasNewItemRow ? 1 : 0);
            if (grid.RowCount != wanted)
            {
                try
                {
                    grid.RowCount = wanted;
                }
                catch (InvalidOperationException)
                {
                    if (grid.IsHandleCreated)
                        grid.BeginInvoke(new Action(RefreshData));
                }
            }
            grid.Invalidate();
        }

        private void SyncRows()
        {
            if (list != null && list.Count != rowMap.Count && grid != null && !grid.InvokeRequired)
                RefreshData();
        }

        private void BuildRowMap()
        {
            var count = list?.Count ?? 0;
            var map = Enumerable.Range(0, count).ToList();
            var sorts = SortInfo.Where(s => s.Column != null).ToList();
            if (sorts.Count > 0 && count > 1)
            {
                var keys = sorts.Select(s => map.Select(i => GetListValue(i, s.Column)).ToArray()).ToArray();
                map.Sort((a, b) =>
                {
                    for (int k = 0; k < sorts.Count; k++)
                    {
                        var result = Comparer.Default.Compare(keys[k][a], keys[k][b]);
                        if (result != 0)
                            return sorts[k].SortOrder == ColumnSortOrder.Descending ? -result : result;
                    }
                    return a.CompareTo(b);
                });
            }
            rowMap = map;
        }

        private int RowIndexToHandle(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < rowMap.Count)
                return rowIndex;
            // The new-item row always sits right after the last data row, both here and in
            // HandleToRowIndex, so NewItemRowPosition.Top still shows it at the bottom, unlike
            // DevExpress, which puts a Top row above the data rows.
            if (rowIndex == rowMap.Count && HasNewItemRow)
                return GridControl.NewItemRowHandle;
            return GridControl.InvalidRowHandle;
        }

        private int HandleToRowIndex(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle)
                return HasNewItemRow ? rowMap.Count : -1;
            return rowHandle >= 0 && rowHandle < rowMap.Count ? rowHandle : -1;
        }

        public bool IsDataRow(int rowHandle)
        {
            SyncRows();
            return rowHandle >= 0 && rowHandle < rowMap.Count;
        }

        public int GetRowHandle(int dataSourceRowIndex)
        {
            SyncRows();
            var handle = rowMap.IndexOf(dataSourceRowIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            SyncRows();
            if (rowHandle >= 0 && rowHandle < rowMap.Count)
                return rowMap[rowHandle];
            return GridControl.InvalidRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            SyncRows();
            if (rowHandle >= 0 && rowHandle < rowMap.Count)
                return list[rowMap[rowHandle]];
            // newItemRow is set only while AddNewRow is adding a row, so at other times the
            // new-item row gives null, unlike DevExpress, where it returns the object being
            // entered in that row.
            if (rowHandle == GridControl.NewItemRowHandle)
                return newItemRow;
            return null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            SyncRows();
            // Any negative handle gives null, the new-item row included, unlike DevExpress, where
            // the new-item row's handle returns the value being entered there.
            if (column == null || rowHandle < 0 || rowHandle >= rowMap.Count)
                return null;
            return GetListValue(rowMap[rowHandle], column);
        }

        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns[fieldName]);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            SyncRows();
            if (column == null)
                return;
            int listIndex;
            if (rowHandle == GridControl.NewItemRowHandle)
                listIndex = AddNewRow();
            else if (rowHandle >= 0 && rowHandle < rowMap.Count)
                listIndex = rowMap[rowHandle];
            else
                return;
            if (listIndex < 0)
                return;
            SetListValue(listIndex, column, value);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns[fieldName], value);

        private PropertyDescriptor FindProperty(GridColumn column)
        {
            if (properties == null || string.IsNullOrEmpty(column.FieldName))
                return null;
            var property = properties.Find(column.FieldName, false);
            if (property == null && list != null && list.Count > 0 && list[0] != null)
            {
                // A list whose indexer is untyped shows the properties of its rows once it has one.
                properties = TypeDescriptor.GetProperties(list[0]);
                property = properties.Find(column.FieldName, false);
            }
            return property;
        }

        private bool IsUnbound(GridColumn column)
        {
            return column.IsUnboundSet || column.UnboundDataType != null;
        }

        private Type GetColumnType(GridColumn column)
        {
            if (column.UnboundDataType != null)
                return column.UnboundDataType;
            if (IsUnbound(column))
                return column.UnboundType == UnboundColumnType.String ? typeof(string) : typeof(object);
            return FindProperty(column)?.PropertyType ?? typeof(object);
        }

        private object GetListValue(int listIndex, GridColumn column)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count)
                return null;
            var row = list[listIndex];
            if (IsUnbound(column))
            {
                var args = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
                CustomUnboundColumnData?.Invoke(this, args);
                return args.Value;
            }
            var property = FindProperty(column);
            if (property == null)
                return null;
            try
            {
                return property.GetValue(row);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void SetListValue(int listIndex, GridColumn column, object value)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count)
                return;
            var row = list[listIndex];
            pushingValue = true;
            try
            {
                if (IsUnbound(column))
                {
                    CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, row, value, false));
                }
                else
                {
                    var property = FindProperty(column);
                    if (property == null || property.IsReadOnly)
                        return;
                    object converted;
                    if (!TryConvert(value, property.PropertyType, out converted))
                        return;
                    property.SetValue(row, converted);
                    if (row is DataRowView rowView)
                        rowView.EndEdit();
                }
            }
            finally
            {
                pushingValue = false;
            }
            var handle = GetRowHandle(listIndex);
            if (grid != null && handle >= 0 && handle < grid.RowCount)
                grid.InvalidateRow(handle);
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            var underlying = Nullable.GetUnderlyingType(type);
            var target = underlying ?? type;
            if (value == null || value == DBNull.Value || (value is string empty && empty.Length == 0 && target != typeof(string)))
            {
                result = target.IsValueType && underlying == null ? Activator.CreateInstance(target) : null;
                return true;
            }
            if (target.IsInstanceOfType(value) || target == typeof(object))
                return true;
            try
            {
                if (value is string text)
                {
                    var converter = TypeDescriptor.GetConverter(target);
                    try
                    {
                        result = converter.ConvertFromString(null, CultureInfo.CurrentCulture, text.Trim());
                    }
                    catch (Exception)
                    {
                        result = converter.ConvertFromString(null, CultureInfo.InvariantCulture, text.Trim().Replace(',', '.'));
                    }
                    return true;
                }
                if (target.IsEnum)
                {
                    result = Enum.ToObject(target, value);
                    return true;
                }
                result = Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a row for the values typed into the new-item row; returns its list index.
        /// </summary>
        private int AddNewRow()
        {
            if (list == null)
                return -1;
            try
            {
                object item;
                if (bindingList != null && bindingList.AllowNew)
                {
                    pushingValue = true;
                    try
                    {
                        item = bindingList.AddNew();
                    }
                    finally
                    {
                        pushingValue = false;
                    }
                }
                else
                {
                    var type = ListBindingHelper.GetListItemType(list);
                    item = Activator.CreateInstance(type);
                    list.Add(item);
                }
                newItemRow = item;
                var index = list.IndexOf(item);
                (list as ICancelAddNew)?.EndNew(index);
                newItemRow = null;
                BuildRowMap();
                return index;
            }
            catch (Exception)
            {
                newItemRow = null;
                return -1;
            }
        }

        public void DeleteRow(int rowHandle)
        {
            SyncRows();
            if (rowHandle < 0 || rowHandle >= rowMap.Count)
                return;
            RemoveListRows(new[] { rowMap[rowHandle] });
        }

        public void DeleteSelectedRows()
        {
            var indexes = GetSelectedRows().Where(h => h >= 0 && h < rowMap.Count).Select(h => rowMap[h]).ToList();
            RemoveListRows(indexes);
        }

        private void RemoveListRows(IEnumerable<int> indexes)
        {
            if (list == null || list.IsFixedSize || list.IsReadOnly)
                return;
            CancelEditor();
            foreach (var index in indexes.Distinct().OrderByDescending(i => i))
            {
                if (index < list.Count)
                    list.RemoveAt(index);
            }
            if (bindingList == null)
                RefreshData();
        }

        public void RefreshRow(int rowHandle)
        {
            var index = HandleToRowIndex(rowHandle);
            if (grid != null && index >= 0 && index < grid.RowCount)
                grid.InvalidateRow(index);
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            var index = HandleToRowIndex(rowHandle);
            var columnIndex = shownColumns.IndexOf(column);
            if (grid != null && index >= 0 && index < grid.RowCount && columnIndex >= 0)
                grid.InvalidateCell(columnIndex, index);
        }

        public void InvalidateRowCell(int rowHandle, GridColumn column) => RefreshRowCell(rowHandle, column);

        /// <summary>
        /// Gives only Hidden or Visible and never Partially, unlike DevExpress, which reports a row
        /// cut off at the edge of the view as Partially.
        /// </summary>
        public RowVisibleState IsRowVisible(int rowHandle)
        {
            var index = HandleToRowIndex(rowHandle);
            if (grid == null || index < 0 || index >= grid.RowCount)
                return RowVisibleState.Hidden;
            return grid.Rows[index].Displayed ? RowVisibleState.Visible : RowVisibleState.Hidden;
        }

        #endregion

        #region Focus and selection

        public int FocusedRowHandle
        {
            get
            {
                if (grid == null || grid.CurrentCell == null)
                    return GridControl.InvalidRowHandle;
                return RowIndexToHandle(grid.CurrentCell.RowIndex);
            }
            set
            {
                SyncRows();
                var index = HandleToRowIndex(value);
                if (grid == null || index < 0 || index >= grid.RowCount)
                    return;
                var columnIndex = grid.CurrentCell?.ColumnIndex ?? -1;
                if (columnIndex < 0)
                    columnIndex = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? -1;
                if (columnIndex < 0)
                    return;
                try
                {
                    grid.CurrentCell = grid[columnIndex, index];
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                var index = grid?.CurrentCell?.ColumnIndex ?? -1;
                return index >= 0 && index < shownColumns.Count ? shownColumns[index] : null;
            }
            set
            {
                var columnIndex = shownColumns.IndexOf(value);
                var rowIndex = grid?.CurrentCell?.RowIndex ?? -1;
                if (columnIndex >= 0 && rowIndex >= 0)
                    grid.CurrentCell = grid[columnIndex, rowIndex];
            }
        }

        public int[] GetSelectedRows()
        {
            if (grid == null)
                return new int[0];
            var handles = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList();
            if (handles.Count == 0 && grid.SelectedCells.Count > 0)
                handles = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().ToList();
            return handles.OrderBy(i => i).Select(RowIndexToHandle).Where(h => h != GridControl.InvalidRowHandle).ToArray();
        }

        public int SelectedRowsCount => GetSelectedRows().Length;

        public void ClearSelection()
        {
            grid?.ClearSelection();
        }

        public void SelectRow(int rowHandle)
        {
            SyncRows();
            var index = HandleToRowIndex(rowHandle);
            if (grid != null && index >= 0 && index < grid.RowCount)
                grid.Rows[index].Selected = true;
        }

        #endregion

        #region Editing

        public bool IsEditorFocused => activeEditor != null;

        /// <summary>
        /// The editor open in a cell: made by the cell's repository item and placed over the cell,
        /// as a child of the grid control.
        /// </summary>
        public BaseEdit ActiveEditor => activeEditor;

        /// <summary>
        /// Writes the open editor's value into its cell; the editor stays open.
        /// </summary>
        public override void PostEditor()
        {
            if (activeEditor == null || posting || !editorModified)
                return;
            posting = true;
            try
            {
                var handle = RowIndexToHandle(editorRow);
                if (handle != GridControl.InvalidRowHandle)
                    SetRowCellValue(handle, editorColumn, activeEditor.EditValue);
                editorModified = false;
            }
            finally
            {
                posting = false;
            }
        }

        public override void ShowEditor()
        {
            if (activeEditor != null || grid == null || grid.CurrentCell == null)
                return;
            ShowEditorAt(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, null);
        }

        public void HideEditor()
        {
            if (activeEditor == null)
                return;
            PostEditor();
            RemoveEditor();
        }

        public void CancelEditor()
        {
            if (activeEditor != null)
                RemoveEditor();
        }

        private bool CanEdit(GridColumn column)
        {
            return column != null && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
        }

        private void ShowEditorAt(int rowIndex, int columnIndex, char? typed)
        {
            var column = ColumnAt(columnIndex);
            if (!CanEdit(column) || grid.Columns[columnIndex] is DataGridViewCheckBoxColumn)
                return;
            var handle = RowIndexToHandle(rowIndex);
            if (handle == GridControl.InvalidRowHandle)
                return;
            var bounds = grid.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            if (bounds.IsEmpty)
                return;
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            if (args.Cancel)
                return;
            var item = GetRowCellRepositoryItem(handle, column) ?? DefaultRepositoryItem;
            BaseEdit editor;
            try
            {
                editor = item.CreateEditor();
                editor.EditValue = handle >= 0 ? GetRowCellValue(handle, column) : null;
            }
            catch (Exception)
            {
                return;
            }
            editorRow = rowIndex;
            editorColumn = column;
            editorModified = false;
            activeEditor = editor;
            editor.Bounds = new Rectangle(bounds.X + grid.Left, bounds.Y + grid.Top, bounds.Width, bounds.Height);
            editor.EditValueChanged += Editor_EditValueChanged;
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += Editor_Leave;
            GridControl.Controls.Add(editor);
            editor.Focus();
            if (typed.HasValue && editor is TextEdit textEdit)
            {
                textEdit.Text = typed.Value.ToString();
                textEdit.SelectionStart = textEdit.Text.Length;
            }
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private RepositoryItem DefaultRepositoryItem
        {
            get
            {
                if (defaultRepositoryItem == null)
                    defaultRepositoryItem = new RepositoryItemTextEdit();
                return defaultRepositoryItem;
            }
        }

        private void RemoveEditor()
        {
            var editor = activeEditor;
            activeEditor = null;
            editorRow = -1;
            editorColumn = null;
            editor.EditValueChanged -= Editor_EditValueChanged;
            editor.KeyDown -= Editor_KeyDown;
            editor.Leave -= Editor_Leave;
            var hadFocus = editor.ContainsFocus;
            editor.Parent?.Controls.Remove(editor);
            editor.Dispose();
            if (hadFocus && grid != null)
                grid.Focus();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        private void Editor_EditValueChanged(object sender, EventArgs e)
        {
            editorModified = true;
        }

        private void Editor_Leave(object sender, EventArgs e)
        {
            if (sender == activeEditor)
                HideEditor();
        }

        /// <summary>
        /// Keys in the editor go to the view's KeyDown first; then Enter posts and closes, Escape
        /// cancels, and Up/Down close the editor and move to the row above or below.
        /// </summary>
        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            if (e.Handled || activeEditor == null)
                return;
            switch (e.KeyData)
            {
                case Keys.Enter:
                    HideEditor();
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    CancelEditor();
                    e.Handled = true;
                    break;
                case Keys.Up:
                case Keys.Down:
                    var rowIndex = editorRow + (e.KeyData == Keys.Up ? -1 : 1);
                    var columnIndex = grid.CurrentCell?.ColumnIndex ?? 0;
                    HideEditor();
                    if (rowIndex >= 0 && rowIndex < grid.RowCount)
                        grid.CurrentCell = grid[columnIndex, rowIndex];
                    e.Handled = true;
                    break;
            }
        }

        public void SetColumnError(GridColumn column, string errorText)
        {
            SetColumnError(column, errorText, ErrorType.Default);
        }

        /// <summary>
        /// Marks the cell of the column in the focused row; a null or empty text clears the mark.
        /// </summary>
        public void SetColumnError(GridColumn column, string errorText, ErrorType errorType)
        {
            if (column == null)
                return;
            var key = Tuple.Create(FocusedRowHandle, column);
            // errorType is not used: every error text is shown with the table's single error icon,
            // unlike DevExpress, which chooses the icon by ErrorType.
            if (string.IsNullOrEmpty(errorText))
                columnErrors.Remove(key);
            else
                columnErrors[key] = errorText;
            RefreshRowCell(key.Item1, column);
        }

        private RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            var args = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        #endregion

        #region Table events

        private GridColumn ColumnAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < shownColumns.Count ? shownColumns[columnIndex] : null;
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            var handle = RowIndexToHandle(e.RowIndex);
            var value = handle >= 0 ? GetListValue(rowMap[handle], column) : null;
            if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                value = value is bool ? value : false;
            e.Value = value;
        }

        private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            var handle = RowIndexToHandle(e.RowIndex);
            if (handle == GridControl.InvalidRowHandle)
                return;
            SetRowCellValue(handle, column, e.Value);
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0 || grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                return;
            var handle = RowIndexToHandle(e.RowIndex);
            e.Value = GetDisplayText(column, handle, e.Value);
            e.FormattingApplied = true;
        }

        /// <summary>
        /// The text a cell shows: the value as text, as changed by CustomColumnDisplayText.
        /// </summary>
        internal string GetDisplayText(GridColumn column, int rowHandle, object value)
        {
            string text;
            var item = rowHandle != GridControl.InvalidRowHandle ? GetRowCellRepositoryItem(rowHandle, column) : column.ColumnEdit;
            if (item != null)
                text = item.GetDisplayText(value);
            else if (value == null || value == DBNull.Value)
                text = string.Empty;
            else if (value is IFormattable formattable)
                text = formattable.ToString(null, CultureInfo.CurrentCulture);
            else
                text = value.ToString();
            var listIndex = rowHandle >= 0 && rowHandle < rowMap.Count ? rowMap[rowHandle] : rowHandle;
            var args = new CustomColumnDisplayTextEventArgs(column, listIndex, value, text);
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText ?? string.Empty;
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            clickOnCurrentCell = grid.CurrentCell != null && grid.CurrentCell.RowIndex == e.RowIndex && grid.CurrentCell.ColumnIndex == e.ColumnIndex;
        }

        /// <summary>
        /// A click on a check box toggles it; a click on a button-only cell presses its button; a click
        /// on the focused cell opens its editor.
        /// </summary>
        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != 0)
                return;
            var column = ColumnAt(e.ColumnIndex);
            var handle = RowIndexToHandle(e.RowIndex);
            if (!CanEdit(column) || handle == GridControl.InvalidRowHandle)
                return;
            if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                var args = new CancelEventArgs();
                ShowingEditor?.Invoke(this, args);
                if (!args.Cancel)
                    SetRowCellValue(handle, column, !(GetRowCellValue(handle, column) is bool value && value));
                return;
            }
            if (GetRowCellRepositoryItem(handle, column) is RepositoryItemButtonEdit buttons
                && buttons.TextEditStyle == TextEditStyles.HideTextEditor && buttons.Buttons.Count > 0)
            {
                var args = new CancelEventArgs();
                ShowingEditor?.Invoke(this, args);
                if (!args.Cancel)
                {
                    buttons.RaiseButtonPressed(this, new ButtonPressedEventArgs(buttons.Buttons[0]));
                    buttons.RaiseButtonClick(this, new ButtonPressedEventArgs(buttons.Buttons[0]));
                }
                return;
            }
            if (clickOnCurrentCell)
                ShowEditorAt(e.RowIndex, e.ColumnIndex, null);
        }

        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (activeEditor != null || grid.CurrentCell == null || char.IsControl(e.KeyChar))
                return;
            ShowEditorAt(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, e.KeyChar);
            e.Handled = activeEditor != null;
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (activeEditor != null && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != editorRow || ColumnAt(grid.CurrentCell.ColumnIndex) != editorColumn))
                HideEditor();
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (updatingColumns)
                return;
            var column = e.Column.Tag as GridColumn;
            if (column == null)
                return;
            updatingColumns = true;
            try
            {
                column.Width = e.Column.Width;
                if (e.Column.Width != column.Width)
                    e.Column.Width = column.Width;
            }
            finally
            {
                updatingColumns = false;
            }
            ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
        }

        private void Grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!updatingColumns)
                ColumnPositionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Grid_Scroll(object sender, ScrollEventArgs e)
        {
            HideEditor();
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                LeftCoordChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            if (!e.Handled && (e.KeyData == Keys.F2 || e.KeyData == Keys.Enter) && grid.CurrentCell != null)
            {
                ShowEditorAt(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, null);
                e.Handled = activeEditor != null;
            }
            if (!e.Handled)
                GridControl?.RaiseKeyDown(e);
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            Click?.Invoke(this, new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        private void Grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            string text;
            if (cellIconTips.TryGetValue(Tuple.Create(e.RowIndex, e.ColumnIndex), out text))
                e.ToolTipText = text;
        }

        private void Grid_CellErrorTextNeeded(object sender, DataGridViewCellErrorTextNeededEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            string text;
            if (column != null && columnErrors.TryGetValue(Tuple.Create(RowIndexToHandle(e.RowIndex), column), out text))
                e.ErrorText = text;
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            if (grid == null)
                return new GridHitInfo(null, GridControl.InvalidRowHandle, false, false);
            var hit = grid.HitTest(point.X, point.Y);
            var column = ColumnAt(hit.ColumnIndex);
            var inRow = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader;
            var handle = hit.RowIndex >= 0 ? RowIndexToHandle(hit.RowIndex) : GridControl.InvalidRowHandle;
            return new GridHitInfo(column, handle, hit.Type == DataGridViewHitTestType.ColumnHeader, inRow);
        }

        /// <summary>
        /// Fills in only the bounds of the shown column headers, in grid-control coordinates,
        /// unlike DevExpress, whose view info also holds the layout of rows and cells.
        /// </summary>
        public override BaseViewInfo GetViewInfo()
        {
            var info = new GridColumnsInfo();
            if (grid != null && grid.ColumnHeadersVisible)
            {
                for (int i = 0; i < shownColumns.Count; i++)
                {
                    var bounds = GetColumnHeaderBounds(i);
                    if (!bounds.IsEmpty)
                        info.Add(shownColumns[i], new Rectangle(bounds.X + grid.Left, bounds.Y + grid.Top, bounds.Width, bounds.Height));
                }
            }
            return new GridViewInfo(info);
        }

        internal virtual Rectangle GetColumnHeaderBounds(int columnIndex)
        {
            return grid.GetCellDisplayRectangle(columnIndex, -1, false);
        }

        #endregion

        #region Painting

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                PaintColumnHeader(e, ColumnAt(e.ColumnIndex));
                return;
            }
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                PaintRowIndicator(e);
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || CustomDrawCell == null)
                return;
            var column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            var handle = RowIndexToHandle(e.RowIndex);
            var selected = (e.State & DataGridViewElementStates.Selected) != 0;
            var appearance = new AppearanceObject();
            appearance.Font = e.CellStyle.Font;
            appearance.ForeColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            appearance.BackColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            var cell = new GridCellInfo(column, handle, e.CellBounds);
            var value = handle >= 0 ? GetListValue(rowMap[handle], column) : null;
            var args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, appearance, cell, column, handle,
                value, e.FormattedValue as string);
            // Background, border and selection are painted before the handler runs, so Handled =
            // true still keeps them, and a changed e.Appearance only colors the button signs; in
            // DevExpress, Handled skips all default painting and colors set on e.Appearance are
            // used to draw the cell.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            CustomDrawCell(this, args);
            // A cell of a button editor shows the signs of its buttons: beside its text, or in its middle when the text is hidden.
            var buttons = GetRowCellRepositoryItem(handle, column) as RepositoryItemButtonEdit;
            var hideText = buttons?.TextEditStyle == TextEditStyles.HideTextEditor;
            if (!args.Handled)
                e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentBackground | (hideText ? DataGridViewPaintParts.None : DataGridViewPaintParts.ContentForeground) | DataGridViewPaintParts.ErrorIcon);
            if (!args.Handled && buttons != null && buttons.TextEditStyle != TextEditStyles.Standard)
                TextRenderer.DrawText(e.Graphics, string.Join(" ", buttons.Buttons.Where(b => b.Visible).Select(b => b.GetDisplayText())), e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -3, 0), appearance.ForeColor,
                    (hideText ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right) | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            var key = Tuple.Create(e.RowIndex, e.ColumnIndex);
            if (cell.ViewInfo.ShowErrorIcon && cell.ViewInfo.ErrorIcon is Image icon)
            {
                var size = Math.Min(16, e.CellBounds.Height - 4);
                e.Graphics.DrawImage(icon, new Rectangle(e.CellBounds.Right - size - 3, e.CellBounds.Top + (e.CellBounds.Height - size) / 2, size, size));
            }
            if (cell.ViewInfo.ShowErrorIcon && !string.IsNullOrEmpty(cell.ViewInfo.ErrorIconText))
                cellIconTips[key] = cell.ViewInfo.ErrorIconText;
            else
                cellIconTips.Remove(key);
            e.Handled = true;
        }

        internal virtual void PaintColumnHeader(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            // Handled on these args is never read and e.Handled stays false, so the table paints
            // its own header over whatever the handler drew, unlike DevExpress, where Handled =
            // true suppresses the default header drawing.
            if (column != null)
                CustomDrawColumnHeader?.Invoke(this, new ColumnHeaderCustomDrawEventArgs(e.Graphics, column, e.CellBounds));
        }

        private void PaintRowIndicator(DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawRowIndicator == null)
                return;
            var info = new IndicatorObjectInfoArgs(e.CellBounds);
            var args = new RowIndicatorCustomDrawEventArgs(e.Graphics, RowIndexToHandle(e.RowIndex), info);
            CustomDrawRowIndicator(this, args);
            if (args.Handled)
            {
                e.Handled = true;
                return;
            }
            if (info.DisplayText == null)
                return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            TextRenderer.DrawText(e.Graphics, info.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            e.Handled = true;
        }

        private void Grid_Paint(object sender, PaintEventArgs e)
        {
            PaintOver(e.Graphics);
        }

        internal virtual void PaintOver(Graphics graphics)
        {
        }

        internal DataGridView Table => grid;

        internal List<GridColumn> ShownColumns => shownColumns;

        #endregion
    }

    /// <summary>
    /// GridView itself reads only FontSizeDelta, HAlignment and WordWrap from HeaderPanel and Row,
    /// and nothing from FocusedRow, unlike DevExpress, where the colors and fonts of these
    /// appearances style the rows and headers.
    /// </summary>
    public class GridViewAppearances
    {
        private readonly GridView view;

        internal GridViewAppearances(GridView view)
        {
            this.view = view;
            HeaderPanel = new AppearanceObject();
            Row = new AppearanceObject();
            FocusedRow = new AppearanceObject();
        }

        public AppearanceObject HeaderPanel { get; }

        public AppearanceObject Row { get; }

        public AppearanceObject FocusedRow { get; }

        /// <summary>
        /// The appearance the row indicator is drawn with: the table's header font.
        /// </summary>
        public AppearanceObject GetIndicatorAppearance()
        {
            var appearance = new AppearanceObject();
            var table = view.Table;
            appearance.Font = table != null ? table.RowHeadersDefaultCellStyle.Font ?? table.Font : Control.DefaultFont;
            return appearance;
        }
    }

    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly List<GridColumnSortInfo> items = new List<GridColumnSortInfo>();
        private readonly GridView view;

        internal GridColumnSortInfoCollection(GridView view)
        {
            this.view = view;
        }

        public int Count => items.Count;

        public void Add(GridColumnSortInfo info)
        {
            items.Add(info);
            view.RefreshData();
        }

        public void AddRange(GridColumnSortInfo[] range)
        {
            items.AddRange(range);
            view.RefreshData();
        }

        public void Clear()
        {
            items.Clear();
            view.RefreshData();
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>
    /// GridView reads Editable, ReadOnly and AllowAddRows; AllowFixedGroups changes nothing, as
    /// there are no group rows here, unlike DevExpress, where it keeps group rows pinned while the
    /// view scrolls.
    /// </summary>
    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowFixedGroups { get; set; } = DefaultBoolean.Default;

        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }
    }

    public class GridOptionsClipboard
    {
        public DevExpress.Export.PasteMode PasteMode { get; set; }
    }

    /// <summary>
    /// GridView reads only AllowColumnMoving and AllowColumnResizing; in DevExpress AllowSort,
    /// AllowFilter and AllowGroup let users sort by a header click, filter from header buttons and
    /// group by dragging headers, none of which GridView does.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;

        public bool AllowColumnResizing { get; set; } = true;

        public bool AllowFilter { get; set; } = true;

        public bool AllowGroup { get; set; } = true;

        public DefaultBoolean AllowMergedGrouping { get; set; } = DefaultBoolean.Default;

        public bool AllowQuickHideColumns { get; set; } = true;

        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    /// <summary>
    /// GridView opens no menus, so these flags change nothing, unlike DevExpress, which shows a
    /// column header menu on right click while EnableColumnMenu is on.
    /// </summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;

        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AllowMultilineHeaders { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool MultiSelect { get; set; }
    }

    /// <summary>
    /// GridView reads ShowIndicator and ShowColumnHeaders, and NewItemRowPosition only as None or
    /// not None; ShowGroupPanel, ShowDetailButtons, ShowButtonMode, ColumnHeaderAutoHeight and
    /// AllowHtmlDrawHeaders change nothing, unlike DevExpress, where ShowGroupPanel on shows a
    /// group panel above the headers.
    /// </summary>
    public class GridOptionsView
    {
        public NewItemRowPosition NewItemRowPosition { get; set; }

        public bool ShowDetailButtons { get; set; } = true;

        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowColumnHeaders { get; set; } = true;

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DefaultBoolean.Default;

        public bool AllowHtmlDrawHeaders { get; set; }
    }

    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }

    public enum RowVisibleState
    {
        Hidden,
        Visible,
        Partially
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(Graphics graphics, GridColumn column, Rectangle bounds)
        {
            Graphics = graphics;
            Column = column;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }

        public GridColumn Column { get; }

        public Rectangle Bounds { get; }

        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        internal IndicatorObjectInfoArgs(Rectangle bounds)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; }

        public bool IsRowIndicator => true;

        public string DisplayText { get; set; }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(Graphics graphics, int rowHandle, IndicatorObjectInfoArgs info)
        {
            Graphics = graphics;
            RowHandle = rowHandle;
            Info = info;
        }

        public Graphics Graphics { get; }

        public int RowHandle { get; }

        public IndicatorObjectInfoArgs Info { get; }

        public bool Handled { get; set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}
