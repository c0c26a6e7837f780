/*
 * A settable Tkar device holder that defaults to null and is hidden from the property grid and
 * from designer serialization.
 */
using System.ComponentModel;
using Devices.Tkar;

internal interface ITkarDeviceHolder
{
    [DefaultValue(null)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    DeviceHolder<ITkarDevice> Device { get; set; }
}
