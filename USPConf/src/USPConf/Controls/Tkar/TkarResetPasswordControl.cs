/*
 * Reset-password control for Tkar devices: setting Device stores the holder, binds it to the
 * control's binding, and enables the control only when a holder is present; the base class reaches
 * the device through ResettableDevice.
 */
using System.ComponentModel;
using Devices;
using Devices.Tkar;

namespace USPConf.Controls.Tkar
{
    class TkarResetPasswordControl : ResetPasswordControlBase, ITkarDeviceHolder
    {
        private DeviceHolder<ITkarDevice> tkar;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITkarDevice> Device
        {
            get
            {
                return this.tkar;
            }

            set
            {
                this.tkar = value;

                BindingHelper.SetDeviceWrapper<ITkarDevice>(this.XtraUserControlBinding, this.tkar);

                this.Enabled = tkar != null;
            }
        }


        /// <summary>
        /// Null when either the holder or its device is null.
        /// </summary>
        protected override IResettablePasswordDevice ResettableDevice => this.Device?.Device;

        public TkarResetPasswordControl() : base(AppServices.CreateLogger(ResourceKeys.RcwlServiceKey)) { }
    }
}
