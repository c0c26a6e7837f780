namespace USPConf.Sensors
{
    /// <summary>
    /// TKLS sensor as the liquid panels show it: level values, state and errors in one interface.
    /// </summary>
    public interface ITklsSensor : ILiquidSensor, ITklsSensorInfo
    {
    }
}
