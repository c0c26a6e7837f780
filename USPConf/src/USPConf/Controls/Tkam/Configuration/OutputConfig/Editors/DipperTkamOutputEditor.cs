/*
 * Edits one TKAM output channel: its active level, threshold, on and off delays and, for an analog
 * output, the voltage value, and shows that channel's delta read from the attached sensor. Context
 * picks channel 1 or 2, and so whether the Output1 or Output2 configuration fields are used; Owner
 * decides whether the voltage row is shown and transferred. ApplyParams copies read parameters
 * into the controls, FillParams writes the controls back into writable parameters, and Refresh
 * resets the controls to defaults. The delta label is redrawn whenever the source is replaced or
 * raises its change event.
 */
using System;
using System.Linq;
using Devices.Tkam;
using USPConf.Helpers;
using USPConf.Properties;
using USPConf.Sensors;

namespace USPConf.Controls.Tkam.Configuration.OutputConfig.Editors
{
    internal partial class DipperTkamOutputEditor : InnerTkamOutputEditorBase
    {
        public override System.Drawing.Size MinSize => layoutControl.Root.MinSize;

        public override System.Drawing.Size MaxSize => layoutControl.Root.MaxSize;

        /// <summary>
        /// Replacing the source also redraws the delta label, because the label shows a value taken
        /// from the source.
        /// </summary>
        public override TkamSensor Source
        {
            get { return base.Source; }
            set
            {
                base.Source = value;
                FillDelta();
            }
        }

