/*
 * Keeps command ids for each device serial number. Each device's commands are returned as a set,
 * so no id repeats within one device.
 */
using System.Collections.Generic;

namespace USPConf.Controls
{
    public interface IDeviceCommandStorage
    {
        IList<int> GetDevicesSerialNumbers();

        HashSet<int> GetCommands(int serialNumber);

        void AddCommand(int serialNumber, int commandId);

        void RemoveCommand(int serialNumber, int commandId);
    }
}
