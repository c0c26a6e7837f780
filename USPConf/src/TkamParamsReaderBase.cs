/*
 * Each time the UpdatableSensor base runs UpdateAsync, this reads the ParamCodes that a derived
 * class names from the TKAM device currently in the holder. It then hands the outcome to
 * OnParamsLoaded, which is called on every update. The result is null when there is no device or
 * the read threw.
 */
using System;
using System.Threading.Tasks;
using Devices.Tkam;
using NLog;

internal abstract class TkamParamsReaderBase : UpdatableSensor
{
    protected readonly DeviceHolder<ITkamDevice> DeviceProvider;

    protected TkamParamsReaderBase(ILogger log, DeviceHolder<ITkamDevice> deviceProvider) : base(log)
    {
        if (deviceProvider == null)
            throw new ArgumentNullException("deviceProvider");
        DeviceProvider = deviceProvider;

        BindingHelper.SetDeviceWrapper(Logger, DeviceProvider);
    }
    
    protected abstract void OnParamsLoaded(ReadableTkamParams result, bool notResponce);

    public abstract TkamParamCode[] ParamCodes { get; }

    protected override async Task UpdateAsync()
    {
        ReadableTkamParams result = null;
        var notResponce = false;

        var device = DeviceProvider.Device;
        if (device == null)
            notResponce = true;
        else
        {
            try
            {
                result = await ReadParamsAsync(device);
            }
            catch (Exception ex)
            {
                // Only these three exception types set notResponce, so the handler can tell a
                // silent device from other failures, which also give null but with the flag false.
                if (ex is Devices.Exceptions.NoResponseException ||
                    ex is Devices.Exceptions.CantOpenPortException ||
                    ex is Devices.Exceptions.CommandTimeoutInternetResponseException)
                    notResponce = true;

                Logger?.Error(ex, $"{ex.GetType().Name}, {device.Name}, {device.FirmwareVersion}, {device.ConnectionType}");
            }
        }

        OnParamsLoaded(result, notResponce);
    }

    protected async Task<ReadableTkamParams> ReadParamsAsync(ITkamDevice device)
    {
        return await device.GetParamsAsync(ParamCodes);
    }
}
