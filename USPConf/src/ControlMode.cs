/// <summary>
/// None is the default value of an unset kind.
/// </summary>
internal enum ControlMode
{
    None,
    Manual,
    Automatic,
    Error,
    Warning,
    Failure,
    MessageBox,
    Configuration
}
