/// <summary>
/// Manual is the default value of an unset mode.
/// </summary>
internal enum ControlMode
{
    Manual,
    Automatic
}
