// Stands in for the DevExpress WinForms suite: grid view layout information (XtraGrid.Views.Grid.ViewInfo).
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// The header bounds of the columns on screen, in grid control coordinates.
    /// </summary>
    public class GridViewInfo : BaseViewInfo
    {
        internal GridViewInfo(GridColumnsInfo columnsInfo)
        {
            ColumnsInfo = columnsInfo;
        }

        public GridColumnsInfo ColumnsInfo { get; }
    }

    public class GridColumnsInfo
    {
        private readonly Dictionary<GridColumn, GridColumnInfoArgs> infos = new Dictionary<GridColumn, GridColumnInfoArgs>();

        internal void Add(GridColumn column, Rectangle bounds)
        {
            infos[column] = new GridColumnInfoArgs(column, bounds);
        }

        /// <summary>
        /// Null when the column is not on screen.
        /// </summary>
        public GridColumnInfoArgs this[GridColumn column]
        {
            get
            {
                GridColumnInfoArgs args;
                return column != null && infos.TryGetValue(column, out args) ? args : null;
            }
        }

        public int Count => infos.Count;
    }

    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
            ViewInfo = new BaseEditViewInfo();
        }

        public GridColumn Column { get; }

        public int RowHandle { get; }

        public Rectangle Bounds { get; }

        public BaseEditViewInfo ViewInfo { get; }
    }

    /// <summary>
    /// What the cell painter shows besides the value: an error icon and its tool tip.
    /// </summary>
    public class BaseEditViewInfo
    {
        public bool ShowErrorIcon { get; set; }

        public object ErrorIcon { get; set; }

        public string ErrorIconText { get; set; }

        public bool FillBackground { get; set; }
    }

    public class GridHitInfo
    {
        internal GridHitInfo(GridColumn column, int rowHandle, bool inColumnPanel, bool inRow)
        {
            Column = column;
            RowHandle = rowHandle;
            InColumnPanel = inColumnPanel;
            InRow = inRow;
        }

        public GridColumn Column { get; }

        public int RowHandle { get; }

        public bool InColumnPanel { get; }

        public bool InRow { get; }
    }
}
