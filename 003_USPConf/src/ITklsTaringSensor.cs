using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Sensors;

/// <summary>
/// A sensor as seen by taring: raw data, range, scale and session state.
/// </summary>
internal interface ITklsTaringSensor : IPasswordProtectedTkls, IChangable
{
    string SensorName { get; }

    int RawData { get; }

    /// <summary>
    /// The range bounds are ushort, so neither can be negative.
    /// </summary>
    ushort MinValue { get; }

    ushort MaxValue { get; }

    decimal Scale { get; }

    bool IsCalibrated { get; }

    AutoManualTaringParameter SelectedParameter { get; set; }

    bool IsTaringActive { get; }

    int Level { get; }

    /// <summary>
    /// The stability filter used by the current taring session.
    /// </summary>
    StabilityFilter TaringSession { get; }
}
