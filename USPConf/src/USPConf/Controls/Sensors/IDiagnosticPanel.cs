/*
 * Lets a panel switch itself to its diagnostic design.
 */
namespace USPConf.Controls.Sensors
{
    public interface IDiagnosticPanel
    {
        void ActivateDiagnosticDesign();
    }
}
