/*
 * Replaces every list change notification with a Reset, so bound views redraw the whole list.
 */
using System.ComponentModel;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

class TaringItemBindingList : BindingList<TaringItem>
{
    protected override void OnListChanged(ListChangedEventArgs e)
    {
        base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, null));
    }
}
