/*
 * Refreshes a Tkls sensor by reading parameters, and optionally LLS values, from the device held
 * by DeviceProvider, then hands the results to a subclass. UpdateAsync chooses the code list
 * through LoadParamsAsync and catches any read error. Each update ends with ApplyValues receiving
 * whatever was read plus a failure flag, and subclasses supply ParamCodes, Password and
 * ApplyValues.
 */
using System;
using System.Threading.Tasks;
using Devices.Tkls;
using NLog;

namespace USPConf.Sensors;

internal abstract class TklsSensor : UpdatableSensor, IPasswordProtectedTkls, IChangable
{
    protected readonly DeviceHolder<ITklsDevice> DeviceProvider;
    private bool readLlsValues;

    public bool ReadLlsValues
    {
        get => readLlsValues;
        set => readLlsValues = value;
    }

    private readonly TklsParamCode[] lswlParamCodes =
    {
        TklsParamCode.Temperature,
        TklsParamCode.Angle,
        TklsParamCode.Vibration,
        TklsParamCode.LastShockMod1,
        TklsParamCode.LastShockMod4,
        TklsParamCode.StatusMod2,
        TklsParamCode.ReleaseOutputDelayMod3,
        TklsParamCode.ReleaseOutputDelayMod2,
        TklsParamCode.Rtc1,
        TklsParamCode.Rtc2
    };

    public abstract TklsParamCode[] ParamCodes { get; }
    public abstract string Password { get; }
    /// <summary>
    /// Throws on a null provider, then stores it and registers it with BindingHelper together with
    /// Logger.
    /// </summary>
    protected TklsSensor(ILogger logger, DeviceHolder<ITklsDevice> deviceProvider) : base(logger) => BindingHelper.SetDeviceWrapper(Logger, DeviceProvider = deviceProvider ?? throw new ArgumentNullException(nameof(deviceProvider)));

    protected override async Task UpdateAsync()
    {
        var failed = false;
        TklsParams values = null;
        TklsLlsValues llsValues = null;
        // The device is read once into a local, so both reads below use the same instance.
        var device = DeviceProvider.Device;
        if (device != null)
        {
            try
            {
                values = await LoadParamsAsync(device);
                // The LLS read runs only after the parameters load, so a parameter failure skips
                // it and leaves llsValues null.
                if (ReadLlsValues)
                    llsValues = await device.GetLlsValues();
            }
            catch (Exception ex)
            {
                // Only these three connection-type exceptions mark the update as failed. Any other
                // exception is logged, and ApplyValues then gets failed = false with whatever
                // values were read before it was thrown.
                if (ex is Devices.Exceptions.NoResponseException or Devices.Exceptions.CantOpenPortException or Devices.Exceptions.CommandTimeoutInternetResponseException)
                    failed = true;
                Logger?.Error(ex, "Sensor info updating failed");
            }
        }
        else
        {
            Logger?.Error("Sensor info updating failed");
            failed = true;
        }
        // Reached on every path, including a missing device, so subclasses must handle null
        // parameters and null LLS values.
        ApplyValues(values, llsValues, failed);
    }

    protected abstract void ApplyValues(TklsParams p, TklsLlsValues l, bool b);

    protected async Task<TklsParams> LoadParamsAsync(ITklsDevice device)
    {
        // The LSWL firmware family answers to its own fixed code list; every other prefix uses the
        // subclass's ParamCodes.
        if (((Devices.IDevice)device).FirmwareVersion.Prefix == "LSWL")
        {
            return await device.GetParamsAsync(Password, lswlParamCodes);
        }
        return await device.GetParamsAsync(Password, ParamCodes);
    }
}
