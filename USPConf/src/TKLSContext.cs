using System;

/// <summary>
/// What a JSON profile is written for: program version, sensor serial number and firmware. It is
/// handed to the serializer as the streaming context.
/// </summary>
internal class TKLSContext
{
    public TKLSContext(Version version, int serialNumber, string firmwareVersion)
    {
        Version = version;
        SerialNumber = serialNumber;
        FirmwareVersion = firmwareVersion;
    }

    public Version Version { get; }

    public int SerialNumber { get; }

    public string FirmwareVersion { get; }
}
