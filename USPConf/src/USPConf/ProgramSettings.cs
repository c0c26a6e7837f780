/*
 * Keeps the general program settings (mode, language, skin, window size, servers and three working
 * folders) in settings.json under the data directory. ProgramSettingsProvider reads that file
 * through JsonFileStore or builds defaults. ProgramSettingsWrapper loads it once and saves the
 * whole object after every setter. The three folder getters fill an empty value with a folder
 * under AppServices.DataDirectory, and pathLog is read by AppServices while it configures logging.
 * Server describes one stored server entry, including its user name and refresh token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Newtonsoft.Json;
using USPConf;

internal class ProgramSettingsProvider
{
    private const string FileName = "settings.json";
    private readonly string _baseDirectory;
    private readonly string _filePath;
    private readonly JsonFileStore<SerializableProgramSettings> _storageProvider = new JsonFileStore<SerializableProgramSettings>();

    public ProgramSettingsProvider(string baseDirectory)
    {
        if (baseDirectory == null)
        {
            throw new ArgumentNullException("baseDirectory");
        }
        _baseDirectory = baseDirectory;
        _filePath = System.IO.Path.Combine(_baseDirectory, FileName);
    }

    public SerializableProgramSettings Load()
    {
        return _storageProvider.ReadFile(_filePath) ?? CreateDefaultSettings();
    }

    /// <summary>
    /// Only mode, language and skin get values here. The folders and Servers stay null, and
    /// MainFormSize stays empty until the wrapper fills them or the user sets them.
    /// </summary>
    private SerializableProgramSettings CreateDefaultSettings()
    {
        return new SerializableProgramSettings
        {
            ConfigType = ConfigType.Programmator,

            Language = "ru-RU",

            SkinName = "TK Dark"
        };
    }

    public void Save(SerializableProgramSettings settings)
    {
        _storageProvider.WriteFile(_baseDirectory, _filePath, settings);
    }
}

internal class ProgramSettingsWrapper : IProgramSettings
{
    private readonly ProgramSettingsProvider _provider;
    private readonly SerializableProgramSettings _settings;

    public ProgramSettingsWrapper(ProgramSettingsProvider provider)
    {
        if (provider == null)
        {
            throw new ArgumentNullException("provider");
        }
        _provider = provider;
        // Loaded once; every property reads this copy and each setter rewrites the whole file.
        _settings = _provider.Load();
    }

    public ConfigType ConfigType
    {
        get { return _settings.ConfigType; }
        set
        {
            _settings.ConfigType = value;
            _provider.Save(_settings);
        }
    }

    public bool AllTkamAddresses
    {
        get { return _settings.AllTkamAddresses; }
        set
        {
            _settings.AllTkamAddresses = value;
            _provider.Save(_settings);
        }
    }

    public string Language
    {
        get { return _settings.Language; }
        set
        {
            _settings.Language = value;
            _provider.Save(_settings);
        }
    }

    public string SkinName
    {
        get { return _settings.SkinName; }
        set
        {
            _settings.SkinName = value;
            _provider.Save(_settings);
        }
    }

    public Size MainFormSize
    {
        get { return _settings.MainFormSize; }
        set
        {
            _settings.MainFormSize = value;
            _provider.Save(_settings);
        }
    }


    public string pathPassword
    {
        get { 

                // A missing folder becomes DataDirectory\Passwords in memory only. It reaches the
                // file when any setter next saves.
                if (string.IsNullOrEmpty(_settings.pathPassword))
                {
                    _settings.pathPassword = System.IO.Path.Combine(AppServices.DataDirectory, "Passwords");
                }

                return _settings.pathPassword; }
        set
        {
            _settings.pathPassword = value;
            _provider.Save(_settings);
        }
    }

    public string pathProfile
    {
        get
        {
            // Same lazy default as pathPassword, using the Conf folder.
            if (string.IsNullOrEmpty(_settings.pathProfile))
            {
                _settings.pathProfile = System.IO.Path.Combine(AppServices.DataDirectory, "Conf");
            }

            return _settings.pathProfile;
        }
        set
        {
            _settings.pathProfile = value;
            _provider.Save(_settings);
        }
    }

    public string pathLog
    {
        get
        {
            // Defaults to the Logs folder; AppServices builds the daily log file path from this
            // value when it configures logging.
            if (string.IsNullOrEmpty(_settings.pathLog))
            {
                _settings.pathLog = System.IO.Path.Combine(AppServices.DataDirectory, "Logs");
            }

            return _settings.pathLog;
        }
        set
        {
            _settings.pathLog = value;
            _provider.Save(_settings);
        }
    }

    public List<Server> Servers
    {
        get
        {
            // Creates an empty list on demand. Items added to the returned list are saved only
            // when a setter later writes the file.
            if (_settings.Servers == null)
            {
                _settings.Servers = new List<Server>();
            }

            return _settings.Servers;
        }
        set
        {
            // Replacing the list saves it at once, unlike changes made through the list the getter
            // returns.
            _settings.Servers = value;
            _provider.Save(_settings);
        }
    }
}

namespace USPConf
{
    /// <summary>
    /// Plain data holder serialized as the whole content of settings.json; the wrapper adds the
    /// defaults and the saving.
    /// </summary>
    [Serializable]
    internal class SerializableProgramSettings : IProgramSettings
    {
        public ConfigType ConfigType
        {
            get;
            set;
        }

        public bool AllTkamAddresses
        {
            get;
            set;
        }

        public string Language
        {
            get;
            set;
        }

        public string SkinName
        {
            get;
            set;
        }

        public Size MainFormSize
        {
            get;
            set;
        }

        public string pathPassword
        {
            get;
            set;
        }

        public string pathLog
        {
            get; 
            set;
        }

        public List<Server> Servers
        {
            get;
            set;
        }

        public string pathProfile
        {
            get; 
            set;
        }
    }

    [Serializable]
    public class Server
    {
        /// <summary>
        /// The JSON names match the property names, so saved files and constructor parameters line
        /// up.
        /// </summary>
        [JsonProperty("addrServer")]
        public string addrServer { get; set; }


        [JsonProperty("port")]
        public string port { get; set; }

        [JsonProperty("username")]
        public string username { get; set; }

        [JsonProperty("refreshToken")]
        public string refreshToken { get; set; }

        /// <summary>
        /// Newtonsoft.Json calls this constructor on load, matching its parameter names to the JSON
        /// property names above.
        /// </summary>
        [JsonConstructor]
        internal Server(string addrServer, string port, string username, string refreshToken)
        {
            this.addrServer = addrServer;
            this.port = port;
            this.username = username;
            this.refreshToken = refreshToken;
        }
    }
}

namespace USPConf
{
    public interface IProgramSettings
    {
        ConfigType ConfigType { get; set; }

        bool AllTkamAddresses { get; set; }

        string Language { get; set; }

        string SkinName { get; set; }

        Size MainFormSize { get; set; }

        List<Server> Servers { get; set; }

        // Path
        string pathPassword { get; set; }
        string pathProfile { get; set; }
        string pathLog { get; set; }
    }

    /// <summary>
    /// None is the first value, so it is the zero value of the type; new settings use Programmator
    /// instead.
    /// </summary>
    public enum ConfigType
    {
        None,
        Programmator,
        OnlineServerAir,
        OnlineServer,
        OfflineServer
    }
}
