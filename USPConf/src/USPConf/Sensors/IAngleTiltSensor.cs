/*
 * A tilt sensor that also exposes a settable decimal angle.
 */
namespace USPConf.Sensors
{
    public interface IAngleTiltSensor : ITiltSensor, IChangable
    {
        decimal Angle { get; set; }
    }
}
