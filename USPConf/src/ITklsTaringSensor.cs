using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Sensors;

/// <summary>
/// A sensor as seen by taring: raw data, range, scale and session state.
/// </summary>
internal interface ITklsTaringSensor : IPasswordProtectedTkls, IChangable
{
    string DeviceName { get; }

    int RawData { get; }

    /// <summary>
    /// Level and frequency are ushort, so neither can be negative.
    /// </summary>
    ushort LevelValue { get; }

    ushort FrequencyValue { get; }

    decimal Voltage { get; }

    bool IsStable { get; }

    AutoManualTaringParameter TaringParameter { get; set; }

    bool IsAnalog { get; }

    int Level { get; }

    /// <summary>
    /// The stability filter used by the current taring session.
    /// </summary>
    StabilityFilter Filter { get; }
}
