/*
 * Attaches a "Device" property that describes a device to NLog loggers. It can set the property on
 * the logger itself with SetProperty, or return a derived logger that carries it with
 * WithProperty. The wrapper overloads unwrap a DeviceHolder and forward to the device overloads,
 * and Values builds the text. Only NLog Logger instances are changed.
 */
using Devices;
using NLog;

internal static class BindingHelper
{
    private const string NoneValue = "<null>";

    #region Использование глобального свойства

    public static void SetDeviceWrapper<T>(this ILogger subject, DeviceHolder<T> value) where T : IDevice
    {
        if(value is null)
        {
            SetDevice(subject, null);
            return;
        }

        SetDevice(subject, value.Device);
    }

    public static void SetDevice(this ILogger subject, IDevice value)
    {
        (subject as Logger)?.SetProperty("Device", Values(value));
    }

    #endregion

    #region Использование локального свойства

    public static ILogger WithDeviceWrapper<T>(this ILogger subject, DeviceHolder<T> value) where T : IDevice
    {
        if(value is null)
            return WithDevice(subject, null);

        return WithDevice(subject, value.Device);
    }

    public static ILogger WithDevice(this ILogger subject, IDevice value)
    {
        // If the subject is not an NLog Logger, the caller gets the subject back unchanged, so the
        // result is never null for a non-null subject.
        return ((subject as Logger)?.WithProperty("Device", Values(value))) ?? subject;
    }

    #endregion

    #region Обработка свойства

    private static string Values(IDevice value)
    {
        // A null device is written as the placeholder. Otherwise the name, firmware version and
        // connection type are joined with ", ".
        return value is null ? NoneValue : $"{ value.Name }, { value.FirmwareVersion }, { value.ConnectionType }";
    }

    #endregion
}
