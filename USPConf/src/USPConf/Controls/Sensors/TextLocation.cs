/*
 * Chooses between the default and a vertical text placement.
 */
namespace USPConf.Controls.Sensors
{
    public enum TextLocation
    {
        Default,
        Vertical
    }
}
