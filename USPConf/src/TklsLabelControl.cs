/*
 * Two DevExpress label controls display the state of a bound sensor object. SensorStatusLabel
 * shows a stable or not-stable text in a skin-mapped accent color, and blinks that text while the
 * sensor is unstable. The blinking uses a timer whose ticks flip a flag on a wrapping painter,
 * which skips drawing during the off phase. SensorInfoLabel shows disconnected, error or no-error
 * text with a matching color. Both labels subscribe to the sensor's Changed event in their
 * property setter and unsubscribe in Dispose; they move each notification onto the UI thread
 * before refreshing text and layout.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using Devices.Tkls;
using USPConf.Controls;
using USPConf.Controls.Sensors;
using USPConf.Sensors;
using USPConf.Properties;
using Timer = System.Timers.Timer;

class SensorStatusLabel : LabelControl
{
    #region Constants

    /// <summary>
    /// Timer interval in milliseconds; each elapse flips the visible phase, so one full on/off
    /// cycle takes 780 ms.
    /// </summary>
    private const int BlinkPeriod = 390;

    #endregion

    #region Private Fields

    readonly Timer _blinkTimer;

    /// <summary>
    /// Assigned only in CreatePainter; Blink and the BlinkEnabled setter read it, so both expect
    /// the painter to already exist.
    /// </summary>
    BlinkPainter _painter;

    ITklsSensor _sensor;

    #endregion

    #region Properties

    public ITklsSensor Sensor
    {
        get
        {
            return _sensor;
        }
        // Moves the Changed subscription from the old sensor to the new one, so a replaced sensor
        // stops driving this label. Assigning null only detaches and leaves the last text in
        // place.
        set
        {
            if (_sensor != null)
            {
                _sensor.Changed -= OnSignal;
            }

            _sensor = value;

            if (_sensor != null)
            {
                _sensor.Changed += OnSignal;
                // Refreshes at once so the label reflects the current state without waiting for
                // the next Changed event.
                OnSensor();
            }
        }
    }

    /// <summary>
    /// These attributes apply to BlinkEnabled below, which keeps it out of the property grid and
    /// out of designer serialization.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(false)]

    #endregion

    protected bool BlinkEnabled
    {
        get
        {
            return _blinkTimer.Enabled;
        }
        // Stopping the blink forces the visible phase, so text is not left hidden when the timer
        // stops during an off phase.
        set
        {
            _blinkTimer.Enabled = value;
            if (!value)
                _painter.IsBlinkOn = true;
        }
    }

    /// <summary>
    /// Wraps the base painter so drawing can be suppressed, and keeps the wrapper so Blink can
    /// toggle it.
    /// </summary>
    protected override BaseControlPainter CreatePainter()
    {
        _painter = new BlinkPainter(base.CreatePainter());
        return _painter;
    }

    #region Constructor

    public SensorStatusLabel()
    {
        _blinkTimer = new Timer(BlinkPeriod);
        // Raises Elapsed on the control's thread, so the handler can change the painter and call
        // Invalidate directly.
        _blinkTimer.SynchronizingObject = this;
        _blinkTimer.Enabled = false;
        _blinkTimer.AutoReset = true;

        _blinkTimer.Elapsed += _timer_Elapsed;

        if (!DesignMode)
            return;

        if (Sensor == null)
        {
            Text = "-";
            return;
        }
    }

    #endregion

    #region Event handler

    /// <summary>
    /// Only flips the phase and repaints; the painter reads IsBlinkOn only during a paint, so
    /// without Invalidate the flip would not show.
    /// </summary>
    private void _timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        Blink();
        Invalidate();
    }

    private void Blink()
    {
        if (!IsHandleCreated)
            return;

        _painter.IsBlinkOn = !_painter.IsBlinkOn;
    }

    private void OnSignal(object _, EventArgs __)
    {
        // Changed may be raised off the UI thread. The handler re-posts itself through TryInvoke
        // with placeholder arguments, which it ignores.
        if (InvokeRequired)
        {
            ResisableXtraUserControl.TryInvoke(this, new Action(() => OnSignal(null, EventArgs.Empty)));
            return;
        }

        // The control may have been disposed between posting and running, so no update is made
        // then.
        if (Disposing || IsDisposed)
            return;
        OnSensor();
    }

    private void OnSensor()
    {
        UpdateDisplay();
        // Raising a size change after the text changes lets the control redo its layout for the
        // new text length.
        OnSizeChanged(EventArgs.Empty);
    }

    /// <summary>
    /// A missing, disconnected or erroring sensor gives a blank text and no blinking. Otherwise
    /// IsStable chooses both text and color: for example, IsStable false gives the not-stable text
    /// in AccentColorOne with the timer running.
    /// </summary>
    protected virtual void UpdateDisplay()
    {
        if (Sensor == null || Sensor.Disconnected || Sensor.Error != TklsError.NONE)
        {
            BlinkEnabled = false;
            Text = " ";
            return;
        }

        Text = Sensor.IsStable ? Resources.TklsDiagnosticLevelIsStable : Resources.TklsDiagnosticLevelIsNotStable;

        Appearance.ForeColor = GetSensorColor(Sensor.IsStable);
        Appearance.Options.UseForeColor = true;

        BlinkEnabled = !Sensor.IsStable;
    }



    private Color GetSensorColor(bool signalStable)
    {
        if (signalStable == false)
        {
            return GetSvgColor(SensorControlBase.AccentColorOne);
        }

        return GetSvgColor(SensorControlBase.AccentColorTwo);
    }

    /// <summary>
    /// Maps the accent color through the current skin's SVG palette, using the disabled state when
    /// the control is disabled, so the text color follows the skin.
    /// </summary>
    private Color GetSvgColor(Color color)
    {
        var palette = DevExpress.Utils.Svg.SvgPaletteHelper.GetSvgPalette(LookAndFeel, Enabled ? ObjectState.Normal : ObjectState.Disabled);
        Color fillColor = palette.GetColor(color);
        return fillColor;
    }

    /// <summary>
    /// Detaches from the sensor and stops timer callbacks before base disposal, so neither can
    /// reach a disposed control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && _sensor != null)
        {
            _sensor.Changed -= OnSignal;
        }

        if (disposing)
        {
            _blinkTimer.Elapsed -= _timer_Elapsed;
            _blinkTimer.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion

    /// <summary>
    /// Decorator that passes Draw on to the wrapped painter only in the on phase; in the off phase
    /// it draws nothing at all.
    /// </summary>
    private class BlinkPainter : BaseControlPainter
    {
        #region Private Fields

        readonly BaseControlPainter _painter;

        /// <summary>
        /// Starts true so the label is visible until the first timer tick.
        /// </summary>
        bool _isBlinkOn = true;

        #endregion

        #region Properties

        public bool IsBlinkOn
        {
            get { return _isBlinkOn; }
            set { _isBlinkOn = value; }
        }

        #endregion

        #region Constructor

        public BlinkPainter(BaseControlPainter painter)
        {
            _painter = painter;
        }

        #endregion

        #region Public Methods

        public override void Draw(ControlGraphicsInfoArgs info)
        {
            if (IsBlinkOn)
            {
                _painter.Draw(info);
            }
        }

        #endregion
    }
}

class SensorInfoLabel : LabelControl
{
    #region Private Fields

    ITklsSensorInfo _sensor;

    #endregion

    #region Properties

    /// <summary>
    /// Uses the same swap-and-refresh subscription pattern as SensorStatusLabel.Sensor.
    /// </summary>
    public ITklsSensorInfo SensorInfo
    {
        get
        {
            return _sensor;
        }
        set
        {
            if (_sensor != null)
            {
                _sensor.Changed -= OnSignal;
            }

            _sensor = value;

            if (_sensor != null)
            {
                _sensor.Changed += OnSignal;
                OnSensor();
            }
        }
    }

    /// <summary>
    /// Stored only in Appearance.FontSizeDelta, so the designer default of 0 leaves the appearance
    /// font unchanged.
    /// </summary>
    [DefaultValue(0)]
    public virtual int FontSizeOffset
    {
        get
        {
            return Appearance.FontSizeDelta;
        }
        set
        {
            Appearance.FontSizeDelta = value;
        }
    }

    #endregion
    /// <summary>
    /// When true, the no-error state shows an empty string instead of the no-error resource text.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    public bool HideErrorText { get; set; }
    #region Constructor

    public SensorInfoLabel()
    {
        if (!DesignMode)
            return;

        if (SensorInfo == null)
        {
            SetTextAndColor(GetErrorText(HideErrorText), GetSvgColor(SensorControlBase.AccentColorTwo));
        }
    }

    #endregion

    #region Event handler

    private void OnSignal(object _, EventArgs __)
    {
        if (InvokeRequired)
        {
            ResisableXtraUserControl.TryInvoke(this, new Action(() => OnSignal(null, EventArgs.Empty)));
            return;
        }

        if (Disposing || IsDisposed)
            return;
        OnSensor();
    }

    private void OnSensor()
    {
        UpdateInfoDisplay();
        OnSizeChanged(EventArgs.Empty);
    }

    private void SetTextAndColor(string text, Color color)
    {
        Text = text;
        Appearance.ForeColor = color;
        Appearance.Options.UseForeColor = true;
    }

    /// <summary>
    /// Null info shows a dash in AccentColorTwo. Otherwise text and color come from the two
    /// helpers, which apply the same precedence.
    /// </summary>
    protected virtual void UpdateInfoDisplay()
    {
        if (SensorInfo == null)
        {
            SetTextAndColor("-", GetSvgColor(SensorControlBase.AccentColorTwo));
            return;
        }

        SetTextAndColor(GetStatusText(SensorInfo, HideErrorText), GetSensorColor(SensorInfo));
    }

    /// <summary>
    /// Disconnected wins over any error; for example, a disconnected sensor reporting SHORT_CIRCUIT
    /// still returns the disconnected text. Errors without a resource fall back to the enum name.
    /// The argument is dereferenced directly, so callers must pass a non-null value.
    /// </summary>
    internal static string GetStatusText(ITklsSensorInfo sensorInfo, bool hideErrorText)
    {
        if (sensorInfo.Disconnected)
            return Resources.TklsErrorDisconnected;

        if (sensorInfo.Error != TklsError.NONE)
        {
            switch (sensorInfo.Error)
            {
                case TklsError.SHORT_CIRCUIT:
                    return Resources.TklsErrorShortCircuit;
                case TklsError.TUBES_MALFUNCTION:
                    return Resources.TklsErrorTubesMalfunction;
                case TklsError.OUT_OF_RANGE:
                    return Resources.TklsErrorOutOfRange;
                case TklsError.ACCELEROMETER_ERROR:
                    return Resources.TklsErrorAccelerometerError;
                default:
                    return sensorInfo.Error.ToString();
            }
        }

        return GetErrorText(hideErrorText);
    }

    protected static string GetErrorText(bool hideErrorText)
    {
        if (!hideErrorText)
            return Resources.TklsErrorNone;

        return string.Empty;
    }

    /// <summary>
    /// AccentColorOne marks a disconnected sensor or any error; AccentColorTwo is used only when
    /// the sensor is connected with error NONE.
    /// </summary>
    private Color GetSensorColor(ITklsSensorInfo sensorInfo)
    {
        if (sensorInfo.Disconnected)
        {
            return GetSvgColor(SensorControlBase.AccentColorOne);
        }

        if (sensorInfo.Error == TklsError.NONE)
        {
            return GetSvgColor(SensorControlBase.AccentColorTwo);
        }

        return GetSvgColor(SensorControlBase.AccentColorOne);
    }

    private Color GetSvgColor(Color color)
    {
        var palette = DevExpress.Utils.Svg.SvgPaletteHelper.GetSvgPalette(LookAndFeel, Enabled ? ObjectState.Normal : ObjectState.Disabled);
        Color fillColor = palette.GetColor(color);
        return fillColor;
    }

    /// <summary>
    /// This label owns no timer, so disposal only removes the sensor subscription.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && _sensor != null)
        {
            _sensor.Changed -= OnSignal;
        }

        base.Dispose(disposing);
    }
    #endregion
}
