#region

using USPConf.Controls.Sensors;

#endregion

/// <remarks>
/// Панель параметров наклономера с вертикальным расположением элементов
/// </remarks>
internal class VerticalTiltSensorPanel : TiltSensorPanel
{
    /// <summary>
    /// Picks the vertical layout of the tilt sensor panel.
    /// </summary>
    protected override TiltSensorPanelBase CreatePanelBase()
    {
        return new VerticalTiltSensorPanelBase();
    }
}
