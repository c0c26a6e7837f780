/*
 * Gives the taring direction, either filling or draining.
 */
namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    internal enum AutoManualTaringDirection
    {
        Fill,
        Drain
    }
}
