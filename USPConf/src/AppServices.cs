/*
 * Builds every application-wide service once, in the static constructor, and hands them out
 * through read-only static properties, so the first use of any member creates them all. The
 * constructor fixes DataDirectory under the roaming application-data folder, then roots each
 * settings file, store and folder there. Program settings are loaded before the logger is
 * configured because the log file path comes from them. CreateLogger returns named NLog loggers
 * that use the configuration set up here, and CreateCommandStorage maps a host to its own JSON
 * file.
 */
using System;
using System.IO;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using USPConf;
using USPConf.Controls;
using USPConf.NLogExtension;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using NLog.Layouts;
using NLog.Targets;
using System.Diagnostics;
using System.Linq;

internal static class AppServices
{
    private static readonly IProgramSettings _programSettings;
    private static readonly IFileDialogSettings _fileDialogSettings;
    private static readonly ISerialPortConfigStore _connectionSettings;
    private static readonly IPasswordStore _passwordStore;
    private static readonly ITaringStateStore _taringStates;
    private static readonly IProgramStateStore _programState;
    private static readonly ITaringTableStore _taringTableStore;
    private static readonly AutotaringStoreBase _autotaringSettings;
    private static readonly IDataLoaderCreator _dataLoaderCreator;

    public static string DataDirectory { get; private set; }

    public static IProgramSettings ProgramSettings { get { return _programSettings; } }

    public static IFileDialogSettings FileDialogSettings { get { return _fileDialogSettings; } }

    public static ISerialPortConfigStore ConnectionSettings { get { return _connectionSettings; } }

    public static IPasswordStore PasswordStore { get { return _passwordStore; } }

    public static ITaringStateStore TaringStates { get { return _taringStates; } }

    public static IProgramStateStore ProgramState { get { return _programState; } }

    public static ITaringTableStore TaringTableStore { get { return _taringTableStore; } }

    public static AutotaringStoreBase AutotaringSettings { get { return _autotaringSettings; } }

    public static IDataLoaderCreator DataLoaderCreator { get { return _dataLoaderCreator; } }

    static AppServices()
    {
        // Every store below is placed under this folder. ProgramSettingsWrapper also reads
        // DataDirectory to build its default paths, so it must be set first.
        DataDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Sample Instruments",
            "USPConf");

        var programSettingsProvider = new ProgramSettingsProvider(DataDirectory);
        _programSettings = new ProgramSettingsWrapper(programSettingsProvider);

        // Must run after _programSettings is assigned, because InitializeLogger reads
        // ProgramSettings.pathLog, which would otherwise still be null here.
        InitializeLogger();

        var fileDialogSettingsProvider = new FileDialogSettingsProvider(DataDirectory);
        _fileDialogSettings = new FileDialogSettingsWrapper(fileDialogSettingsProvider);

        _connectionSettings = new SerialPortConfigFile(Path.Combine(DataDirectory, "connSettings.json"));

        _passwordStore = new CompositePasswordProvider(
            new FallbackPasswordStore(DataDirectory),
            new DirectoryPasswordProvider(Path.Combine(DataDirectory, @"Passwords")));

        _programState = new SoundAlert();

        // The global:: prefix picks the top-level type, since the plain name would resolve to this
        // class's TaringTableStore property.
        _taringStates = new global::TaringTableStore(Path.Combine(DataDirectory, "SavedTaringStates"));

        _taringTableStore = new TaringSettingsStore(DataDirectory);

        _autotaringSettings = new AutotaringSettingsStore(
            Path.Combine(DataDirectory, "AutotaringSettings"));

        _dataLoaderCreator = new ServerProtocol.Universal.DataLoaders.DataLoaderCreator(new AccessTokenRepository(), null);
    }

    private static void InitializeLogger()
    {
        // Registered before the layout string below is assigned, so the ${IndentException} token
        // can be parsed.
        LayoutRenderer.Register<IndentExceptionLayoutRenderer>("IndentException");

        var config = new LoggingConfiguration();

        var logConsoleTarget = new MemoryTarget("memory");

        // Writes one file per day into pathLog, named with a yyyyMMdd stamp of the current date.
        // Each line carries the time, the upper-cased level, the logger name, the Device event
        // property and the message, plus the indented exception on a new line when one is logged.
        var logleFileTarget = new FileTarget("logFile")
        {
            FileName = Path.Combine(
                ProgramSettings.pathLog,
                "TKSensorsConfig" + "_${date:format=yyyyMMdd}" + ".log"),

            Layout =
                "${date:format=HH\\:mm\\:ss}|${uppercase:upperCase=True:inner=${level}}|" +
                "${logger}|" +
                "${event-properties:Device}|" +
                "${message}" +
                "${onexception:${newline}${IndentException:LogStack=false}}",

            MaxArchiveDays = 14
        };

        //Debug log switch
        LogLevel desiredLogLevel;
        // Passing -debugLog on the command line lowers the threshold to Debug; otherwise Debug and
        // Trace events are dropped.
        if (Environment.GetCommandLineArgs().Contains("-debugLog"))
        {
            desiredLogLevel = LogLevel.Debug;
        }
        else
        {
            desiredLogLevel = LogLevel.Info;
        }

        // Both targets get the same level range for every logger name, so the memory target
        // receives the same events as the file.
        config.AddRule(desiredLogLevel, LogLevel.Fatal, logleFileTarget, "*");
        config.AddRule(desiredLogLevel, LogLevel.Fatal, logConsoleTarget, "*");
                   
        LogManager.Configuration = config;
    }

    public static ILogger CreateLogger(string loggerName)
    {
        return LogManager.GetLogger(loggerName);
    }

    public static IDeviceCommandStorage CreateCommandStorage(string host, string userName)
    {
        if (host == null)
        {
            throw new ArgumentNullException("host");
        }
        if (userName == null)
        {
            throw new ArgumentNullException("userName");
        }

        var fileName = host.Replace(':', '@') + ".json";

        return new FileCommandStorage(
            Path.Combine(DataDirectory, @"CommandsTkls"),
            fileName);
    }
}
