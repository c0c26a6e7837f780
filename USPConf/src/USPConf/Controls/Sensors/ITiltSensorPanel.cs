namespace USPConf.Controls.Sensors
{
    /// <summary>
    /// Marks a panel that shows the roll and pitch of a tilt sensor.
    /// </summary>
    public interface ITiltSensorPanel
    {
    }
}
