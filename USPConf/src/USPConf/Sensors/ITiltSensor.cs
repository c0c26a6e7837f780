/*
 * A tilt reading with an availability flag and integer roll and pitch values.
 */
namespace USPConf.Sensors
{
    public interface ITiltSensor : IChangable
    {
        bool Available { get; set; }

        int Roll { get; set; }

        int Pitch { get; set; }
    }
}
