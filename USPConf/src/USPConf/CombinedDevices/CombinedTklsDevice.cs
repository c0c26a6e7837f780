/*
 * Combined Tkls device that forwards each call to the connection-preferred device chosen by
 * DictCombinedDeviceBase. This covers password-protected parameter reads and writes, log records,
 * taring tables, password reset and firmware updates. The optional interfaces are reached by
 * casting the current priority device at call time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devices;
using Devices.Tkls;
using Devices.Tkls.Internal;
using NLog;

namespace USPConf.CombinedDevices
{
  public class CombinedTklsDevice : DictCombinedDeviceBase<ITklsDevice>, ITklsDevice, IResettablePasswordDevice, IUpdatableFwDevice
  {
    /// <summary>
    /// Evaluated on every read, so after UpdateState it reflects the newly chosen device.
    /// </summary>
    public PeripheralsInfo PeripheralsInfo => this.PriorityDevice.PeripheralsInfo;

    public CombinedTklsDevice(string deviceName, IDictionary<DeviceConnectionType, IDictionary<string, IDevice>> devices) : base(deviceName, devices)
    {
    }

    public Task<TklsLlsValues> GetLlsValues() => this.PriorityDevice.GetLlsValues();

    public Task<TklsParams> GetParamsAsync(string password, IEnumerable<TklsParamCode> parameters) => this.PriorityDevice.GetParamsAsync(password, parameters);

    public Task<TklsParams> SetParamsAsync(string password, TklsParams tklsParams) => this.PriorityDevice.SetParamsAsync(password, tklsParams);

    public Task<byte[]> GetHashToResetPasswordAsync() => ((IResettablePasswordDevice)this.PriorityDevice).GetHashToResetPasswordAsync();

    /// <summary>
    /// If the priority device does not implement IResettablePasswordDevice, the cast throws
    /// synchronously when this is called.
    /// </summary>
    public Task<InternalResult> ResetPasswordAsync(byte[] hash) => ((IResettablePasswordDevice)this.PriorityDevice).ResetPasswordAsync(hash);

    /// <summary>
    /// Awaited, so a failed cast surfaces through the returned task rather than at the call.
    /// </summary>
    public async Task UpdateFirmwareAsync(ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<FwUpdatingProgress> progress) => await ((IUpdatableFwDevice)this.PriorityDevice).UpdateFirmwareAsync(logger, version, content, cancellationToken, progress);

    public Task<IList<DeviceLogRecord>> GetLogRecordsAsync() => this.PriorityDevice.GetLogRecordsAsync();

    public Task<InternalResult> ClearLogAsync(string password) => this.PriorityDevice.ClearLogAsync(password);

    public Task<IList<TaringValue>> GetTaringTable() => this.PriorityDevice.GetTaringTable();

    /// <summary>
    /// offset and count are passed on unchanged; no range check is done here.
    /// </summary>
    public Task<IList<AutoTaringValue>> GetAutoTaringTable(int offset, int count) => this.PriorityDevice.GetAutoTaringTable(offset, count);

    public Task<InternalResult> SetTaringTable(string password, ICollection<TaringValue> taringValues) => this.PriorityDevice.SetTaringTable(password, taringValues);
  }
}
