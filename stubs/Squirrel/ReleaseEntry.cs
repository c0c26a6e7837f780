// Stands in for the updater's release entries and update information.
using System.Collections.Generic;
using NuGet;

namespace Squirrel
{
    /// <summary>
    /// One release of the feed's RELEASES file.
    /// </summary>
    public class ReleaseEntry
    {
        public SemanticVersion Version { get; }

        public ReleaseEntry(SemanticVersion version)
        {
            Version = version;
        }

        public override string ToString()
        {
            return Version.ToString();
        }
    }

    /// <summary>
    /// The result of a check: the running release, the releases newer than it (oldest first) and
    /// the release the program ends up on.
    /// </summary>
    public class UpdateInfo
    {
        public ReleaseEntry CurrentlyInstalledVersion { get; }

        public List<ReleaseEntry> ReleasesToApply { get; }

        public ReleaseEntry FutureReleaseEntry { get; }

        public UpdateInfo(ReleaseEntry currentlyInstalledVersion, List<ReleaseEntry> releasesToApply)
        {
            CurrentlyInstalledVersion = currentlyInstalledVersion;
            ReleasesToApply = releasesToApply;
            FutureReleaseEntry = releasesToApply.Count > 0
                ? releasesToApply[releasesToApply.Count - 1]
                : currentlyInstalledVersion;
        }
    }
}
