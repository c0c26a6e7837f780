#region

using USPConf.Controls.Sensors;

#endregion

/// <remarks>
/// Панель параметров наклономера в угловой системе с вертикальным расположением элементов
/// </remarks>
internal class VerticalAngleTiltSensorPanel : AngleTiltSensorPanel
{
    /// <summary>
    /// The vertical layout is chosen here; the rest of the panel behaviour is inherited.
    /// </summary>
    protected override AngleTiltSensorPanelBase CreatePanelBase()
    {
        return new VerticalAngleTiltSensorPanelBase();
    }
}
