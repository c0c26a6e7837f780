using System.Windows.Forms;

/// <summary>
/// Receives mouse events forwarded by a control.
/// </summary>
internal interface IMouseInputHandler
{
    void MouseDown(MouseEventArgs e);

    void MouseUp(MouseEventArgs e);

    void MouseMove(MouseEventArgs e);

    void MouseLeave(MouseEventArgs e);
}
