/*
 * A settable Tkam device holder that defaults to null and is hidden from the property grid and
 * from designer serialization.
 */
using System.ComponentModel;
using Devices.Tkam;

internal interface ITkamDeviceHolder
{
    [DefaultValue(null)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    DeviceHolder<ITkamDevice> Device { get; set; }
}
