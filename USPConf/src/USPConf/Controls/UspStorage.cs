/*
 * Pairs a request with its line speed and keeps, per device serial number, a set of command ids.
 * NullDeviceCommandStorage reports nothing and ignores every change. FileCommandStorage holds a
 * dictionary from serial number to id set, loads it once in its constructor, and writes the
 * dictionary back to a JSON file after each add or remove. Reads and changes go through the base
 * class's ReadLocked and WriteLocked wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using USPConf.Controls;

namespace USPConf.Controls
{
	using Devices.Tkls;
	using Devices.Tkls.Rs485;

	internal class RequestInfo
	{
		public int Speed { get; private set; }

		public RequestBase Request { get; private set; }

		public RequestInfo(int speed, RequestBase request)
		{
			Speed = speed;
			Request = request;
		}
	}
}

/// <summary>
/// Заглушка - хранилище для команд устройств доступа
/// </summary>
internal class NullDeviceCommandStorage : IDeviceCommandStorage
{
	public IList<int> GetDevicesSerialNumbers()
	{
		// Always empty, so callers enumerating devices find none.
		return new int[0];
	}

	public HashSet<int> GetCommands(int serialNumber)
	{
		return new HashSet<int>();
	}

	public void AddCommand(int serialNumber, int id)
	{
	}

	public void RemoveCommand(int serialNumber, int id)
	{
	}
}

/// <summary>
/// Постоянное хранилище для команд устройств доступа
/// </summary>
internal class FileCommandStorage : SynchronizedAccessBase, IDeviceCommandStorage
{
	private readonly string baseDirectory;
	private readonly string filePath;
	private readonly JsonFileStore<Dictionary<int, HashSet<int>>> file = new JsonFileStore<Dictionary<int, HashSet<int>>>();

	/// <summary>
	/// Left null when ReadFile yields null; every method checks for that before use, and AddCommand
	/// creates the dictionary on first add.
	/// </summary>
	private Dictionary<int, HashSet<int>> commands;

	public FileCommandStorage(string baseDirectory, string fileName)
	{
		if (baseDirectory == null) throw new ArgumentNullException("baseDirectory");
		if (fileName == null) throw new ArgumentNullException("fileName");

		this.baseDirectory = baseDirectory;
		this.filePath = System.IO.Path.Combine(baseDirectory, fileName);

		Load();
	}

	private void Load()
	{
		WriteLocked(() => LoadInternal());
	}

	private void Save()
	{
		// Saving only reads commands, so it runs under ReadLocked rather than WriteLocked.
		ReadLocked(() => SaveInternal());
	}

	public IList<int> GetDevicesSerialNumbers()
	{
		return ReadLocked(() => (commands?.Keys.ToArray() ?? new int[0]));
	}

	public HashSet<int> GetCommands(int serialNumber)
	{
		return ReadLocked(() =>
		{
			HashSet<int> cache;
			if ((commands == null) || !commands.TryGetValue(serialNumber, out cache)) return new HashSet<int>();
			// Returns a copy so that callers can change the set without altering the stored one.
			var clone = new HashSet<int>(cache);
			return clone;
		});
	}

	public void AddCommand(int serialNumber, int id)
	{
		WriteLocked(() =>
		{
			if (commands == null) commands = new Dictionary<int, HashSet<int>>();
			HashSet<int> cache;
			if (!commands.TryGetValue(serialNumber, out cache))
			{
				cache = new HashSet<int>();
				commands.Add(serialNumber, cache);
			}

			// A duplicate id leaves the set unchanged; the 0 returned only gives the lambda a
			// value for WriteLocked.
			if (cache.Contains(id)) return 0;

			cache.Add(id);
			return 0;
		});

		// Save runs after every call, including when the id was already present, and only after
		// WriteLocked has returned.
		Save();
	}

	public void RemoveCommand(int serialNumber, int id)
	{
		WriteLocked(() =>
		{
			if (commands == null) return 0;

			HashSet<int> cache;
			if (commands.TryGetValue(serialNumber, out cache))
			{
				// An emptied set stays in the dictionary, so its serial number still appears in
				// GetDevicesSerialNumbers.
				cache.Remove(id);
			}

			return 0;
		});

		Save();
	}

	private int LoadInternal()
	{
		commands = file.ReadFile(filePath);

		return 0;
	}

	private int SaveInternal()
	{
		file.WriteFile(baseDirectory, filePath, commands);

		return 0;
	}
}
