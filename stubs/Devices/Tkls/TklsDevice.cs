// Stands in for the sensor library's TKLS device API (Devices.Tkls): the device contract, the
// simulated TKLS link and the emulator that decodes a relayed reply.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Devices.Exceptions;
using Devices.Simulation;
using Devices.Tkls.Internal;
using NLog;
using Newtonsoft.Json.Linq;

namespace Devices.Tkls
{
    public interface ITklsDevice : IDevice
    {
        PeripheralsInfo PeripheralsInfo { get; }

        Task<TklsParams> GetParamsAsync(string password, IEnumerable<TklsParamCode> parameters);

        Task<TklsParams> SetParamsAsync(string password, TklsParams tklsParams);

        Task<TklsLlsValues> GetLlsValues();

        Task<IList<DeviceLogRecord>> GetLogRecordsAsync();

        Task<InternalResult> ClearLogAsync(string password);

        Task<IList<TaringValue>> GetTaringTable();

        Task<IList<AutoTaringValue>> GetAutoTaringTable(int offset, int count);

        Task<InternalResult> SetTaringTable(string password, ICollection<TaringValue> taringValues);
    }

    /// <summary>A simulated TKLS sensor reached over one link.</summary>
    internal class SimTklsDevice : SimDevice, ITklsDevice, IUpdatableFwDevice, IResettablePasswordDevice
    {
        public SimTklsDevice(SimSensor sensor, DeviceConnectionType connectionType, string link) : base(sensor, connectionType, link)
        {
        }

        public PeripheralsInfo PeripheralsInfo => Sensor.Peripherals;

        public async Task<TklsParams> GetParamsAsync(string password, IEnumerable<TklsParamCode> parameters)
        {
            await ExchangeAsync();
            return Sensor.ReadParams(password, parameters);
        }

        public async Task<TklsParams> SetParamsAsync(string password, TklsParams tklsParams)
        {
            if (tklsParams == null)
                throw new ArgumentNullException(nameof(tklsParams));
            await ExchangeAsync();
            return Sensor.WriteParams(password, tklsParams);
        }

        public async Task<TklsLlsValues> GetLlsValues()
        {
            await ExchangeAsync();
            return Sensor.GetLlsValues();
        }

        public async Task<IList<DeviceLogRecord>> GetLogRecordsAsync()
        {
            await ExchangeAsync();
            return Sensor.GetLog();
        }

        public async Task<InternalResult> ClearLogAsync(string password)
        {
            await ExchangeAsync();
            return Sensor.ClearLog(password);
        }

        public async Task<IList<TaringValue>> GetTaringTable()
        {
            await ExchangeAsync();
            return Sensor.GetTaringTable();
        }

        public async Task<IList<AutoTaringValue>> GetAutoTaringTable(int offset, int count)
        {
            await ExchangeAsync();
            return Sensor.GetAutoTaringTable(offset, count);
        }

        public async Task<InternalResult> SetTaringTable(string password, ICollection<TaringValue> taringValues)
        {
            if (taringValues == null)
                throw new ArgumentNullException(nameof(taringValues));
            await ExchangeAsync();
            return Sensor.SetTaringTable(password, taringValues);
        }

        public async Task UpdateFirmwareAsync(ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<FwUpdatingProgress> progress)
        {
            await ExchangeAsync();
            logger?.Info("{0}: firmware update, {1} bytes", Name, content?.Length ?? 0);
            await Sensor.UpdateFirmwareAsync(version, content, cancellationToken, progress);
        }

        public async Task<byte[]> GetHashToResetPasswordAsync()
        {
            await ExchangeAsync();
            return Sensor.GetHashToResetPassword();
        }

        public async Task<InternalResult> ResetPasswordAsync(byte[] hash)
        {
            await ExchangeAsync();
            return Sensor.ResetPassword(hash);
        }
    }

    /// <summary>
    /// Answers a write the way the sensor did in a relayed reply: the reply is the UTF-8 JSON
    /// { "Result": "Ok", "Params": { ... } } or { "Result": "IncorrectPassword" }.
    /// </summary>
    public class EmulatorTklsDevice : IDisposable
    {
        private readonly byte[] reply;

        public EmulatorTklsDevice(byte[] reply)
        {
            this.reply = reply ?? throw new ArgumentNullException(nameof(reply));
        }

        /// <summary>
        /// The parameters the sensor answered; empty when it answered none or refused the
        /// password (the program reads empty parameters as a wrong password).
        /// </summary>
        public Task<TklsParams> SetParamsAsync(string password, TklsParams tklsParams)
        {
            try
            {
                var answer = JObject.Parse(Encoding.UTF8.GetString(reply));
                var result = (string)answer["Result"];
                if (result == "IncorrectPassword")
                    return Task.FromResult(new TklsParams());
                if (result != "Ok")
                    throw new CheckResponseException();
                var block = answer["Params"] as JObject;
                var answered = block == null ? new TklsParams() : new TklsParams(block);
                answered.SetFirmwareVersion(tklsParams?.FirmwareVersion);
                return Task.FromResult(answered);
            }
            catch (Exception ex)
            {
                return Task.FromException<TklsParams>(ex);
            }
        }

        public void Dispose()
        {
        }
    }
}
