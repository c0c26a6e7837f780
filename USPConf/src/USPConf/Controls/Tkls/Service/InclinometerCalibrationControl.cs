/*
 * Runs a two-press zero calibration of a TKLS inclinometer. The Device setter builds a
 * TklsMultiSensor that feeds live roll and pitch to the gauge and to the stage readings, and it is
 * enabled only while the parent was last reported visible. The first press writes zero offsets,
 * waits under an overlay and records roll and pitch. The second press records them again and
 * writes the averages as the new offsets. calibrationState picks which button and instruction
 * label are shown.
 */
using System;
using System.Threading.Tasks;
using Devices.Tkls;
using DevExpress.XtraLayout.Utils;
using NLog;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Service
{
    internal partial class InclinometerCalibrationControl : ControlBase, ITklsDeviceHolder
    {
        private readonly ILogger logger = AppServices.CreateLogger(ResourceKeys.TklsServiceKey);
        private DeviceHolder<ITklsDevice> _tkls;
        private TklsMultiSensor tkls;
        private bool _showAllAngle;

        /// <summary>
        /// Which stage the next press runs: 0 resets and takes the first reading, and 1 takes the
        /// second reading and writes the result. step sets -1 only just before its increment, so
        /// between presses the value is 0 or 1.
        /// </summary>
        private int calibrationState;
        /// <summary>
        /// The stage1 values are read after the offsets are zeroed and the stage3 values at the
        /// second press; calibrateZero averages each pair.
        /// </summary>
        private int stage1Roll;
        private int stage1Pitch;
        private int stage3Roll;
        private int stage3Pitch;

        public DeviceHolder<ITklsDevice> Device
        {
            get => this._tkls;
            set
            {
                this._tkls = value;
                BindingHelper.SetDeviceWrapper(this.logger, this._tkls);
                // The old sensor wrapper is disposed before a new one is built, so the gauge never
                // keeps a wrapper bound to a replaced holder; a null holder leaves the gauge with
                // no source.
                switch (this.tkls)
                {
                    case not null:
                        this.tkls.Dispose();
                        break;
                }

                this.tkls = this._tkls == null ? null : new TklsMultiSensor(AppServices.CreateLogger(ResourceKeys.TklsServiceKey), this._tkls);
                if (this.tkls != null)
                {
                    this.tkls.Enabled = this._showAllAngle;
                }

                this.tiltSensorPanel.instance = this.tkls;
            }
        }

        public InclinometerCalibrationControl()
        {
            this.InitializeComponent();
            this.activateCalibrationState();
        }

        public override void OnParentVisibleChanged(bool value)
        {
            base.OnParentVisibleChanged(value);

            // Stored even when no sensor exists yet, so a sensor created later by the Device
            // setter starts in the matching enabled state.
            this._showAllAngle = value;

            if (this.tkls == null)
            {
                return;
            }

            this.tkls.Enabled = this._showAllAngle;
        }

        /// <summary>
        /// Both stage buttons route here; the stage that runs depends on calibrationState, not on
        /// which button was pressed.
        /// </summary>
        private async void button_Click(object sender, EventArgs e)
        {
            await this.step();
        }

        private async Task step()
        {
            // No device or no sensor: the sensor is reported unavailable and the next press starts
            // again at stage 0; the layout is left as it was.
            if (Device?.Device is not { } par)
            {
                this.calibrationState = 0;
                this.PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
            }
            else if (this.tkls == null)
            {
                this.calibrationState = 0;
                this.PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
            }
            else
            {
                switch (this.calibrationState)
                {
                    case 0:
                        // Offsets are zeroed first so the following readings are raw. On failure,
                        // -1 plus the increment below lands on 0, so the first-stage controls
                        // stay.
                        if (!await this.resetCalibration(par))
                        {
                            this.calibrationState = -1;
                            break;
                        }

                        ControlDialogs.OverlaySplash overlay = ControlDialogs.ShowOverlay(this);
                        try
                        {
                            // Waits 2.5 s with the overlay up, so the readings are taken some time
                            // after the zero offsets were written.
                            await Task.Delay(2500);
                            this.stage1Roll = this.tkls.Roll;
                            this.stage1Pitch = this.tkls.Pitch;
                        }
                        finally
                        {
                            overlay.Close2();
                        }

                        break;
                    // State -1 plus the increment returns to stage 0, whether or not the write
                    // succeeded.
                    case 1:
                        this.stage3Roll = this.tkls.Roll;
                        this.stage3Pitch = this.tkls.Pitch;
                        await this.calibrateZero(par);
                        this.calibrationState = -1;
                        break;
                    // Any other value restarts at stage 0; the return skips the increment so the
                    // recursive call's own update stands.
                    default:
                        this.calibrationState = 0;
                        await this.step();
                        return;
                }
                ++this.calibrationState;
                this.activateCalibrationState();
            }
        }

        private async Task<bool> resetCalibration(ITklsDevice dev)
        {
            bool answer = await this.writeCalibration(dev, 0, 0);
            if (answer)
            {
                this.PublishText(Resources.StatusMessageInclinometerCalibrationReset);
            }

            return answer;
        }

        private async Task<bool> calibrateZero(ITklsDevice dev)
        {
            // Integer division truncates toward zero: rolls 10 and -3 give 7/2 = 3, and pitches -5
            // and -2 give -7/2 = -3.
            int num = (this.stage1Roll + this.stage3Roll) / 2;
            int middleAngle = (this.stage1Pitch + this.stage3Pitch) / 2;
            bool isCalibratedZeroMessage = await this.writeCalibration(dev, num, middleAngle);
            if (isCalibratedZeroMessage)
            {
                this.PublishText(Resources.StatusMessageInclinometerCalibrationSuccessfully);
            }

            return isCalibratedZeroMessage;
        }

        private async Task<bool> writeCalibration(ITklsDevice dev, int roll, int pitch)
        {
            TklsParams par = InclinometerCalibrationControl.createTklsParams(roll, pitch);
            // Passes the stored password for this device and a caption; a null answer or one
            // without inclinometer data counts as failure.
            TklsParams answ = await DeviceWriteExtensions.WriteParamsAsync(this, this.logger, dev, par, AppServices.PasswordStore.GetPassword(dev), Resources.TklsRequestPasswordCaptionInclinometerCalibration);
            if (answ?.Inclinometer == null)
            {
                this.PublishInfo(
                    ControlMode.Error,
                    Resources.StatusMessageInclinometerCalibrationError,
                    Resources.StatusMessageInclinometerCalibrationErrorDescription);
                return false;
            }

            return true;
        }

        private void activateCalibrationState()
        {
            // Clamps to the two displayed stages: anything below 0 or above 1 shows the stage 0
            // controls.
            int num = this.calibrationState;
            if (num < 0)
            {
                num = 0;
            }
            else if (num > 1)
            {
                num = 0;
            }

            // Batches the four visibility changes into one relayout; the finally makes sure
            // EndUpdate runs even if a setter throws.
            this.layoutControl.BeginUpdate();
            try
            {
                this.layoutControlItem_Button1.Visibility = LayoutVisibilityConvertor.FromBoolean(num == 0);
                this.layoutControlItem_Button2.Visibility = LayoutVisibilityConvertor.FromBoolean(num == 1);
                this.layoutControlItem_UserAction2.Visibility = LayoutVisibilityConvertor.FromBoolean(num == 1);
                this.layoutControlItem_UserAction1.Visibility = LayoutVisibilityConvertor.FromBoolean(num == 0);
            }
            finally
            {
                this.layoutControl.EndUpdate();
            }
        }

        private static TklsParams createTklsParams(int roll, int pitch)
        {
            var tklsParams = new TklsParams();
            tklsParams.Inclinometer = new InclinometerCalibration();
            // In an unchecked context the cast keeps only the low 8 bits, so values outside
            // -128..127 wrap, for example 200 becomes -56.
            tklsParams.Inclinometer.Roll = (sbyte) roll;
            tklsParams.Inclinometer.Pitch = (sbyte) pitch;
            return tklsParams;
        }
    }
}
