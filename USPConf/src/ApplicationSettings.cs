/*
 * Keeps device passwords either in one JSON file that maps device keys to passwords, or in one
 * text file per device under a base directory. FilePasswordStore loads and saves the JSON map for
 * its ConfigurableDevice base, and FallbackPasswordStore adds a fixed fallback when a lookup finds
 * nothing. DevicePasswordProviderBase reads, writes and deletes the per-device files at paths that
 * DirectoryPasswordProvider builds. CompositePasswordProvider reads from a main store and sends
 * saves and removals to two stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class FilePasswordStore : ConfigurableDevice
{
	private const string FilePath = "passwords.json";
	private readonly string _defaultSettingsDirectory;
	private readonly string _settingsFile;
	private readonly JsonFileStore<Dictionary<string, string>> _stringStringDictionaryFile = new JsonFileStore<Dictionary<string, string>>();

	public FilePasswordStore(string baseDirectory)
	{
		if (baseDirectory == null)
		{
			throw new ArgumentNullException(nameof(baseDirectory));
		}

		_defaultSettingsDirectory = baseDirectory;
		_settingsFile = System.IO.Path.Combine(_defaultSettingsDirectory, FilePath);
		Initialize();
	}

	protected override Dictionary<string, string> GetPasswords()
	{
		Dictionary<string, string> res = _stringStringDictionaryFile.ReadFile(_settingsFile);
		if (res != null)
		{
			// Keys starting with a digit get a TKLS- prefix, so 123 becomes TKLS-123 and TKLS-7
			// stays as it is. If the file holds both 123 and TKLS-123, ToDictionary throws on the
			// duplicate key.
			if (res.Keys.Any(c => char.IsDigit(c[0])))
			{
				res = res.ToDictionary(key => char.IsDigit(key.Key[0]) ? "TKLS-" + key.Key : key.Key, value => value.Value);
			}
		}

		return res;
	}

	protected override void Persist()
	{
		// Writes the base class's settings dictionary back to the JSON file.
		_stringStringDictionaryFile.WriteFile(_defaultSettingsDirectory, _settingsFile, settings);
	}
}

internal class FallbackPasswordStore : FilePasswordStore
{
	public FallbackPasswordStore(string baseDirectory) : base(baseDirectory)
	{
	}

	public override string GetPassword(Devices.IDevice device)
	{
		// Only a null lookup result is replaced; an empty string is returned unchanged.
		return base.GetPassword(device) ?? "testtest";
	}
}

internal class CompositePasswordProvider : IPasswordStore
{
	private readonly IPasswordStore _mainProvider;
	private readonly IPasswordStore _userProvider;

	public CompositePasswordProvider(IPasswordStore mainProvider, IPasswordStore userProvider)
	{
		if (mainProvider == null)
		{
			throw new ArgumentNullException(nameof(mainProvider));
		}

		if (userProvider == null)
		{
			throw new ArgumentNullException(nameof(userProvider));
		}

		_mainProvider = mainProvider;
		_userProvider = userProvider;
	}

	public string GetPassword(Devices.IDevice device)
	{
		// Only the main store is consulted for reads.
		return _mainProvider.GetPassword(device);
	}

	public void SavePassword(Devices.IDevice device, string password)
	{
		// The main store is updated first, so an exception there leaves the user store untouched.
		_mainProvider.SavePassword(device, password);
		_userProvider.SavePassword(device, password);
	}

	public void RemoveSavedDevicePassword(Devices.IDevice device)
	{
		_mainProvider.RemoveSavedDevicePassword(device);
		_userProvider.RemoveSavedDevicePassword(device);
	}
}

/// <summary>
/// Holds each device password as the first line of its own text file, at a path chosen by the
/// subclass. Exceptions inside the try blocks are logged, not thrown, but path building runs
/// outside them.
/// </summary>
internal abstract class DevicePasswordProviderBase : IPasswordStore
{
	private readonly NLog.ILogger _log = AppServices.CreateLogger("Common");

	protected abstract string GetPasswordFilePath(Devices.IDevice device);

	public string GetPassword(Devices.IDevice device)
	{
		NLog.ILogger log = BindingHelper.WithDevice(_log, device);
		string filePath = GetPasswordFilePath(device);

		string password = null;

		try
		{
			if (System.IO.File.Exists(filePath))
			{
				using (System.IO.FileStream stream = System.IO.File.OpenRead(filePath))
				using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
				{
					string pass = reader.ReadLine();

					// Only a first line of exactly eight characters is accepted; an empty file or
					// any other length gives null.
					if (pass != null && pass.Length == 8)
					{
						password = pass;
					}
					else
					{
						log.Warn($"File \"{filePath}\" contains incorrect device password");
					}
				}
			}
		}
		catch (Exception ex)
		{
			log.Error($"Removing saved password failed: {ex.Message}");
		}

		return password;
	}

	public void SavePassword(Devices.IDevice device, string password)
	{
		NLog.ILogger log = BindingHelper.WithDevice(_log, device);
		string filePath = GetPasswordFilePath(device);

		try
		{
			string dir = System.IO.Path.GetDirectoryName(filePath);

			if (!System.IO.Directory.Exists(dir))
			{
				System.IO.Directory.CreateDirectory(dir);
			}

			// Overwrites any existing file, and the eight-character check used on reads is not
			// applied here.
			System.IO.File.WriteAllText(filePath, password);

			log.Info($"Device password saved to \"{filePath}\"");
		}
		catch (Exception ex)
		{
			log.Error($"Device password saving failed: {ex.Message}");
		}
	}

	public void RemoveSavedDevicePassword(Devices.IDevice device)
	{
		NLog.ILogger log = BindingHelper.WithDevice(_log, device);
		string filePath = GetPasswordFilePath(device);

		try
		{
			if (System.IO.File.Exists(filePath))
			{
				System.IO.File.Delete(filePath);
				log.Info($"Device password removed from \"{filePath}\"");
			}
		}
		catch (Exception ex)
		{
			log.Error($"Removing saved password failed: {ex.Message}");
		}
	}
}

internal class DirectoryPasswordProvider : DevicePasswordProviderBase
{
	private readonly string _baseDirectory;

	public DirectoryPasswordProvider(string baseDirectory)
	{
		_baseDirectory = baseDirectory ?? throw new ArgumentNullException(nameof(baseDirectory));
	}

	protected override string GetPasswordFilePath(Devices.IDevice device)
	{
		// The folder is the device name up to its first '-': Name TKLS-200 with SerialNumber 42
		// gives baseDirectory/TKLS/42.pass.txt. A name without '-' makes IndexOf return -1, and
		// Substring throws.
		string deviceName = device.Name.Substring(0, device.Name.IndexOf('-'));
		string passFile = $"{device.SerialNumber}.pass.txt";
		return System.IO.Path.Combine(_baseDirectory, deviceName, passFile);
	}
}
