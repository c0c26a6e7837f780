/*
 * Keeps device passwords in a dictionary keyed by device name, guarded by the base class's read
 * and write locks, and also writes them to text files in a folder per serial number. A subclass
 * supplies GetPasswords to seed the dictionary and Persist to store it. The parameterless
 * constructor seeds through Initialize, while the other constructor uses the given dictionary as
 * it is. SavePassword and RemoveSavedDevicePassword change the dictionary under the write lock,
 * then call Persist under the read lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Devices;

abstract class ConfigurableDevice : SynchronizedAccessBase, IPasswordStore
{
    protected readonly Dictionary<string, string> settings;
    protected ConfigurableDevice(Dictionary<string, string> passwords) : base()
    {
        settings = passwords;
    }

    protected ConfigurableDevice() : this(new Dictionary<string, string>())
    {
        Initialize();
    }

    protected void Initialize()
    {
        // Dictionary.Add throws on a name already present, so seeding expects the dictionary to
        // hold none of the returned names yet; a null result leaves it empty.
        WriteLocked(() =>
        {
            var passwords = GetPasswords();
            if (passwords == null) return 0;
            foreach (var pass in passwords)
                settings.Add(pass.Key, pass.Value);
            return 0;
        });
    }

    public virtual string GetPassword(IDevice device)
    {
        var devName = device.Name;
        string res = ReadLocked(() =>
        {
            if (settings.TryGetValue(devName, out var password))
                return password;
            return null;
        });

        // A readable per-device file takes precedence over the dictionary value. A file shorter
        // than 8 characters makes Substring throw; the empty catch absorbs that and keeps the
        // dictionary value, or null.
        try
        {
            string passwordFile = AppServices.ProgramSettings.pathPassword;
            var savePath = Path.Combine(passwordFile, device.SerialNumber.ToString() ?? "");
            string filePathDef = Path.Combine(savePath, string.Format("{0}pass.txt", device.SerialNumber));
            if (File.Exists(filePathDef))
            {
                string savedPass = File.ReadAllText(filePathDef).Substring(0, 8);
                res = savedPass;
            }
        }
        catch (Exception)
        {
        }
        return res;
    }

    public virtual void SavePassword(IDevice device, string password)
    {
        if (device == null)
            throw new ArgumentNullException("device");
        if (password == null)
            throw new ArgumentNullException("password");

        WriteLocked(() =>
        {
            string passwordFile = AppServices.ProgramSettings.pathPassword;
            string devName = device.Name;
            var savePath = Path.Combine(passwordFile, device.SerialNumber.ToString() ?? "");

            // Two files are written: {serial}pass.txt, overwritten each time and read back by
            // GetPassword, and a copy whose name adds the local date and time, so earlier
            // passwords stay on disk.
            DateTime now = DateTime.Now;
            Directory.CreateDirectory(savePath);
            string fileName = string.Format("{0}_{1}-{2}_pass.txt", device.SerialNumber, now.ToString("yyMMdd"),
                now.ToString("HHmmss"));
            string filePath = Path.Combine(savePath, fileName);
            savePath = Path.Combine(savePath, string.Format("{0}pass.txt", device.SerialNumber));
            File.WriteAllText(savePath, password);
            File.WriteAllText(filePath, password);

            // Adding or replacing keeps one entry per device name.
            if (!settings.ContainsKey(devName))
                settings.Add(devName, password);
            else
                settings[devName] = password;
            return 0;
        });
        ReadLocked(() =>
        {
            Persist();
            return 0;
        });
    }

    public virtual void RemoveSavedDevicePassword(IDevice device)
    {
        var devName = device.Name;
        WriteLocked(() =>
        {
            settings.Remove(devName);
            return 0;
        });
        ReadLocked(() =>
        {
            Persist();
            return 0;
        });
    }

    protected abstract Dictionary<string, string> GetPasswords();

    protected abstract void Persist();
}
