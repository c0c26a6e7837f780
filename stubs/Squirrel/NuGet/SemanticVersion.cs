// Stands in for the NuGet version type the updater carries (namespace NuGet): a version with an optional pre-release tag.
using System;

namespace NuGet
{
    /// <summary>
    /// "1.2.3", "1.2.3.4" or "1.2.3-beta1". Versions compare by number, then a release sorts
    /// above any pre-release of the same number, pre-release tags compare as text.
    /// </summary>
    public sealed class SemanticVersion : IComparable<SemanticVersion>, IEquatable<SemanticVersion>
    {
        private readonly string _text;

        public Version Version { get; }

        public string SpecialVersion { get; }

        public SemanticVersion(Version version)
            : this(version, string.Empty)
        {
        }

        public SemanticVersion(Version version, string specialVersion)
        {
            Version = version ?? throw new ArgumentNullException(nameof(version));
            SpecialVersion = specialVersion ?? string.Empty;
            _text = Version + (SpecialVersion.Length > 0 ? "-" + SpecialVersion : string.Empty);
        }

        public static bool TryParse(string text, out SemanticVersion value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            var trimmed = text.Trim();
            var dash = trimmed.IndexOf('-');
            var numbers = dash >= 0 ? trimmed.Substring(0, dash) : trimmed;
            var special = dash >= 0 ? trimmed.Substring(dash + 1) : string.Empty;
            if (dash >= 0 && special.Length == 0)
            {
                return false;
            }

            if (!numbers.Contains("."))
            {
                numbers += ".0";
            }

            if (!Version.TryParse(numbers, out var version))
            {
                return false;
            }

            value = new SemanticVersion(version, special);
            return true;
        }

        public static SemanticVersion Parse(string text)
        {
            if (!TryParse(text, out var value))
            {
                throw new ArgumentException("'" + text + "' is not a valid version string.", nameof(text));
            }

            return value;
        }

        public int CompareTo(SemanticVersion other)
        {
            if (other is null)
            {
                return 1;
            }

            var result = Normalize(Version).CompareTo(Normalize(other.Version));
            if (result != 0)
            {
                return result;
            }

            if (SpecialVersion.Length == 0 || other.SpecialVersion.Length == 0)
            {
                return other.SpecialVersion.Length.CompareTo(SpecialVersion.Length);
            }

            return StringComparer.OrdinalIgnoreCase.Compare(SpecialVersion, other.SpecialVersion);
        }

        public bool Equals(SemanticVersion other)
        {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SemanticVersion);
        }

        public override int GetHashCode()
        {
            return Normalize(Version).GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(SpecialVersion);
        }

        /// <summary>
        /// Gives the text rebuilt from Version and SpecialVersion, so TryParse("1") reads back as
        /// "1.0", since TryParse appends ".0" before parsing; NuGet's SemanticVersion returns the
        /// string it was parsed from instead.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }

        public static bool operator ==(SemanticVersion a, SemanticVersion b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        public static bool operator !=(SemanticVersion a, SemanticVersion b)
        {
            return !(a == b);
        }

        public static bool operator <(SemanticVersion a, SemanticVersion b)
        {
            return a is null ? !(b is null) : a.CompareTo(b) < 0;
        }

        public static bool operator >(SemanticVersion a, SemanticVersion b)
        {
            return b < a;
        }

        public static bool operator <=(SemanticVersion a, SemanticVersion b)
        {
            return !(a > b);
        }

        public static bool operator >=(SemanticVersion a, SemanticVersion b)
        {
            return !(a < b);
        }

        /// <summary>Missing parts count as 0, so 1.2 equals 1.2.0.0.</summary>
        private static Version Normalize(Version version)
        {
            return new Version(
                version.Major,
                version.Minor,
                Math.Max(version.Build, 0),
                Math.Max(version.Revision, 0));
        }
    }
}
