/*
 * Keeps the auto/manual taring settings in one taringSettings.json file under the base directory,
 * read and written through JsonFileStore. Load falls back to a newly constructed settings object
 * with its defaults when the file is missing or unreadable, so it does not return null. Save
 * copies the values into a serializable object and overwrites the file.
 */
using System;
using System.IO;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Serialization;

internal class TaringSettingsStore: ITaringTableStore
{
	private const string _jsonExtension = ".json";

	private const string _autoManualTaringSettings = "taringSettings" + _jsonExtension;

	private readonly string _baseDirectory;

	private readonly JsonFileStore<SerializableAutoManualTaringSettings> _serializer = 
		new JsonFileStore<SerializableAutoManualTaringSettings>();

	/// <summary>
	/// ctor
	/// </summary>
	public TaringSettingsStore(string baseDirectory)
	{
		if (baseDirectory is null) throw new ArgumentNullException(nameof(baseDirectory));

		_baseDirectory = baseDirectory;
	}

	#region ITaringTableStore

	/// <summary>
	/// Get SerializableAutoManualTaringSettings
	/// </summary>
	public SerializableAutoManualTaringSettings Load()
	{
		var settings = _serializer.ReadFile(GetAutoManualTaringSettingsPath());

		return settings ?? new SerializableAutoManualTaringSettings();
	}

	/// <summary>
	/// Save SerializableAutoManualTaringSettings
	/// </summary>
	public void Save(IAutoManualTaringEvents parameters)
	{
		// The cast throws InvalidCastException when parameters does not also implement
		// IAutoManualTaringSettingsBase, and it runs before the write's exception handling.
		var settings = new SerializableAutoManualTaringSettings((IAutoManualTaringSettingsBase)parameters);

		_serializer.WriteFile(_baseDirectory, GetAutoManualTaringSettingsPath(), settings);
	}

	#endregion ITaringTableStore

	#region private methods

	private string GetAutoManualTaringSettingsPath()
	{
		return Path.Combine(_baseDirectory, _autoManualTaringSettings);
	}

	#endregion private methods
}
