/// <summary>
/// Something that can be told to refresh itself.
/// </summary>
internal interface IRefreshable
{
    void Refresh();
}
