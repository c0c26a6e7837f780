/*
 * A settable Tkls device holder that defaults to null and is hidden from the property grid and
 * from designer serialization.
 */
using System.ComponentModel;
using Devices.Tkls;

internal interface ITklsDeviceHolder
{
    [DefaultValue(null)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    DeviceHolder<ITklsDevice> Device { get; set; }
}
