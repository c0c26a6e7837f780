/*
 * Keeps the devices found by scans, grouped by connection type and keyed by name, and builds from
 * them a list of combined devices that outside code reads through a synchronized binding list. A
 * scan cycle begins with EnsureConnectionEntries or with the first UpdateDevices call, either of
 * which sets isUpdating. Each UpdateDevices call merges one scan's results under updateSemaphore.
 * RefreshCombinedDevices ends the cycle by dropping devices of each non-RS-485 type whose names
 * are not in seenDevices, while RS-485 devices instead expire by timestamp in
 * UpdateExpiringDevices. After each merge or refresh, combined devices reporting IsEmpty are
 * removed and the rest have UpdateState called.
 */
using Devices;
using DevExpress.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using USPConf.CombinedDevices;

internal class DeviceRegistry {
    /// <summary>
    /// Binary semaphore that serializes UpdateDevices and RefreshCombinedDevices; it is not
    /// reentrant, so a second Wait blocks until the holder releases it.
    /// </summary>
    private readonly SemaphoreSlim updateSemaphore = new SemaphoreSlim(1);
    /// <summary>
    /// Names recorded per connection type by AddDevices; RefreshCombinedDevices keeps in
    /// devicesByType only the names found here. Only the first device object for a name is stored,
    /// and access outside ClearDevices is under a lock on this dictionary.
    /// </summary>
    private readonly Dictionary<DeviceConnectionType, Dictionary<string, IDevice>> seenDevices = new Dictionary<DeviceConnectionType, Dictionary<string, IDevice>>();
    /// <summary>
    /// Time in milliseconds an RS-485 device may go unreported before UpdateExpiringDevices
    /// disposes it.
    /// </summary>
    private const int DeviceTimeoutMs = 20000;
    /// <summary>
    /// One name-keyed dictionary per member returned by GetConnectionTypes, built once in the
    /// constructor; each inner dictionary also serves as the lock for its own contents.
    /// </summary>
    private readonly Dictionary<DeviceConnectionType, IDictionary<string, IDevice>> devicesByType;
    /// <summary>
    /// The same dictionary object as devicesByType[Rs485], so locking either one excludes the
    /// other.
    /// </summary>
    private readonly IDictionary<string, IDevice> expiringDevices;
    /// <summary>
    /// Time each RS-485 name was last reported, compared against DeviceTimeoutMs.
    /// </summary>
    private readonly Dictionary<string, DateTime> lastSeen = new Dictionary<string, DateTime>();
    /// <summary>
    /// True from the start of a scan cycle until the end of RefreshCombinedDevices, which does
    /// nothing while it is false.
    /// </summary>
    private volatile bool isUpdating;
    /// <summary>
    /// Combined devices, one per distinct name; this class changes the list directly, while outside
    /// code sees it through synchronizedCombinedDevices.
    /// </summary>
    private readonly BindingList<CombinedDeviceBase> combinedDevices;
    private BindingList<CombinedDeviceBase> CombinedDeviceList {
        get {
            return combinedDevices;
        }
    }

    private readonly SynchronizedBindingList<CombinedDeviceBase> synchronizedCombinedDevices;
    public SynchronizedBindingList<CombinedDeviceBase> SynchronizedCombinedDevices {
        get {
            return synchronizedCombinedDevices;
        }
    }

    public DeviceRegistry(SynchronizationContext synchContext) {
        combinedDevices = new BindingList<CombinedDeviceBase>();
        devicesByType = CreateDeviceDictionaries();
        expiringDevices = devicesByType[DeviceConnectionType.Rs485];
        // Wraps the same list instance, so changes made through CombinedDeviceList appear in the
        // public view.
        synchronizedCombinedDevices = new SynchronizedBindingList<CombinedDeviceBase>(CombinedDeviceList, synchContext);
    }

