/*
 * Holds shared WinForms helpers for dialogs, wait cursors, exception text and overlay splashes.
 * ShowPasswordDialog can be called from any thread because it switches to the owner's UI thread.
 * RunWithWaitCursorAsync sets the wait cursor for the length of an awaited task. ShowOverlay
 * returns a disposable wrapper, so a using block closes the overlay.
 */
using DevExpress.XtraEditors;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
internal static class ControlDialogs
{
    public static string ShowPasswordDialog(XtraUserControl owner, string caption)
    {
        // When called off the UI thread, the call re-enters itself on the owner's thread through
        // Invoke and returns that result.
        if (owner.InvokeRequired)
            return (string) owner.Invoke(new Func<string>(() => ShowPasswordDialog(owner, caption)));

        var f = new USPConf.Controls.UserInput.UserInputForm(caption, new USPConf.Controls.UserInput.DevicePasswordControl());
        // Returns null when the user closes or cancels the dialog instead of confirming.
        if (f.ShowDialog(owner) != DialogResult.OK)
            return null;

        return (string) f.Value;
    }

    public static async Task RunWithWaitCursorAsync(this Control control, Func<Task> work)
    {
        try
        {
            control.UseWaitCursor = true;
            await work.Invoke();
        }
        finally
        {
            // The control may have been disposed while the work was awaited, so the cursor is
            // reset only while it still exists.
            if (!(control.Disposing || control.IsDisposed))
            {
                control.UseWaitCursor = false;
            }
        }
    }

    /// <summary>
    /// The detail text shown under a status message for an exception; null when there is none.
    /// </summary>
    public static string GetExceptionText(Exception exception)
    {
        return exception?.Message;
    }

    public static OverlaySplash ShowOverlay(this Control control)
    {
        return new OverlaySplash(control);
    }

    public class OverlaySplash : IDisposable
    {
        private readonly DevExpress.XtraSplashScreen.IOverlaySplashScreenHandle handle;

        internal OverlaySplash(Control control)
        {
            try
            {
                // If the overlay cannot be shown, the exception is swallowed and handle stays
                // null, so both close methods do nothing.
                handle = DevExpress.XtraSplashScreen.SplashScreenManager.ShowOverlayForm(control);
            }
            catch (InvalidOperationException)
            {
                // ignored
            }
        }

        public void Close2()
        {
            handle?.Close();
        }

        public void Dispose()
        {
            handle?.Close();
        }
    }
}
