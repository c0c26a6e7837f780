/// <summary>
/// Hands out the object that can be refreshed.
/// </summary>
internal interface IRefreshProvider
{
    IRefreshable GetRefreshable();
}
