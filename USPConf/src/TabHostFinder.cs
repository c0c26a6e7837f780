/*
 * Walks up the control tree to the nearest ancestor that receives payloads. From a tab page it
 * jumps to the owning tab control; otherwise it moves to the parent control.
 */
using DevExpress.XtraTab;
using System;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
internal static class TabHostFinder
{
    public static IPayloadReceiver FindTabHost(Control control)
    {
        if (control == null)
            throw new ArgumentNullException(nameof(control));

        Control parent = control.Parent;
        while (parent != null)
        {
            if (parent is IPayloadReceiver receiver)
                return receiver;

            // A tab page's owner is its TabControl, so the walk continues from there.
            if (parent is XtraTabPage page)
                parent = page.TabControl;
            else
                parent = parent.Parent;
        }

        // Returns null when no ancestor up to the top of the tree implements the interface.
        return null;
    }
}
