/*
 * Lets a control react when its parent's visibility changes.
 */
namespace USPConf.Controls
{
    public interface IParentDependentVisibilityControl
    {
        void OnParentVisibleChanged(bool visible);
    }
}
