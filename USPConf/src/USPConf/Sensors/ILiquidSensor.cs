/*
 * The readings of a liquid sensor: raw data, level, frequency, voltage, level percent, an optional
 * liters value and a stability flag.
 */
namespace USPConf.Sensors
{
    public interface ILiquidSensor : IChangable
    {
        int RawData { get; set; }

        int Level { get; set; }

        int Frequency { get; set; }

        decimal Voltage { get; }

        double LevelPercent { get; set; }

        int? LevelLiters { get; set; }

        bool IsStable { get; }
    }
}
