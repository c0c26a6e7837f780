/// <summary>
/// Closed is the default value of an unset valve state.
/// </summary>
internal enum ValveState
{
    Closed,
    Open
}
