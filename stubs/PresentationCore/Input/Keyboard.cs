// Stands in for WPF's System.Windows.Input.Keyboard (PresentationCore), read from Windows Forms' modifier key state.
using System.Windows.Forms;

namespace System.Windows.Input
{
    public static class Keyboard
    {
        /// <summary>
        /// Whether a Ctrl key is down. Windows Forms reports modifiers without their side, so the
        /// left and the right Ctrl are both down when either is; other keys are reported up.
        /// </summary>
        public static bool IsKeyDown(Key key)
        {
            var modifiers = Control.ModifierKeys;
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    return (modifiers & Keys.Control) == Keys.Control;
                default:
                    return false;
            }
        }
    }
}
