/// <summary>
/// Lets outside code feed mouse events into an implementing control as though it received them
/// itself.
/// </summary>
internal interface IMouseInputHandler
{
    void MouseDown(System.Windows.Forms.MouseEventArgs e);
    void MouseUp(System.Windows.Forms.MouseEventArgs e);
    void MouseClick(System.Windows.Forms.MouseEventArgs e);
    void MouseMove(System.Windows.Forms.MouseEventArgs e);
    void MouseLeave(System.Windows.Forms.MouseEventArgs e);
}
