/*
 * Holds the tilt calibration values: exaggeration factor, target circle count, rotation angle, and
 * the primary and secondary axes.
 */
using USPConf.Controls.Sensors.TiltSensorControl;

internal interface ITiltCalibration
{
    float Exaggeration { get; set; }

    int TargetCircleCount { get; set; }

    double RotationAngle { get; set; }

    TiltSensorAxis PrimaryAxis2 { get; set; }

    TiltSensorAxis SecondaryAxis2 { get; set; }
}
