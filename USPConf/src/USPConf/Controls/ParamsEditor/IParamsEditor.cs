namespace USPConf.Controls.ParamsEditor
{
    /// <summary>
    /// Marks an editor of device parameters.
    /// </summary>
    public interface IParamsEditor
    {
    }
}
