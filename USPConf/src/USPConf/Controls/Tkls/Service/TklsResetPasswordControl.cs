/*
 * Connects a ResetPasswordControlBase to a holder of an ITklsDevice. Setting Device passes the
 * holder to the binding helper and enables the control only while a holder is present. The base
 * gets its logger from the constructor and reaches the device through ResettableDevice.
 */
using System.ComponentModel;
using Devices;
using Devices.Tkls;

namespace USPConf.Controls.Tkls.Service
{
    internal class TklsResetPasswordControl : ResetPasswordControlBase
    {
        private DeviceHolder<ITklsDevice> tkls;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITklsDevice> Device
        {
            get => tkls;
            set
            {
                tkls = value;

                BindingHelper.SetDeviceWrapper<ITklsDevice>(XtraUserControlBinding, tkls);

                Enabled = tkls != null;
            }
        }

        /// <summary>
        /// Null when no device holder is set or its sensor cannot reset the password.
        /// </summary>
        protected override IResettablePasswordDevice ResettableDevice => tkls?.Device as IResettablePasswordDevice;

        public TklsResetPasswordControl() : base(AppServices.CreateLogger(ResourceKeys.TklsServiceKey)) { }
    }
}
