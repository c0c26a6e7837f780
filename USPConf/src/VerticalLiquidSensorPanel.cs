#region

using USPConf.Controls.Sensors;

#endregion

/// <remarks>
/// Панель параметров датчика жидкости с вертикальным расположением элементов
/// </remarks>
internal class VerticalLiquidSensorPanel : LiquidSensorPanel
{
    /// <summary>
    /// Picks the vertical layout of the liquid sensor panel.
    /// </summary>
    protected override LiquidSensorPanelBase CreatePanelBase()
    {
        return new VerticalLiquidSensorPanelBase();
    }
}
