/*
 * Tkls sensor info that adds an error value and a fuel temperature to the common sensor readings.
 */
using Devices.Tkls;

namespace USPConf.Sensors
{
    public interface ITklsSensorInfo : ISensorBaseInfo, IDisconnectableSensor, IChangable
    {
        TklsError Error { get; set; }

        int FuelTemperature { get; set; }
    }
}