        /// <summary>
        /// The caller's thresholdMin and thresholdMax replace the designer's upper limit of 180 for
        /// the threshold, and thesholdText supplies the threshold's unit text for its mask.
        /// </summary>
        public DipperTkamOutputEditor(PumpState mode, ValveState outputIndex, string thesholdText, int thresholdMin, int thresholdMax)
            : base(mode, outputIndex)
        {
            InitializeComponent();
            SettingsFormHelper.BindLookUpData(lookUpEdit_ActiveLevel, EnumerateItems().ToList<object>());
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Threshold);
            SettingsFormHelper.HookSpinEditEvents(spinEdit_Voltage);
            spinEdit_Threshold.Properties.MinValue = thresholdMin;
            spinEdit_Threshold.Properties.MaxValue = thresholdMax;
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Threshold, thesholdText);
            SettingsFormHelper.ApplyMaskFormat(spinEdit_Voltage, Resources.ValueUnitsVoltage);
            SettingsFormHelper.HideSpinButton(spinEdit_Threshold);
            SettingsFormHelper.HideSpinButton(spinEdit_Voltage);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Threshold);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_Voltage);
            timeSpanEdit_DelayOn.Properties.MinValue = MinDelay;
            timeSpanEdit_DelayOff.Properties.MinValue = MinDelay;
            timeSpanEdit_DelayOn.Properties.MaxValue = MaxDelay;
            timeSpanEdit_DelayOff.Properties.MaxValue = MaxDelay;
            // A frequency output has no voltage setting, so its row is hidden; FillParams and
            // ApplyParams also skip the voltage unless Owner is Analog.
            if (Owner == ValveState.Frequency)
            {
                layoutControlItem_Voltage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        protected override void OnSourceChanged(object sender, EventArgs e)
        {
            FillDelta();
        }

        private void FillDelta()
        {
            // When called from another thread, this runs itself again synchronously on the
            // control's thread and returns, so the label is only changed on that thread.
            if (InvokeRequired)
            {
                Invoke(new Action(FillDelta));
                return;
            }
            // Any Context other than First or Second shows 0 here instead of throwing as
            // FillParams and ApplyParams do.
            int delta = Context switch
            {
                PumpState.First => Source.Delta1,
                PumpState.Second => Source.Delta2,
                _ => 0
            };
            labelControl_Delta.Text = string.Format(Resources.ValueFormatDegree, delta);
        }

        /// <summary>
        /// Writes only the fields of the channel chosen by Context, creating the configuration
        /// object if the parameters have none yet, so fields this editor does not touch are left as
        /// they are.
        /// </summary>
        public override void FillParams(ref WritableTkamParams @params)
        {
            var activeLevel = (bool)lookUpEdit_ActiveLevel.EditValue;
            var threshold = (short)spinEdit_Threshold.Value;
            // Casting TotalSeconds to ushort drops the fraction, so a delay of 90.7 seconds is
            // stored as 90.
            var delayOff = (ushort)timeSpanEdit_DelayOff.TimeSpan.TotalSeconds;
            var delayOn = (ushort)timeSpanEdit_DelayOn.TimeSpan.TotalSeconds;
            switch (Context)
            {
                case PumpState.First:
                    @params.Configuration ??= new TkamConfiguration();
                    @params.Configuration.Output1Configuration.ActiveLevel = activeLevel;
                    @params.Configuration.Output1Hi = threshold;
                    @params.Configuration.Output1Delay1 = delayOn;
                    @params.Configuration.Output1Delay2 = delayOff;
                    break;
                case PumpState.Second:
                    @params.Configuration ??= new TkamConfiguration();
                    @params.Configuration.Output2Configuration.ActiveLevel = activeLevel;
                    @params.Configuration.Output2Hi = threshold;
                    @params.Configuration.Output2Delay1 = delayOn;
                    @params.Configuration.Output2Delay2 = delayOff;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            if (Owner == ValveState.Analog)
            {
                // The voltage is written only for an analog signal and hidden for a frequency one,
                // so a frequency panel leaves VoltageAt180 as it is.
                @params.Configuration.VoltageAt180 = spinEdit_Voltage.Value;
            }
        }

        /// <summary>
        /// Delay1 holds the on delay and Delay2 the off delay, both in whole seconds, matching how
        /// FillParams writes them.
        /// </summary>
        public override void ApplyParams(ReadableTkamParams param)
        {
            bool readActiveLevel;
            ushort readDelayOn;
            ushort readDelayOff;
            short readTreshold;
            switch (Context)
            {
                case PumpState.First:
                    readActiveLevel = param.Configuration.Output1Configuration.ActiveLevel;
                    readDelayOn = param.Configuration.Output1Delay1;
                    readDelayOff = param.Configuration.Output1Delay2;
                    readTreshold = param.Configuration.Output1Hi;
                    break;
                case PumpState.Second:
                    readActiveLevel = param.Configuration.Output2Configuration.ActiveLevel;
                    readDelayOn = param.Configuration.Output2Delay1;
                    readTreshold = param.Configuration.Output2Hi;
                    readDelayOff = param.Configuration.Output2Delay2;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // For a frequency output the hidden voltage editor keeps whatever value it already
            // had.
            if (Owner == ValveState.Analog)
            { 
                spinEdit_Voltage.Value = param.Configuration.VoltageAt180;
            }
            lookUpEdit_ActiveLevel.EditValue = readActiveLevel;
            spinEdit_Threshold.Value = readTreshold;
            timeSpanEdit_DelayOn.TimeSpan = TimeSpan.FromSeconds(readDelayOn);
            timeSpanEdit_DelayOff.TimeSpan = TimeSpan.FromSeconds(readDelayOff);
        }

        /// <summary>
        /// Active level goes to true, the threshold to its lower bound (the thresholdMin passed to
        /// the constructor) and both delays to zero.
        /// </summary>
        public override void Refresh()
        {
            lookUpEdit_ActiveLevel.EditValue = true;
            spinEdit_Threshold.Value = spinEdit_Threshold.Properties.MinValue;
            timeSpanEdit_DelayOn.TimeSpan = TimeSpan.Zero;
            timeSpanEdit_DelayOff.TimeSpan = TimeSpan.Zero;
            // напряжение при 180 мА устанавливаем на максимальное
            spinEdit_Voltage.Value = spinEdit_Voltage.Properties.MaxValue;
        }
    }
}