    private static IEnumerable<DeviceConnectionType> GetConnectionTypes() {
        // Every declared member except None; each becomes a key of devicesByType.
        return Enum.GetValues(typeof(DeviceConnectionType)).OfType<DeviceConnectionType>().Where(q => q != DeviceConnectionType.None);
    }

    private static Dictionary<DeviceConnectionType, IDictionary<string, IDevice>> CreateDeviceDictionaries() {
        var connectionTypes = GetConnectionTypes().ToArray();
        var result = new Dictionary<DeviceConnectionType, IDictionary<string, IDevice>>(connectionTypes.Length);
        foreach (var connectionType in connectionTypes) {
            result.Add(connectionType, new Dictionary<string, IDevice>());
        }
        return result;
    }

    /// <summary>
    /// Starts a scan cycle and creates an empty seen entry for each type whose flag is set; for
    /// example Udp | Serial creates two entries. A call made while a cycle is already running
    /// returns at once and adds nothing.
    /// </summary>
    public void EnsureConnectionEntries(DeviceConnectionType connectionTypes) {
        if (isUpdating) return;
        isUpdating = true;
        lock (seenDevices) {
            foreach (var connectionType in GetConnectionTypes().Where(q => connectionTypes.HasFlag(q))) {
                if (!seenDevices.ContainsKey(connectionType)) {
                    seenDevices.Add(connectionType, new Dictionary<string, IDevice>());
                }
            }
        }
    }

    /// <summary>
    /// Ends a scan cycle: syncs each non-RS-485 type with its seen entry, prunes empty combined
    /// devices, updates the states of the rest and clears isUpdating. Types with no seen entry are
    /// left untouched.
    /// </summary>
    public void RefreshCombinedDevices() {
        if (!isUpdating) return;
        try {
            updateSemaphore.Wait();
            lock (seenDevices) {
                foreach (var connectionType in GetConnectionTypes()) {
                    // RS-485 devices leave by their own timeout (UpdateExpiringDevices), not here.
                    if (connectionType == DeviceConnectionType.Rs485 || !seenDevices.TryGetValue(connectionType, out var seen)) continue;
                    var devices = devicesByType[connectionType];
                    lock (devices) {
                        // Disposes and removes the devices of this type that were not recorded as
                        // seen during the cycle.
                        devices.Where(q => !seen.ContainsKey(q.Key)).ToList().ForEach(q => { q.Value.Dispose(); devices.Remove(q.Key); });
                        // Adds back seen devices missing from the type's dictionary, keeping any
                        // object already stored under that name.
                        foreach (var device in seen.Values) {
                            if (!devices.ContainsKey(device.Name)) {
                                devices.Add(device.Name, device);
                            }
                        }
                    }
                }
            }
            RemoveEmptyCombinedDevices();
            foreach (var test in CombinedDeviceList) {
                test.UpdateState();
            }
        }
        finally {
            updateSemaphore.Release();
        }

        isUpdating = false;
    }

