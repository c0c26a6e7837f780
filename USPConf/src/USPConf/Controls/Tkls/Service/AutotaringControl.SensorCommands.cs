/*
 * Sensor-side commands for the autotaring control: changing the autotaring state, starting or
 * pausing a run through runner objects, and clearing, reading or saving the collected taring
 * values. State changes go through SendParametersAsync, which sends the parameters with a password
 * and retries with a newly obtained one while the device returns an empty result. A password that
 * succeeds is stored for the device. The shared taringValues list is read and cleared only under
 * taringLock. Each device action first checks that a device is present and otherwise publishes a
 * warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Devices;
using Devices.Tkls;
using Devices.Tkls.Internal;

namespace USPConf.Controls.Tkls.Service
{
    internal partial class AutotaringControl : ControlBase, IParentDependentVisibilityControl
    {
        /// <summary>
        /// The overlay covers the control for the whole operation. Only after a successful send is
        /// the autotaring status read back, so the control shows the state the device now holds.
        /// </summary>
        private async Task SetAutotaringStateAsync(ITklsDevice device, AutotaringState status)
        {
            using (ControlDialogs.ShowOverlay(this))
            {
                var parameters = new TklsParams { AutotaringStatus = new AutotaringStatus { State = status } };
                var sent = await SendParametersAsync(device, parameters,
                    Properties.Resources.StatusMessageAutoTaringChangingState,
                    Properties.Resources.StatusMessageAutoTaringChangeStateError,
                    Properties.Resources.StatusMessageAutoTaringChangedStateSuccessfully);
                if (sent)
                    await device.GetParamsAsync(AppServices.PasswordStore.GetPassword(device), new[] { TklsParamCode.AutotaringStatus });
            }
        }

        /// <summary>
        /// Returns true only when the device accepts the parameters. The three messages are
        /// published before sending, on an exception and on success, in that order.
        /// </summary>
        private async Task<bool> SendParametersAsync(ITklsDevice device, TklsParams tklsParams, string statusMessage, string errorMessage, string warningMessage)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));
            if (tklsParams == null)
                throw new ArgumentNullException(nameof(tklsParams));

            // A true result here means the operation is reported cancelled and nothing is sent.
            if (TryGetTableFileName(device, out var password))
            {
                PublishText(Properties.Resources.StatusMessageOperationCancelled);
                return false;
            }

            // An empty result is treated as a wrong password. Each pass obtains a new value and
            // stops when that value is null, so the loop ends only on success, cancellation or an
            // exception.
            while (true)
            {
                PublishText(statusMessage);

                TklsParams result;
                try
                {
                    logger.Info("Parameters setting started");
                    result = await device.SetParamsAsync(password, tklsParams);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Parameters setting failed");
                    PublishError(ControlMode.Warning, errorMessage, ex);
                    return false;
                }

                // Checked after the await, so no messages or prompts appear once the control is
                // being disposed.
                if (IsDisposing())
                    return false;

                if (!result.IsEmpty)
                    break;

                logger.Warn("Parameters setting failed (incorrect password)");
                PublishInfo(ControlMode.Warning, Properties.Resources.StatusMessageIncorrectPasswordError, null);
                password = GetDefaultFileName();
                if (password == null)
                {
                    PublishText(Properties.Resources.StatusMessageOperationCancelled);
                    return false;
                }
            }

            logger.Info("Parameters setting completed");
            PublishText(warningMessage);
            // Saved only after success, so a rejected password never replaces the stored one.
            AppServices.PasswordStore.SavePassword(device, password);
            return true;
        }

        private async Task StartAutotaringAsync()
        {
            var runner = new AutotaringRunner { Owner = this, Device = Device?.Device };
            // The device is null both when the control has no device and when that device wraps
            // none; either case reports the sensor unavailable.
            if (runner.Device == null)
            {
                PublishInfo(ControlMode.Warning, Properties.Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            logger.Info("Start taring");
            await ControlDialogs.RunWithWaitCursorAsync(this, runner.RunAsync);
            // The table is read again from the sensor's first point, so a new run shows only its own points.
            await ClearTaringValuesAsync();
        }

        private async Task PauseAutotaringAsync()
        {
            var runner = new OffStateRunner { Owner = this, Device = Device?.Device };
            if (runner.Device == null)
            {
                PublishInfo(ControlMode.Warning, Properties.Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            logger.Info("Pause taring");
            await ControlDialogs.RunWithWaitCursorAsync(this, runner.SetOffStateAsync);
        }

        private async Task ClearTaringValuesAsync()
        {
            // This is the same lock used by GetTaringValuesAsync, so a clear cannot interleave
            // with a read.
            await taringLock.WaitAsync();
            try
            {
                taringValues.Clear();
            }
            finally
            {
                taringLock.Release();
            }
        }

        internal async Task<List<TaringValue>> GetTaringValuesAsync()
        {
            await taringLock.WaitAsync();
            try
            {
                // The mapped copy is built while the lock is held, so callers get a snapshot they
                // can use after it is released.
                return taringValues.Select(TaringValueMapping.Instance.ConvertValue).ToList();
            }
            finally
            {
                taringLock.Release();
            }
        }

        private async Task DownloadTaringValuesAsync()
        {
            var context = new ValueRefreshContext { Owner = this, Device = Device?.Device };
            if (context.Device == null)
            {
                PublishInfo(ControlMode.Warning, Properties.Resources.StatusMessageSensorUnavailable, null);
                return;
            }

            context.Values = await GetTaringValuesAsync();
            // An empty snapshot stops with a warning instead of saving an empty table.
            if (!context.Values.Any())
            {
                PublishInfo(ControlMode.Warning, Properties.Resources.StatusMessageTaringTableEmpty, null);
                return;
            }

            await ControlDialogs.RunWithWaitCursorAsync(this, context.SaveValuesAsync);
        }
    }
}
