/*
 * Tkam sensor info that adds a vibration value and two output flags to the common sensor readings.
 */
namespace USPConf.Sensors
{
    public interface ITkamSensorInfo : ISensorBaseInfo, IDisconnectableSensor, IChangable
    {
        int Vibration { get; set; }

        bool Output1 { get; set; }

        bool Output2 { get; set; }
    }
}
