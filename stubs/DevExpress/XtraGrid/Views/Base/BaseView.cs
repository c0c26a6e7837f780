// Stands in for the DevExpress WinForms suite: the base of grid views and their events (XtraGrid.Views.Base).
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view shows the grid control's data source; the grid control calls Attach once the view is its main view.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                if (gridControl != null)
                    Detach();
                gridControl = value;
                if (value == null)
                    return;
                if (value.MainView == null)
                    value.MainView = this;
                else if (value.MainView == this)
                    Attach();
            }
        }

        protected bool IsInitializing { get; private set; }

        public virtual void BeginInit()
        {
            IsInitializing = true;
        }

        public virtual void EndInit()
        {
            IsInitializing = false;
            if (gridControl != null && gridControl.MainView == this)
                Attach();
        }

        internal abstract void Attach();

        internal abstract void Detach();

        internal abstract void SetDataSource(object dataSource);

        /// <summary>
        /// Returns nothing in this stub, unlike DevExpress, where PostEditor returns a bool that
        /// tells whether the editor's value was saved.
        /// </summary>
        public abstract void PostEditor();

        public abstract void ShowEditor();

        public abstract void RefreshData();

        /// <summary>
        /// Gives an empty BaseViewInfo that carries no layout here, unlike DevExpress, whose view
        /// info holds the computed bounds of the view's elements.
        /// </summary>
        public virtual BaseViewInfo GetViewInfo()
        {
            return new BaseViewInfo();
        }
    }

    public class BaseViewInfo
    {
    }

    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; }
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    /// <summary>
    /// Asks for (IsGetData) or hands over (IsSetData) the value of an unbound column in one row.
    /// </summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; }

        public int ListSourceRowIndex { get; }

        public object Row { get; }

        public object Value { get; set; }

        public bool IsGetData { get; }

        public bool IsSetData => !IsGetData;
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, object value, string displayText)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Value = value;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }

        public int ListSourceRowIndex { get; }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>
    /// Lets the handler draw one cell; Handled = true skips the default drawing of its text.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, GridCellInfo cell,
            GridColumn column, int rowHandle, object cellValue, string displayText)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            Cell = cell;
            Column = column;
            RowHandle = rowHandle;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public GraphicsCache Cache { get; }

        public Graphics Graphics => Cache.Graphics;

        public Rectangle Bounds { get; }

        public AppearanceObject Appearance { get; }

        public GridCellInfo Cell { get; }

        public GridColumn Column { get; }

        public int RowHandle { get; }

        public object CellValue { get; }

        public string DisplayText { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
