/*
 * Combined Tkam and Tkar devices present one device interface for a named device that may be
 * reachable over several connections. Every call is forwarded to PriorityDevice, which the base
 * class picks by connection preference when the object is built and again on each UpdateState. The
 * field is read when a call is made, so a call already started keeps the device it began with, and
 * later calls use whatever UpdateState last chose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Devices;
using USPConf.CombinedDevices;
using System.Threading;
using Devices.Tkam;
using Devices.Tkar;

internal class TkamCombinedDevice : DictCombinedDeviceBase<ITkamDevice>, ITkamDevice, IUpdatableFwDevice
{
    public TkamCombinedDevice(string deviceName, IDictionary<DeviceConnectionType, IDictionary<string, IDevice>> devices) : base(deviceName, devices)
    {
    }

    public Task<ReadableTkamParams> GetParamsAsync(params TkamParamCode[] paramCodes)
    {
        return this.PriorityDevice.GetParamsAsync(paramCodes);
    }

    public Task SetParamsAsync(WritableTkamParams tkamParams)
    {
        return this.PriorityDevice.SetParamsAsync(tkamParams);
    }

    public Task SetZeroAngle()
    {
        return this.PriorityDevice.SetZeroAngle();
    }

    /// <summary>
    /// The cast happens when the method is called, so an InvalidCastException is thrown directly to
    /// the caller if the current priority device does not support firmware updating.
    /// </summary>
    public Task UpdateFirmwareAsync(NLog.ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<Devices.Tkls.FwUpdatingProgress> progress)
    {
        // No await here, so the inner task is returned as is and its faults and cancellation pass
        // straight to the caller.
        return ((IUpdatableFwDevice)this.PriorityDevice)
            .UpdateFirmwareAsync(logger, version, content, cancellationToken, progress);
    }
}

internal class TkarCombinedDevice : DictCombinedDeviceBase<ITkarDevice>, ITkarDevice, IResettablePasswordDevice, IUpdatableFwDevice
{
    public TkarCombinedDevice(string deviceName, IDictionary<DeviceConnectionType, IDictionary<string, IDevice>> devices) : base(deviceName, devices)
    {
    }

    public Task<Rs485Settings> ReadRs485Settings()
    {
        return this.PriorityDevice.ReadRs485Settings();
    }

    public Task<byte> ReadAddress()
    {
        return this.PriorityDevice.ReadAddress();
    }

    public Task<List<AssignedDeviceInfo>> ReadSensors()
    {
        return this.PriorityDevice.ReadSensors();
    }

    public Task<List<int>> ReadFoundSensors()
    {
        return this.PriorityDevice.ReadFoundSensors();
    }

    public Task EnterPassword(string password)
    {
        return this.PriorityDevice.EnterPassword(password);
    }

    public Task Write(Rs485Settings settings)
    {
        return this.PriorityDevice.Write(settings);
    }

    /// <summary>
    /// This overload takes a single byte address; the one above takes RS-485 settings, and the one
    /// below takes a sensor list and returns a list from the device.
    /// </summary>
    public Task Write(byte address)
    {
        return this.PriorityDevice.Write(address);
    }

    public Task<List<AssignedDeviceInfo>> Write(List<AssignedDeviceInfo> devices)
    {
        return this.PriorityDevice.Write(devices);
    }

    public Task WritePassword(string oldPassword, string newPassword)
    {
        return this.PriorityDevice.WritePassword(oldPassword, newPassword);
    }

    /// <summary>
    /// Because of async/await, an InvalidCastException from the cast is stored in the returned task
    /// instead of being thrown at the call, unlike the Tkam version.
    /// </summary>
    public async Task UpdateFirmwareAsync(NLog.ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<Devices.Tkls.FwUpdatingProgress> progress)
    {
        await ((IUpdatableFwDevice)this.PriorityDevice)
            .UpdateFirmwareAsync(logger, version, content, cancellationToken, progress);
    }

    /// <summary>
    /// Both password-reset members cast the priority device at each call, so if UpdateState runs
    /// between them they may reach different connections.
    /// </summary>
    public Task<byte[]> GetHashToResetPasswordAsync()
    {
        return ((IResettablePasswordDevice)this.PriorityDevice).GetHashToResetPasswordAsync();
    }

    public Task<Devices.Tkls.Internal.InternalResult> ResetPasswordAsync(byte[] hash)
    {
        return ((IResettablePasswordDevice)this.PriorityDevice).ResetPasswordAsync(hash);
    }
}
