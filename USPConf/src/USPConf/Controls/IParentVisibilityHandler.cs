namespace USPConf.Controls
{
    /// <summary>
    /// Marks a control whose content follows its parent's visibility.
    /// </summary>
    public interface IParentVisibilityHandler : IParentDependentVisibilityControl
    {
    }
}
