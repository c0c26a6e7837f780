using System.ComponentModel;
using Devices;
using Devices.Tkls;

namespace USPConf.Controls.Tkls.Service
{
    /// <summary>
    /// Firmware update panel for a Tkls device. Its holder is supplied through Device.
    /// </summary>
    internal class TklsUpdateFirmwareControl: UpdateFirmwareControlBase, ITklsDeviceHolder
    {
        private DeviceHolder<ITklsDevice>? tkfdevice;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]  
        public DeviceHolder<ITklsDevice>? Device 
        { 
            get 
            { 
                return tkfdevice; 
            } 
            set 
            {
                tkfdevice = value;

                // With no device assigned, the panel is disabled so no update can be started.
                Enabled = tkfdevice != null;
                BindingHelper.SetDeviceWrapper<ITklsDevice>(Logger, tkfdevice);
            }
        }

        public TklsUpdateFirmwareControl(AsyncReaderWriterLock container): base(AppServices.CreateLogger(ResourceKeys.TklsServiceKey), container)
        {
        }

        protected override IUpdatableFwDevice? GetUpdatableDevice()
        {
            // Null when no device holder is set or the device takes no firmware.
            return Device?.Device as IUpdatableFwDevice;
        }
    }
}
