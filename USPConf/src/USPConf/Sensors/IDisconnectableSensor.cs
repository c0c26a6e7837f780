/*
 * A changeable sensor with a settable disconnected flag.
 */
namespace USPConf.Sensors
{
    public interface IDisconnectableSensor : IChangable
    {
        bool Disconnected { get; set; }
    }
}
