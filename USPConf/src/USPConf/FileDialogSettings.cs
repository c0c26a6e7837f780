/*
 * Keeps the file-dialog choices (taring-table folder and format, firmware folder and per-hardware
 * firmware paths) in a JSON file under the data directory. FileDialogSettingsProvider reads and
 * writes that file through JsonFileStore, falling back to defaults when nothing is read.
 * FileDialogSettingsWrapper loads it once on construction and serves reads from that in-memory
 * copy. It writes the whole object back after each setter or SetFirmwarePath call.
 * SerializableFileDialogSettings is the serialized shape and holds the path-map logic.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using USPConf;

internal class FileDialogSettingsProvider
{
    private const string FileName = "fileDialogSettings.json";
    private readonly string _baseDirectory;
    private readonly string _filePath;
    private readonly JsonFileStore<SerializableFileDialogSettings> _storageProvider = new JsonFileStore<SerializableFileDialogSettings>();

    public FileDialogSettingsProvider(string baseDirectory)
    {
        if (baseDirectory == null)
        {
            throw new ArgumentNullException("baseDirectory");
        }
        _baseDirectory = baseDirectory;
        _filePath = Path.Combine(_baseDirectory, FileName);
    }

    public SerializableFileDialogSettings Load()
    {
        // When ReadFile returns null, the defaults are used: no folder and the Excel format.
        return _storageProvider.ReadFile(_filePath) ?? CreateDefaultSettings();
    }

    private SerializableFileDialogSettings CreateDefaultSettings()
    {
        return new SerializableFileDialogSettings
        {
            TaringTableDirectory = null,
            TaringTableFormat = USPConf.TaringTableFormat.Excel
        };
    }

    public void Save(SerializableFileDialogSettings settings)
    {
        _storageProvider.WriteFile(_baseDirectory, _filePath, settings);
    }
}

internal class FileDialogSettingsWrapper : IFileDialogSettings
{
    private readonly FileDialogSettingsProvider _provider;
    private readonly SerializableFileDialogSettings _settings;

    public FileDialogSettingsWrapper(FileDialogSettingsProvider provider)
    {
        if (provider == null)
        {
            throw new ArgumentNullException("provider");
        }
        _provider = provider;
        // Loaded once, so later changes to the file on disk are not picked up by this instance.
        _settings = _provider.Load();
    }

    public string TaringTableDirectory
    {
        get { return _settings.TaringTableDirectory; }
        set
        {
            _settings.TaringTableDirectory = value;
            _provider.Save(_settings);
        }
    }

    public TaringTableFormat TaringTableFormat
    {
        get { return _settings.TaringTableFormat; }
        set
        {
            _settings.TaringTableFormat = value;
            _provider.Save(_settings);
        }
    }

    public string FirmwareDirectory
    {
        get { return _settings.FirmwareDirectory; }
        set
        {
            _settings.FirmwareDirectory = value;
            _provider.Save(_settings);
        }
    }

    public System.Collections.Generic.Dictionary<string, string> FwPaths
    {
        // Returns the live dictionary, so edits made through it reach the file only when a later
        // setter or SetFirmwarePath saves.
        get { return _settings.FwPaths; }
        set
        {
            _settings.FwPaths = value;
            _provider.Save(_settings);
        }
    }

    public string GetFirmwarePath(string hardwareType)
    {
        return _settings.GetFirmwarePath(hardwareType);
    }

    public void SetFirmwarePath(string hardwareType, string path)
    {
        _settings.SetFirmwarePath(hardwareType, path);
        _provider.Save(_settings);
    }
}

namespace USPConf
{
    /// <summary>
    /// Written whole by JsonFileStore each time any setting changes.
    /// </summary>
    [Serializable]
    internal class SerializableFileDialogSettings : IFileDialogSettings
    {
        public string TaringTableDirectory
        {
            get;
            set;
        }

        public TaringTableFormat TaringTableFormat
        {
            get;
            set;
        }

        public string FirmwareDirectory
        {
            get;
            set;
        }

        public System.Collections.Generic.Dictionary<string, string> FwPaths
        {
            get { return _fwPaths; }
            set { _fwPaths = value; }
        }

        public string GetFirmwarePath(string hardwareType)
        {
            string path;
            // A missing key leaves path null, so unknown hardware types give null.
            FwPaths.TryGetValue(hardwareType, out path);
            return path;
        }

        public void SetFirmwarePath(string hardwareType, string path)
        {
            // An empty type is ignored and an empty path removes the entry; otherwise the path is
            // added or replaces the existing one. For example, setting "A" to "" drops "A".
            if (string.IsNullOrEmpty(hardwareType))
                return;

            if (string.IsNullOrEmpty(path))
            {
                FwPaths.Remove(hardwareType);
                return;
            }

            if (FwPaths.ContainsKey(hardwareType))
            {
                FwPaths[hardwareType] = path;
                return;
            }

            FwPaths.Add(hardwareType, path);
        }

        /// <summary>
        /// Starts empty so lookups and edits work on a freshly created object.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _fwPaths = new System.Collections.Generic.Dictionary<string, string>();
    }
}

namespace USPConf
{
    public interface IFileDialogSettings
    {
        string TaringTableDirectory { get; set; }
        TaringTableFormat TaringTableFormat { get; set; }

        string FirmwareDirectory { get; set; }

        Dictionary<string, string> FwPaths { get; set; }

        string GetFirmwarePath(string type);

        void SetFirmwarePath(string type, string path);
    }

    /// <summary>
    /// Excel is both the first value and the format CreateDefaultSettings picks.
    /// </summary>
    public enum TaringTableFormat
    {
        Excel,
        Tsv,
        Csv,
        Json
    }
}
