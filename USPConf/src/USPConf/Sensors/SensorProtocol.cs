/*
 * Lists the three sensor protocol variants by name.
 */
namespace USPConf.Sensors
{
    public enum SensorProtocol
    {
        AGHIP,
        AGHIP1,
        AGHIP2
    }
}
