// Stands in for the DevExpress WinForms suite: the overlay that covers a control while it is busy.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public interface IOverlaySplashScreenHandle : IDisposable
    {
        void Close();
    }

    public static class SplashScreenManager
    {
        /// <summary>Covers the control with a panel saying it is busy, until the handle is closed.</summary>
        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner)
        {
            return new OverlayHandle(owner);
        }

        private sealed class OverlayHandle : IOverlaySplashScreenHandle
        {
            private Label overlay;

            public OverlayHandle(Control owner)
            {
                if (owner == null || owner.IsDisposed)
                {
                    return;
                }
                // Unlike DevExpress, which lays a translucent overlay with an animated wait
                // indicator over the control, this stub adds a docked Label child with a fixed
                // ellipsis text as the owner's topmost control.
                overlay = new Label();
                overlay.Text = "…";
                overlay.TextAlign = ContentAlignment.MiddleCenter;
                overlay.Font = new Font(owner.Font.FontFamily, owner.Font.Size * 2f);
                overlay.BackColor = Color.FromArgb(230, SystemColors.Control);
                overlay.Dock = DockStyle.Fill;
                overlay.Cursor = Cursors.WaitCursor;
                owner.Controls.Add(overlay);
                overlay.BringToFront();
            }

            public void Close()
            {
                if (overlay == null)
                {
                    return;
                }
                Label label = overlay;
                overlay = null;
                if (label.IsDisposed)
                {
                    return;
                }
                if (label.InvokeRequired)
                {
                    label.BeginInvoke(new Action(() => Remove(label)));
                }
                else
                {
                    Remove(label);
                }
            }

            public void Dispose()
            {
                Close();
            }

            private static void Remove(Label label)
            {
                label.Parent?.Controls.Remove(label);
                label.Dispose();
            }
        }
    }
}
