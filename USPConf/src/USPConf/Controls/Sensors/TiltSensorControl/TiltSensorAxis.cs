/*
 * Names the roll and pitch tilt axes, each with a negated counterpart.
 */
namespace USPConf.Controls.Sensors.TiltSensorControl
{
    public enum TiltSensorAxis
    {
        Roll,
        NegativeRoll,
        Pitch,
        NegativePitch
    }
}
