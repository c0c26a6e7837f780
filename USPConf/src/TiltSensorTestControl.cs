using System;

using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Test class that is used to test TiltSensorControl2
/// </summary>
internal partial class TiltSensorTestControl : UserControl {
    /// <summary>
    /// Minimum size when using the TiltSensorControl2
    /// </summary>
    readonly Size MINSIZE = new Size(85, 85);
    /// <summary>
    /// Keeps the panel from shrinking below 85x85, the smallest size the tilt display is meant to
    /// be drawn at.
    /// </summary>
    protected override Size DefaultMinimumSize {
        get { return MINSIZE; }
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public TiltSensorTestControl() {
        InitializeComponent();
    }

    /// <summary>
    /// Triggered when trackBar_Roll value is changed
    /// </summary>
    private void trackBarControlRoll_EditValueChanged(object sender, EventArgs e) {
        this.tiltSensorControl.AngleX = this.trackBarControl_Roll.Value;
    }

    /// <summary>
    /// Triggered when trackBar_Pitch value is changed
    /// </summary>
    private void trackBarControlPitch_EditValueChanged(object sender, EventArgs e) {
        this.tiltSensorControl.AngleY = this.trackBarControl_Pitch.Value;
    }

    /// <summary>
    /// Triggered when trackBar_Circles value is changed
    /// </summary>
    private void trackBarControlCircles_EditValueChanged(object sender, EventArgs e) {
        // The slider range 1..30 keeps the display from ever getting zero target circles.
        this.tiltSensorControl.TargetCircleCount = this.trackBarControl_Circles.Value;
    }

    /// <summary>
    /// Triggered when trackBar_Exaggregation value is changed
    /// </summary>
    private void trackBarControlExaggregation_EditValueChanged(object sender, EventArgs e) {
        // Maps the slider range -99..50 to a factor around 1. Positive steps add a third each, so
        // 3 gives 2 and 50 gives about 17.7. Negative steps subtract 0.01 each, so -50 gives 0.5
        // and -99 gives 0.01, which never reaches zero.
        float value = 1f;
        
        int sliderValue = this.trackBarControl_Exaggregation.Value;
        if (sliderValue > 0)
            value += sliderValue / 3f;
        else if (sliderValue < 0)
            value += 0.01f * sliderValue;

        this.tiltSensorControl.Exaggeration = value;
    }
}
