/// <summary>
/// Exposes a read-only value typed only as object.
/// </summary>
internal interface IValueHolder
{
    object Value { get; }
}
