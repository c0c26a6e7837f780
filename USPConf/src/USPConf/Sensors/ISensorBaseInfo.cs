/*
 * Common sensor readings: temperature, battery voltage and signal, along with the disconnected
 * state.
 */
namespace USPConf.Sensors
{
    public interface ISensorBaseInfo : IDisconnectableSensor, IChangable
    {
        int Temperature { get; set; }

        ushort BatteryVoltage { get; set; }

        int Signal { get; set; }
    }
}
