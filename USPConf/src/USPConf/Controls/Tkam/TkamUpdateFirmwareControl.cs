/*
 * Firmware-update panel for TKAM devices. It holds the device through the Device property, which
 * binds the holder to the logger and enables the panel only when a holder is present. The base
 * class gets the device to flash from GetUpdatableDevice. The constructor gives the base a TKAM
 * logger and the shared lock.
 */
using Devices;
using Devices.Tkam;
using System.ComponentModel;
using System.Windows.Forms;

namespace USPConf.Controls.Tkam
{
    internal class TkamUpdateFirmwareControl : UpdateFirmwareControlBase, ITkamDeviceHolder
    {
        private DeviceHolder<ITkamDevice> _device;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITkamDevice> Device
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
                BindingHelper.SetDeviceWrapper<ITkamDevice>(Logger, _device);
                // Setting the holder to null disables the panel.
                base.Enabled = _device != null;
            }
        }
        public TkamUpdateFirmwareControl(AsyncReaderWriterLock deviceLock)
            : base(AppServices.CreateLogger(ResourceKeys.TkamServiceKey), deviceLock)
        {
        }
        protected override IUpdatableFwDevice GetUpdatableDevice()
        {
            IUpdatableFwDevice result;
            if (Device == null)
            {
                result = null;
            }
            else
            {
                // The as cast yields null when the held device cannot update firmware. The same
                // null results when no holder is set.
                result = Device.Device as IUpdatableFwDevice;
            }
            return result;
        }
    }
}
