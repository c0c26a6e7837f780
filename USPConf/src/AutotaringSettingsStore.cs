/*
 * Persists autotaring settings as two JSON files in one base directory: per-sensor values go to a
 * file named after the sensor, and shared values go to a single common file. Load reads both files
 * and merges them into one AutotaringSettings. Save splits one AutotaringSettings back into the
 * two parts and writes each, so the common file holds whatever the last saving sensor passed in.
 */
using System;
using System.IO;
using USPConf.Serialization;

internal class AutotaringSettingsStore: AutotaringStoreBase
{
	private const string _isolatedAutoTaringSettingsFileNameExtension = ".json";

	private const string _commonAutoTaringSettingsFileName = "_common" + _isolatedAutoTaringSettingsFileNameExtension;

	private readonly string _baseDirectory;

	private readonly JsonFileStore<IndividualAutotaringSettings> _sensorSerializer = 
		new JsonFileStore<IndividualAutotaringSettings>();

	private readonly JsonFileStore<CommonAutotaringSettings> _commonSerializer = 
		new JsonFileStore<CommonAutotaringSettings>();

	/// <summary>
	/// ctor
	/// </summary>
	public AutotaringSettingsStore(string baseDirectory)
	{
		if (baseDirectory is null) throw new ArgumentNullException(nameof(baseDirectory));

		_baseDirectory = baseDirectory;
	}

	#region AutotaringStoreBase

	/// <summary>
	/// Прочесть AutotaringSettings
	/// </summary>
	public AutotaringSettings Load(string sensorName)
	{
		// A missing or unreadable file yields null here, and the AutotaringSettings constructor
		// then keeps its defaults for that part, e.g. Volume 100 and PointsCount 10 when the
		// sensor file is absent.
		IndividualAutotaringSettings settings = _sensorSerializer.ReadFile(GetIndividualTaringSettingsPath(sensorName));
		CommonAutotaringSettings commonSettings = _commonSerializer.ReadFile(GetCommonTaringSettingsPath());

		return new AutotaringSettings(
			settings,
			commonSettings);
	}

	/// <summary>
	/// Записать AutotaringSettings
	/// </summary>
	public void Save(string sensorName, AutotaringSettings settings)
	{
		var isolatedSettings = new IndividualAutotaringSettings(settings);

		CommonAutotaringSettings commonSettings = new CommonAutotaringSettings(settings);

		string isolatedPath = GetIndividualTaringSettingsPath(sensorName);
		_sensorSerializer.WriteFile(_baseDirectory, isolatedPath, isolatedSettings);

		string commonSettingPath = GetCommonTaringSettingsPath();
		_commonSerializer.WriteFile(_baseDirectory, commonSettingPath, commonSettings);
	}

	#endregion AutotaringStoreBase

	#region private methods

	private string GetIndividualTaringSettingsPath(string sensorName)
	{
		// With base directory cfg and sensor S1 this gives cfg combined with S1.json; a sensor
		// named _common maps to the same path as the common file.
		return Path.Combine(_baseDirectory, sensorName + _isolatedAutoTaringSettingsFileNameExtension);
	}

	private string GetCommonTaringSettingsPath()
	{
		return Path.Combine(_baseDirectory, _commonAutoTaringSettingsFileName);
	}

	#endregion private methods
}
