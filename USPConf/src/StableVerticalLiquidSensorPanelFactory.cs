/// <summary>
/// Makes the vertical liquid sensor panel build a new StableVerticalLiquidSensorPanelBase each time
/// CreatePanelBase is called.
/// </summary>
internal class StableVerticalLiquidSensorPanelFactory : VerticalLiquidSensorPanel
{
    protected override USPConf.Controls.Sensors.LiquidSensorPanelBase CreatePanelBase()
    {
        return new USPConf.Controls.Sensors.StableVerticalLiquidSensorPanelBase();
    }
}
