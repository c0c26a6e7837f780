/*
 * Exposes the grid's protected mouse handlers through IMouseInputHandler, so other code can
 * forward mouse events straight into the grid.
 */
using DevExpress.XtraGrid;

internal class TaringGridControl: GridControl, IMouseInputHandler
{
    public void MouseDown(System.Windows.Forms.MouseEventArgs e) => OnMouseDown(e);
    public void MouseUp(System.Windows.Forms.MouseEventArgs e) => OnMouseUp(e);
    public void MouseClick(System.Windows.Forms.MouseEventArgs e) => OnMouseClick(e);
    public void MouseMove(System.Windows.Forms.MouseEventArgs e) => OnMouseMove(e);
    public void MouseLeave(System.Windows.Forms.MouseEventArgs e) => OnMouseLeave(e);
}
