/*
 * Writes configuration parameters and taring tables to a TKLS device on behalf of a UI control.
 * Each write runs under an overlay, logs its progress and publishes status text. A rejected
 * password leads to a dialog prompt and a recursive retry that repeats the whole method, so
 * attempts continue until one succeeds or the user cancels. After a successful write the password
 * is saved to the application password store. If the control is disposing once the device call
 * returns, the results are not reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Devices.Exceptions;
using Devices.Tkls;
using Devices.Tkls.Air;
using Devices.Tkls.Internal;

using NLog;

using USPConf.Properties;

internal static class DeviceWriteExtensions
{
    /// <summary>
    /// Checked only on the parameter path: after a failed write with this password, a read with it
    /// tells a wrong password apart from a device that still accepts this one.
    /// </summary>
    private const string DefaultDevicePassword = "testtest";

    /// <summary>
    /// Returns the device's result on success, or null on cancel or error. When the default
    /// password can still read, it returns a built result carrying that password. If the control is
    /// disposing, it returns the raw device result.
    /// </summary>
    public static Task<TklsParams> WriteParamsAsync(this ControlBase @this, ILogger logger, ITklsDevice device, TklsParams writableTklsParams, string password, string passwordSource)
    {
        // The argument checks run inside the async local function, so null arguments fault the
        // returned task instead of throwing at the call.
        return __Hidden();

        async Task<TklsParams> __Hidden()
        {
            if (device is null)
                throw new ArgumentNullException(nameof(device));

            if (writableTklsParams is null)
                throw new ArgumentNullException(nameof(writableTklsParams));

            TklsParams written = null;

            // Devices whose firmware prefix equals this fixed value get the parameters repacked
            // into a TklsAirParams before they are sent.
            bool deviceHasAutoSettingsValidation = device.FirmwareVersion.Prefix == "LSWL";

            // With no password from either source, the user is asked. An empty answer cancels and
            // returns null. Otherwise the recursive call has a password and skips this block.
            if (password == null && writableTklsParams.Password == null)
            {
                password = ControlDialogs.ShowPasswordDialog(@this, passwordSource);
                if (string.IsNullOrEmpty(password))
                {
                    @this.PublishText(Resources.StatusMessageOperationCancelled);
                    return written;
                }
                else
                {
                    return await @this.WriteParamsAsync(logger, device, writableTklsParams, password, passwordSource);
                }
            }

            @this.PublishText(Resources.StatusMessageConfigWriting);

            // A password passed as an argument takes precedence over the one stored on the
            // parameters.
            if (password == null)
                password = writableTklsParams.Password;

            TklsParams writeResult = null;
            try
            {
                // The overlay is disposed when the using block ends, and also when an exception
                // leaves it, before the catch below runs.
                using (ControlDialogs.ShowOverlay(@this))
                {
                    logger.Info("Settings writing started");

                    var sentTklsParams = writableTklsParams;
                    if (deviceHasAutoSettingsValidation)
                    {
                        var data = new TklsAirParams();
                        data.WriteParams(writableTklsParams);
                        sentTklsParams = data;
                    }

                    writeResult = await device.SetParamsAsync(password, sentTklsParams);
                    var writeResponse = writeResult.ToArray();
                    var localParams = sentTklsParams.ToArray();


                    // An empty result means the device rejected the password and is handled
                    // further down. A non-empty reply must match the sent bytes exactly. A
                    // mismatch throws into the catch, which returns null.
                    if (!writeResult.IsEmpty &&
                        !writeResponse.SequenceEqual(localParams))
                    {
                        throw new CheckResponseException();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Settings writing failed");
                @this.PublishError(ControlMode.Error, Resources.StatusMessageConfigWritingError, ex);
                return written;
            }


            // While disposing, the result goes back unprocessed, even an empty one, and neither
            // the parameters nor the password store are updated.
            if (@this.IsDisposing())
                return writeResult;

            if (!writeResult.IsEmpty)
            {
                logger.Info("Settings writing completed");

                // Stores the working password on the caller's object, so a later call with a null
                // password reuses it.
                writableTklsParams.Password = password;

                // если прибор вернул новый пароль, используется он, если нет — тот, что был передан
                if (!string.IsNullOrEmpty(writeResult.Password))
                    AppServices.PasswordStore.SavePassword(device, writeResult.Password);
                else
                    AppServices.PasswordStore.SavePassword(device, password);

                @this.PublishText(Resources.StatusMessageConfigWrittenSuccessfully);
                return writeResult;
            }
            else
            {
                logger.Warn("Settings writing failed (incorrect password)");

                if (password == DefaultDevicePassword)
                {
                    logger.Info("Checking default password...");

                    TklsParams magicParameters;
                    try
                    {
                        // Reads one parameter code with the default password. A non-empty reply
                        // means the password still works for reading even though the write was
                        // refused.
                        magicParameters = await device.GetParamsAsync(DefaultDevicePassword, new[] { (TklsParamCode)18 });
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Checking default password failed");
                        @this.PublishError(ControlMode.Error, Resources.StatusMessageConfigWritingError, ex);
                        return written;
                    }

                    if (magicParameters != null && !magicParameters.IsEmpty)
                    {
                        logger.Info("Device has default password");
                        // Builds a non-null result from the caller's own parameter bytes plus the
                        // default password, while the error status asks the user to change the
                        // password.
                        writeResult = new TklsParams(writableTklsParams.ToArray(), 0);
                        writeResult.Password = DefaultDevicePassword;
                        @this.PublishInfo(ControlMode.Error, Resources.StatusMessageConfigWritingErrorChangePassword, null);

                        return writeResult;
                    }
                }

                @this.PublishInfo(ControlMode.Error, Resources.StatusMessageIncorrectPasswordError, null);

                // Before prompting, this retries once with the password stored on the parameters
                // if it differs from the one that just failed. When that retry also fails, the two
                // passwords match and the dialog is shown instead.
                if (password != writableTklsParams.Password)
                {
                    if (writableTklsParams.Password != null)
                        return await @this.WriteParamsAsync(logger, device, writableTklsParams, writableTklsParams.Password, passwordSource);
                }

                // Each answer starts a new recursive call, so the nesting depth grows with every
                // wrong password entered.
                password = ControlDialogs.ShowPasswordDialog(@this, passwordSource);
                if (string.IsNullOrEmpty(password))
                {
                    @this.PublishText(Resources.StatusMessageOperationCancelled);
                    return written;
                }

                return await @this.WriteParamsAsync(logger, device, writableTklsParams, password, passwordSource);
            }
        }
    }

    /// <summary>
    /// Reports failures through status messages and logging only. The task completes normally on
    /// errors and on cancellation.
    /// </summary>
    public static Task WriteTaringTableAsync(this ControlBase @this, ILogger logger, ITklsDevice device, IList<TaringValue> taringTable, string password, string passwordSource)
    {
        return __Hidden();

        async Task __Hidden()
        {
            // An empty table is never sent: a single zero entry is added, and this changes the
            // caller's list in place.
            if (taringTable.Count == 0)
                taringTable.Add(new TaringValue(0.0m, 0));

            // Unlike the parameter path, an empty string here also triggers the prompt.
            if (string.IsNullOrEmpty(password))
            {
                password = ControlDialogs.ShowPasswordDialog(@this, passwordSource);
                if (string.IsNullOrEmpty(password))
                {
                    @this.PublishText(Resources.StatusMessageOperationCancelled);
                    return;
                }
            }

            using (var overlay = ControlDialogs.ShowOverlay(@this))
            {
                InternalResult writeResult;
                try
                {
                    try
                    {
                        logger.Info("Taring table writing started");

                        writeResult = await device.SetTaringTable(password, taringTable);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Taring table writing failed");
                        @this.PublishInfo(ControlMode.Error, Resources.StatusMessageTaringTableSaveError, null);
                        return;
                    }
                }
                finally
                {
                    // Closes the overlay right after the device call, so it is gone before a
                    // status is published or the password dialog appears.
                    overlay.Close2();
                }


                if (@this.IsDisposing())
                    return;

                // Only Complete saves the password. NotComplete is treated as a wrong password and
                // leads to a prompt and retry. Any other value is logged by name and reported as a
                // save error.
                switch (writeResult)
                {
                    case InternalResult.Complete:
                        logger.Info("Taring table writing completed");
                        @this.PublishText(Resources.StatusMessageTaringTableSavedSuccessfully);
                        AppServices.PasswordStore.SavePassword(device, password);

                        break;

                    case InternalResult.NotComplete:
                        logger.Warn("Taring table writing failed (incorrect password)");

                        {
                            @this.PublishInfo(ControlMode.Error, Resources.StatusMessageIncorrectPasswordError, null);

                            password = ControlDialogs.ShowPasswordDialog(@this, passwordSource);
                            if (string.IsNullOrEmpty(password))
                            {
                                @this.PublishText(Resources.StatusMessageOperationCancelled);
                                return;
                            }

                            // The retry is awaited here, so the nested call runs while this call's
                            // using block is still open.
                            await @this.WriteTaringTableAsync(logger, device, taringTable, password, passwordSource);
                        }
                        break;

                    default:
                        logger.Warn("Taring table writing failed: " + writeResult.ToString());
                        @this.PublishInfo(ControlMode.Error, Resources.StatusMessageTaringTableSaveError, null);
                        break;
                }
            }
        }
    }
}
