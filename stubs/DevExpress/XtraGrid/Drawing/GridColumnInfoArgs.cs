// Stands in for the DevExpress WinForms suite: column header drawing information (XtraGrid.Drawing).
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs
    {
        internal GridColumnInfoArgs(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public GridColumn Column { get; }

        public Rectangle Bounds { get; }
    }
}