    /// <summary>
    /// Merges one scan's results; connectionType None applies the list to every type, otherwise
    /// only to the types whose flags are set. Within each type, devices whose own ConnectionType
    /// differs are ignored. A null list still creates each selected type's seen entry without
    /// adding names to it.
    /// </summary>
    public void UpdateDevices(IList<IDevice> devices, DeviceConnectionType connectionType) {
        bool startedUpdate = false;
        try {
            updateSemaphore.Wait();
            if (!isUpdating) {
                // A call made outside a cycle starts one; with the zero default value HasFlag
                // matches no nonzero member, so this mainly sets isUpdating and AddDevices creates
                // the entries.
                EnsureConnectionEntries(default(DeviceConnectionType));
                startedUpdate = true;
            }
            if (connectionType == DeviceConnectionType.None || connectionType.HasFlag(DeviceConnectionType.Udp)) {
                AddDevices(DeviceConnectionType.Udp, devices?.Where(q => q.ConnectionType == DeviceConnectionType.Udp));
            }
            if (connectionType == DeviceConnectionType.None || connectionType.HasFlag(DeviceConnectionType.Serial)) {
                AddDevices(DeviceConnectionType.Serial, devices?.Where(q => q.ConnectionType == DeviceConnectionType.Serial));
            }
            if (connectionType == DeviceConnectionType.None || connectionType.HasFlag(DeviceConnectionType.Custom)) {
                AddDevices(DeviceConnectionType.Custom, devices?.Where(q => q.ConnectionType == DeviceConnectionType.Custom));
            }
            // The USB list is kept only by the USB scan, so a search over the COM port or the server
            // (Any) leaves the USB devices as they are.
            if (connectionType == DeviceConnectionType.None || connectionType == DeviceConnectionType.Usb) {
                AddDevices(DeviceConnectionType.Usb, devices?.Where(q => q.ConnectionType == DeviceConnectionType.Usb));
            }
            if (connectionType == DeviceConnectionType.None || connectionType.HasFlag(DeviceConnectionType.Bluetooth)) {
                AddDevices(DeviceConnectionType.Bluetooth, devices?.Where(q => q.ConnectionType == DeviceConnectionType.Bluetooth));
            }
            if (connectionType == DeviceConnectionType.None || connectionType.HasFlag(DeviceConnectionType.Internet)) {
                AddDevices(DeviceConnectionType.Internet, devices?.Where(q => q.ConnectionType == DeviceConnectionType.Internet));
            }
            if (connectionType == DeviceConnectionType.None || connectionType.HasFlag(DeviceConnectionType.Rs485)) {
                UpdateExpiringDevices(devices?.Where(q => q.ConnectionType == DeviceConnectionType.Rs485));
            }
            // Gives each device name that has no combined device yet a new one; a name already
            // present under any type is skipped, and devices of unsupported kinds get none.
            foreach (var typeDevices in devicesByType.Values) {
                lock (typeDevices) {
                    foreach (var device1 in typeDevices) {
                        if (CombinedDeviceList.Any(q => q.Name.Equals(device1.Key))) continue;
                        var combined = CreateCombinedDevice(device1.Value);
                        if (combined == null) continue;
                        CombinedDeviceList.Add(combined);
                    }
                }
            }

            // RS-485 devices that timed out above leave their entries empty; as in
            // RefreshCombinedDevices, those are removed before the states are updated.
            RemoveEmptyCombinedDevices();
            foreach (var test in CombinedDeviceList) {
                test.UpdateState();
            }
        }
        finally {
            updateSemaphore.Release();
        }

        // Only the call that started the cycle ends it, and only after the semaphore is released,
        // since RefreshCombinedDevices waits on the same semaphore and would block forever if
        // called inside.
        if (!startedUpdate) return;
        RefreshCombinedDevices();
    }

