using System.Windows.Forms;

/// <summary>
/// Abstract control used as base by all IValueHolder implementations
/// </summary>
internal abstract class ValueControlBase : USPConf.Controls.ResisableXtraUserControl, IValueHolder {
    /// <summary>
    /// Returns the current value of this setting.
    /// </summary>
    public abstract object Value { get; }
}

/// <summary>
/// Value control that holds no value.
/// </summary>
internal class NullValueControl : ValueControlBase {
    /// <summary>
    /// Returns the current value of this setting.
    /// </summary>
    public override object Value
    {
        // Always null, for settings that carry no value. Callers must accept null from Value.
        get { return null; }
    }
}
