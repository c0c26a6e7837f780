/*
 * Builds a ProfileSaver that writes a device's configuration report to a file. ReportFactory picks
 * a row provider by exact device type string and wraps it in TextReportWriter. For any type
 * without a provider it falls back to JsonReportSerializer over the full parameter set. The file
 * path is the profile directory, then a folder named by serial number, then a generated name with
 * a ".txt" ending, whichever format is written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using USPConf;
using USPConf.Serialization.JsonConverterCustom;
using Devices.Tkls;
using System.IO;

class ReportFactory : IRefreshProvider
{
    private ITklsDevice _tklsDevice;
    private TklsParams _tklsParams;
    private NLog.ILogger _logger;

    public ReportFactory(ITklsDevice tklsDevice, TklsParams @params, NLog.ILogger logger)
    {
        _tklsDevice = tklsDevice;
        _tklsParams = @params;
        _logger = logger;
    }

    public IRefreshable GetRefreshable()
    {
        IItemProvider tableParamAttribute = null;

        // The match is exact and case-sensitive; "TKLS-Air" gets TklsDeviceReport, and any other
        // string leaves the provider null.
        switch (_tklsDevice.DeviceType)
        {
            case "TKLS":
                tableParamAttribute = new TklsConfigReport(_tklsParams, Program.GetAppVersion(), _tklsDevice);
                break;
            
            case "TKLS-Air":
                tableParamAttribute = new TklsDeviceReport(_tklsParams, Program.GetAppVersion(), _tklsDevice);
                break;
            case "TKLS-Ex":
                tableParamAttribute = new TklsConfigReport(_tklsParams, Program.GetAppVersion(), _tklsDevice);
                break;
            case "TKLS-L":
                tableParamAttribute = new TklsLConfigReport(_tklsParams, Program.GetAppVersion(), _tklsDevice);
                break;
        }

        ILabelled report;

        // A null provider means JSON output instead of text rows.
        if (tableParamAttribute == null)
        {
            IJsonSerializer serializer = new TklsParamsSerializer(_tklsParams);
            report = new JsonReportSerializer(Program.GetAppVersion(), _tklsDevice, serializer);
        }
        else
        {
            report = new TextReportWriter(tableParamAttribute);
        }

        // The namer feeds the path builder, and the path builder feeds the file writer.
        // ProfileSaver receives the report and the writer.
        IIdentified namer = new ExportFileNamer(_tklsDevice);
        IDescribed pathBuilder = new ReportPathBuilder(AppServices.ProgramSettings, _tklsDevice, namer);
        IMessageSender writer = new FileProfileWriter(pathBuilder);

        return new ProfileSaver(report, writer, _logger);
    }
}

class JsonReportSerializer : ILabelled
{
    private Version _version;
    private ITklsDevice _tklsDevice;
    private IJsonSerializer _saver;

    public JsonReportSerializer(Version version, ITklsDevice tklsDevice, IJsonSerializer saver)
    {
        _version = version;
        _tklsDevice = tklsDevice;
        _saver = saver;
    }

    public string GetLabel()
    {
        // The TKLSContext travels in the StreamingContext, so serialization code can read the
        // version, serial and firmware text during serialization.
        TKLSContext ctx = new TKLSContext(_version, _tklsDevice.SerialNumber, _tklsDevice.FirmwareVersion.ToString());

        var serializerSettings = new JsonSerializerSettings
        {
            Context = new System.Runtime.Serialization.StreamingContext( System.Runtime.Serialization.StreamingContextStates.All, ctx),

            Converters = { new DescriptionEnumConverter() }
        };

        return _saver.Serialize(serializerSettings);
    }
}

class TextReportWriter : ILabelled
{
    private IItemProvider _itemProvider;

    public TextReportWriter(IItemProvider itemProvider)
    {
        _itemProvider = itemProvider;
    }

    public string GetLabel()
    {
        // String.Join calls ConfigEntry.ToString on each row; an empty list gives an empty string.
        List<ConfigEntry> result =  _itemProvider.GetItems();

        return string.Join("\n", result);
    }
}

class ReportPathBuilder : IDescribed
{
    private IProgramSettings _programSettings;

    private ITklsDevice _tklsDevice;

    private IIdentified _namge;

    public ReportPathBuilder(IProgramSettings programSettings, ITklsDevice tklsDevice, IIdentified namge)
    {
        _programSettings = programSettings;
        _tklsDevice = tklsDevice;
        _namge = namge;
    }

    public string GetDescription()
    {
        // With pathProfile "D:\Profiles" and serial 1234, the folder is "D:\Profiles\1234".
        string pathParam =  Path.Combine(_programSettings.pathProfile , _tklsDevice.SerialNumber.ToString());

        string fileName = _namge.GetIdentifier() + ".txt";

        return Path.Combine(pathParam, fileName);
    }
}

class ProfileFileNamer : IIdentified
{
    private ITklsDevice _tklsDevice;

    /// <summary>
    /// The Random is shared by all instances of this class and is created by the first constructor
    /// call; ExportFileNamer has its own separate static field.
    /// </summary>
    private static Random _random;

    public ProfileFileNamer(ITklsDevice tklsDevice)
    {
        _tklsDevice = tklsDevice;

        if (_random == null)
            _random = new Random();
    }

    public string GetIdentifier()
    {
        var now = DateTime.Now;
        // The name joins serial, yyMMdd date, HHmmss time and a non-negative Next() value with
        // underscores. The random suffix makes two saves in the same second unlikely to collide.
        return string.Format("{0}_{1:yyMMdd}_{2:HHmmss}_{3}", _tklsDevice.SerialNumber, now, now, _random.Next());
    }
}

class ExportFileNamer : IIdentified
{
    private ITklsDevice _tklsDevice;

    private static Random _random;

    public ExportFileNamer(ITklsDevice tklsDevice)
    {
        _tklsDevice = tklsDevice;

        if (_random == null)
            _random = new Random();
    }

    public string GetIdentifier()
    {
        var now = DateTime.Now;
        // Same format as ProfileFileNamer, and it is the namer that ReportFactory uses for report
        // files.
        return string.Format("{0}_{1:yyMMdd}_{2:HHmmss}_{3}", _tklsDevice.SerialNumber, now, now, _random.Next());
    }
}
