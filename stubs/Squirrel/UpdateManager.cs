// Stands in for the updater's UpdateManager: the feed is a local folder named by USPCONF_UPDATE_FEED; it installs nothing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NuGet;

namespace Squirrel
{
    /// <summary>
    /// Checks the feed folder named by the environment variable USPCONF_UPDATE_FEED for newer
    /// releases. The folder holds a RELEASES file with one release a line, either
    /// "SHA1 Name-1.2.3-full.nupkg size" or just "1.2.3". An unset variable, a missing folder or
    /// file, or an empty file finds no newer release. Updating reports progress and returns the
    /// new release; the running program is left as it is. Shortcuts are files in a folder per
    /// location under the root directory.
    /// </summary>
    public class UpdateManager : IDisposable
    {
        public const string FeedVariable = "USPCONF_UPDATE_FEED";

        private const string ReleasesFileName = "RELEASES";
        private const string ShortcutsFolderName = "Shortcuts";

        private bool _disposed;

        /// <param name="urlOrPath">The feed the real updater reads; the stand-in reads the folder of USPCONF_UPDATE_FEED instead.</param>
        public UpdateManager(string urlOrPath)
        {
            var appDirectory = GetAppDirectory();
            RootAppDirectory = Path.GetDirectoryName(appDirectory) ?? appDirectory;
            ApplicationName = Path.GetFileNameWithoutExtension(GetExePath());
        }

        /// <summary>The folder above the running program's folder.</summary>
        public string RootAppDirectory { get; }

        /// <summary>The running program's name (its exe name without extension).</summary>
        public string ApplicationName { get; }

        /// <summary>The version of the running program.</summary>
        public SemanticVersion CurrentlyInstalledVersion()
        {
            return new SemanticVersion(GetRunningVersion());
        }

        public Task<UpdateInfo> CheckForUpdate()
        {
            CheckDisposed();

            return Task.Run(() =>
            {
                var current = CurrentlyInstalledVersion();
                var newer = ReadReleases()
                    .Where(v => v > current)
                    .Distinct()
                    .OrderBy(v => v)
                    .Select(v => new ReleaseEntry(v))
                    .ToList();
                return new UpdateInfo(new ReleaseEntry(current), newer);
            });
        }

        /// <summary>
        /// Reports progress from 0 to 100 and returns the newest release, or null when there is
        /// none newer. Nothing is installed: the program keeps running as it is.
        /// </summary>
        public async Task<ReleaseEntry> UpdateApp(Action<int> progress = null)
        {
            CheckDisposed();

            var updateInfo = await CheckForUpdate().ConfigureAwait(false);
            progress?.Invoke(0);
            if (!updateInfo.ReleasesToApply.Any())
            {
                progress?.Invoke(100);
                return null;
            }

            for (int percent = 10; percent <= 100; percent += 10)
            {
                await Task.Delay(100).ConfigureAwait(false);
                progress?.Invoke(percent);
            }

            return updateInfo.FutureReleaseEntry;
        }

        /// <summary>
        /// Starts the program again with the same arguments and ends this process.
        /// </summary>
        public static void RestartApp()
        {
            var arguments = Environment.GetCommandLineArgs()
                .Skip(1)
                .Select(a => "\"" + a.Replace("\"", "\\\"") + "\"");
            Process.Start(new ProcessStartInfo(GetExePath(), string.Join(" ", arguments))
            {
                UseShellExecute = false,
                WorkingDirectory = Environment.CurrentDirectory
            });
            Thread.Sleep(500);
            Environment.Exit(0);
        }

        /// <summary>
        /// Writes a shortcut file for the exe of the running program's folder into the folder of
        /// each location; with <paramref name="updateOnly"/> only shortcuts that exist are
        /// rewritten.
        /// </summary>
        public void CreateShortcutsForExecutable(string exeName, ShortcutLocation locations, bool updateOnly, string programArguments = null, string icon = null)
        {
            CheckDisposed();

            foreach (var fileName in GetShortcutFiles(exeName, locations))
            {
                if (updateOnly && !File.Exists(fileName))
                {
                    continue;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                var text = new StringBuilder();
                text.AppendLine("[Shortcut]");
                text.AppendLine("Target=" + Path.Combine(GetAppDirectory(), exeName));
                text.AppendLine("Arguments=" + (programArguments ?? string.Empty));
                text.AppendLine("Icon=" + (icon ?? string.Empty));
                text.AppendLine("WorkingDirectory=" + GetAppDirectory());
                File.WriteAllText(fileName, text.ToString(), new UTF8Encoding(false));
            }
        }

        public void RemoveShortcutsForExecutable(string exeName, ShortcutLocation locations)
        {
            CheckDisposed();

            foreach (var fileName in GetShortcutFiles(exeName, locations))
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }

        private IEnumerable<string> GetShortcutFiles(string exeName, ShortcutLocation locations)
        {
            var shortcutName = Path.GetFileNameWithoutExtension(exeName) + ".lnk";
            foreach (ShortcutLocation location in Enum.GetValues(typeof(ShortcutLocation)))
            {
                if ((locations & location) == location)
                {
                    yield return Path.Combine(RootAppDirectory, ShortcutsFolderName, location.ToString(), shortcutName);
                }
            }
        }

        /// <summary>
        /// The versions listed in the feed's RELEASES file; none when the feed is not set or has
        /// no such file. Lines that name no version are skipped.
        /// </summary>
        private static List<SemanticVersion> ReadReleases()
        {
            var versions = new List<SemanticVersion>();
            var feed = Environment.GetEnvironmentVariable(FeedVariable);
            if (string.IsNullOrWhiteSpace(feed))
            {
                return versions;
            }

            var releasesFile = Path.Combine(feed, ReleasesFileName);
            if (!File.Exists(releasesFile))
            {
                return versions;
            }

            foreach (var line in File.ReadAllLines(releasesFile))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string versionText = null;
                if (parts.Length == 1)
                {
                    versionText = parts[0];
                }
                else if (parts.Length >= 2)
                {
                    versionText = GetVersionFromFileName(parts[1]);
                }

                if (versionText != null && SemanticVersion.TryParse(versionText, out var version))
                {
                    versions.Add(version);
                }
            }

            return versions;
        }

        /// <summary>"Name-1.2.3-full.nupkg" and "Name-1.2.3-delta.nupkg" give "1.2.3".</summary>
        private static string GetVersionFromFileName(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            foreach (var suffix in new[] { "-full", "-delta" })
            {
                if (name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    name = name.Substring(0, name.Length - suffix.Length);
                }
            }

            var parts = name.Split('-');
            for (int i = 1; i < parts.Length; i++)
            {
                var candidate = string.Join("-", parts.Skip(i));
                if (SemanticVersion.TryParse(candidate, out _))
                {
                    return candidate;
                }
            }

            return null;
        }

        private static Version GetRunningVersion()
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version;
        }

        private static string GetExePath()
        {
            var assembly = Assembly.GetEntryAssembly();
            return assembly != null && !string.IsNullOrEmpty(assembly.Location)
                ? assembly.Location
                : Process.GetCurrentProcess().MainModule.FileName;
        }

        private static string GetAppDirectory()
        {
            return Path.GetDirectoryName(GetExePath());
        }

        private void CheckDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(UpdateManager));
            }
        }
    }
}
