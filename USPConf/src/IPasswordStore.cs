using Devices;

/// <summary>
/// Keeps the password of each device between sessions.
/// </summary>
internal interface IPasswordStore
{
    string GetPassword(IDevice device);

    void SavePassword(IDevice device, string password);

    void RemoveSavedDevicePassword(IDevice device);
}
