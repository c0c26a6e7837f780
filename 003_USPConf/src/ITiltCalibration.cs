using USPConf.Controls.Sensors.TiltSensorControl;

/// <summary>
/// Calibration values used when showing tilt readings.
/// </summary>
internal interface ITiltCalibration
{
    float Scale { get; set; }

    int Offset { get; set; }

    double Tolerance { get; set; }

    TiltSensorAxis PrimaryAxis { get; set; }

    TiltSensorAxis SecondaryAxis { get; set; }
}
