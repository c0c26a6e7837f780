/*
 * Reads and writes a single T as a UTF-8 JSON file with Newtonsoft.Json. Both public methods catch
 * every exception and log it as a warning instead of throwing, so a failed read returns null and a
 * failed write is silent to the caller.
 */
using System;
using System.IO;
using NLog;
using Newtonsoft.Json;
using System.Text;

internal class JsonFileStore<T> where T: class, new()
{
	public T ReadFile(string path)
	{
		T result = default;

		try
		{
			// A missing file gives null, the same result as a read that failed.
			result = File.Exists(path) ? ReadJson(path) : default(T);
		}
		catch (Exception ex)
		{
			_logger.Warn(ex, "Reading JSON failed");
		}

		return result;
	}

	public void WriteFile(string baseDirectory, string path, T value)
	{
		try
		{
			// Passing null deletes the stored file instead of writing anything.
			if (value is null)
			{
				File.Delete(path);
				return;
			}

			// Only baseDirectory is created, not the parent of path; both stores shown build path
			// directly inside baseDirectory.
			if (!Directory.Exists(baseDirectory))
			{
				Directory.CreateDirectory(baseDirectory);
			}

			WriteJson(path, value);
		}
		catch (Exception ex)
		{
			_logger.Warn(ex, "Writing JSON failed");
		}
	}

	private T ReadJson(string path)
	{
		T result = default;

		using (Stream fileStream = File.OpenRead(path))
		{
			var serializer = new JsonSerializer {Formatting = Formatting.Indented};
			const int bufferSize = 1024 * 64;
			using (var sr = new StreamReader(fileStream, Encoding.UTF8, true, bufferSize, true))
			{
				var jsonTextReader = new JsonTextReader(sr);
				result = serializer.Deserialize<T>(jsonTextReader);
			}
		}

		return result;
	}

	private void WriteJson(string path, T value)
	{
		using (Stream fileStream = File.Create(path))
		{
			var serializer = new JsonSerializer { Formatting = Formatting.Indented };
			const int bufferSize = 1024 * 64;
			using (var sw = new StreamWriter(fileStream, Encoding.UTF8, bufferSize, true))
			{
				serializer.Serialize(sw, value);
			}
		}
	}

	private readonly ILogger _logger = AppServices.CreateLogger("FileJsonSerializer");
}
