/// <summary>
/// The output of a TKAM sensor an editor works on; First is the default value.
/// </summary>
internal enum PumpState
{
    First,
    Second
}