    /// <summary>
    /// Stores each device under its name, replacing an earlier object of the same name, and records
    /// the name as seen for the type. The seen entry is created before the null check, so a null
    /// sequence still marks the type as scanned.
    /// </summary>
    private void AddDevices(DeviceConnectionType connectionType, IEnumerable<IDevice> devices) {
        lock (seenDevices) {
            if (!seenDevices.ContainsKey(connectionType)) {
                seenDevices.Add(connectionType, new Dictionary<string, IDevice>());
            }
        }

        var typeDevices = devicesByType[connectionType];
        lock (typeDevices) {
            if (devices == null) return;
            foreach (var device in devices) {
                var name = device.Name;
                if (typeDevices.ContainsKey(name)) {
                    typeDevices[name] = device;
                }
                else {
                    typeDevices.Add(name, device);
                }

                lock (seenDevices) {
                    if (!seenDevices[connectionType].ContainsKey(name)) {
                        seenDevices[connectionType].Add(name, device);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refreshes RS-485 timestamps, then disposes every RS-485 device unreported for more than
    /// DeviceTimeoutMs. For example, a device last reported 21000 ms ago is removed, while one at
    /// exactly 20000 ms stays until a later call. Expiry is checked only when a scan includes
    /// RS-485, and an already known name keeps its first device object.
    /// </summary>
    private void UpdateExpiringDevices(IEnumerable<IDevice> devices) {
        var now = DateTime.Now;
        var lockObject = expiringDevices;
        lock (lockObject) {
            if (devices != null) {
                foreach (var device in devices) {
                    var name = device.Name;
                    if (lastSeen.ContainsKey(name)) {
                        lastSeen[name] = now;
                    }
                    else {
                        lastSeen.Add(name, now);
                    }

                    if (!expiringDevices.ContainsKey(name)) {
                        expiringDevices.Add(name, device);
                    }
                }
            }

            var expired = new List<string>();
            foreach (var keyValuePair in lastSeen) {
                var elapsed = now - keyValuePair.Value;
                if (!(elapsed.TotalMilliseconds > DeviceTimeoutMs)) continue;
                expired.Add(keyValuePair.Key);
            }

            foreach (var str in expired) {
                lastSeen.Remove(str);
                expiringDevices[str].Dispose();
                expiringDevices.Remove(str);
            }
        }
    }

    /// <summary>
    /// Picks the combined type from the device's interface, passing the device name and all of
    /// devicesByType. Devices matching none of the three interfaces yield null and are not listed.
    /// </summary>
    private CombinedDeviceBase CreateCombinedDevice(IDevice device) {
        switch (device) {
            case Devices.Tkls.ITklsDevice _: {
                    var combined = new CombinedTklsDevice(device.Name, devicesByType);
                    return combined;
                }
            case Devices.Tkam.ITkamDevice _: {
                    var combined = new TkamCombinedDevice(device.Name, devicesByType);
                    return combined;
                }
            case Devices.Tkar.ITkarDevice _: {
                    var combined = new TkarCombinedDevice(device.Name, devicesByType);
                    return combined;
                }
            default:
                return null;
        }
    }
    private void RemoveEmptyCombinedDevices() {
        // Walks backwards so that RemoveAt does not shift the indices still to be visited.
        for (var index = CombinedDeviceList.Count - 1; index >= 0; --index) {
            var combinedDeviceBase = CombinedDeviceList[index];
            if (combinedDeviceBase.IsEmpty) {
                CombinedDeviceList.RemoveAt(index);
            }
        }
    }

    /// <summary>
    /// Empties the combined list, then disposes and forgets the devices of the given types, or of
    /// every type when none are given. Each argument must be a single member returned by
    /// GetConnectionTypes, since only those are keys.
    /// </summary>
    public void ClearDevices(params DeviceConnectionType[] connectionTypes) {
        var list = CombinedDeviceList;
        list.Clear();
        if (connectionTypes.Any()) {
            foreach (var connectionType in connectionTypes) {
                var typeDevices = devicesByType[connectionType];
                lock (typeDevices) {
                    foreach (var device in typeDevices.Values) {
                        device.Dispose();
                    }

                    typeDevices.Clear();
                }

                seenDevices.Remove(connectionType);
            }
        }
        else {
            foreach (var typeDevices in devicesByType.Values) {
                lock (typeDevices) {
                    foreach (var device in typeDevices.Values) {
                        device.Dispose();
                    }

                    typeDevices.Clear();
                }
            }

            seenDevices.Clear();
        }

        // Runs whatever types were given, so RS-485 devices and their timestamps are disposed and
        // cleared on every call; when Rs485 was among the types, this dictionary is already empty
        // here.
        var lockObject = expiringDevices;
        lock (lockObject) {
            foreach (var device in expiringDevices.Values) {
                device.Dispose();
            }

            expiringDevices.Clear();
            lastSeen.Clear();
        }
    }
}
