using System;
using Devices.Tkls;

/// <summary>
/// Runs a reply's parameter block through the emulator to tell whether the sensor accepted it.
/// </summary>
class TklsParamsValidator
{
    public TaringStatus Validate(byte[] bytesValue)
    {
        TklsParams tklsParams;

        try
        {
            tklsParams = this.ParseParams(bytesValue);
        }
        catch (Exception)
        {
            // Any parse failure, of whatever type, is reported as Error rather than thrown.
            return TaringStatus.Error;
        }

        // Empty params returned from the emulator mean the sensor rejected the password, and
        // non-empty params map to Ok.
        return tklsParams.IsEmpty
            ? TaringStatus.IncorrectPassword
            : TaringStatus.Ok;
    }

    public TklsParams ParseParams(byte[] bytesValue)
    {
        using(var tklsDevice = new EmulatorTklsDevice(bytesValue))
        {
            // .Result blocks the caller until the emulator finishes, and a failure surfaces as an
            // AggregateException that Validate catches.
            return tklsDevice.SetParamsAsync(string.Empty, new TklsParams()).Result;
        }
    }
}
