/*
 * Shows a message through the DevExpress flyout message box over the owner, always with a single
 * OK button.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;

internal static class MessageDialog
{
	public static void Show
	(
		IWin32Window owner,
		string message,
		string caption,
		MessageBoxIcon icon = MessageBoxIcon.None
	)
	{
		FlyoutMessageBox.Show(owner, message, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
	}
}
