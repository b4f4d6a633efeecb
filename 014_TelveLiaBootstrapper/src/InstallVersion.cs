/*
 * Parses, formats and orders version numbers of the form major[.minor[.patch[-tag]]], with missing
 * numbers taken as zero. Ordering compares major, then minor, then patch; at equal numbers an
 * untagged version ranks above a tagged one, and tags are compared ordinally without regard to
 * case. Equality and hashing look only at the three numbers. Directory names must also carry a
 * leading "v".
 */
using System;
using System.Text.RegularExpressions;

namespace TelveLia.Bootstrapper
{
    public sealed class InstallVersion : IComparable<InstallVersion>, IEquatable<InstallVersion>
    {
        /// <summary>
        /// The empty alternatives nest the optional parts, so a tag is allowed only after all three
        /// numbers: "1.2.3-rc1" matches but "1.2-rc" does not. Tags are alphanumeric only, and
        /// whitespace around the whole text is allowed.
        /// </summary>
        private const string VersionNumberRegexp = @"^\s*(?<major>[0-9]+)(|\.(?<minor>[0-9]+)(|\.(?<patch>[0-9]+)(|\-(?<tag>[a-zA-Z0-9]+))))\s*$";

        private InstallVersion()
        {
            Tag = "";
        }

        public InstallVersion(int major, int minor, int patch, string tag = null)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
            // A null tag is stored as an empty string, so comparison and formatting never see
            // null.
            Tag = tag ?? "";
        }

        public int Major { get; }
        public int Minor { get; }
        public int Patch { get; }
        public string Tag { get; }

        public override string ToString()
        {
            return Normalize(Major, Minor, Patch, Tag);
        }

        public static InstallVersion Parse(string version, bool excludeTag = false)
        {
            InstallVersion installVersion;
            if (!TryParse(version, excludeTag, out installVersion))
                throw new FormatException("Malformed version number");
            return installVersion;
        }

        public static bool TryParse(string text, out InstallVersion version)
        {
            return TryParse(text, false, out version);
        }

        public static bool TryParseDirectoryName(string text, out InstallVersion version)
        {
            // The "v" check ignores case, so "V1.0" is also accepted.
            if (!text.StartsWith("v", StringComparison.OrdinalIgnoreCase))
            {
                version = null;
                return false;
            }
            text = text.Substring(1);
            return TryParse(text, false, out version);
        }

        public static bool TryParse(string text, bool excludeTag, out InstallVersion version)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                version = null;
                return false;
            }

            var match = Regex.Match(text, VersionNumberRegexp);
            if (!match.Success)
            {
                version = null;
                return false;
            }

            var major = 0;
            var minor = 0;
            var patch = 0;
            string tag = null;

            var matchGroup = match.Groups["major"];
            // Digits that exceed int range don't parse, so such text is rejected like any other.
            var inRange = int.TryParse(matchGroup.Value, out major);
            matchGroup = match.Groups["minor"];
            // Absent optional groups have an empty Value, so their numbers stay zero: "4" parses
            // as 4.0.0.
            if (matchGroup != null && !string.IsNullOrEmpty(matchGroup.Value))
                inRange &= int.TryParse(matchGroup.Value, out minor);
            matchGroup = match.Groups["patch"];
            if (matchGroup != null && !string.IsNullOrEmpty(matchGroup.Value))
                inRange &= int.TryParse(matchGroup.Value, out patch);
            if (!inRange)
            {
                version = null;
                return false;
            }
            // With excludeTag set, "1.2.3-rc" parses as plain 1.2.3.
            if (!excludeTag)
            {
                matchGroup = match.Groups["tag"];
                if (matchGroup != null && !string.IsNullOrEmpty(matchGroup.Value))
                    tag = matchGroup.Value.ToLowerInvariant();
            }

            version = new InstallVersion(major, minor, patch, tag);
            return true;
        }

        /// <summary>
        /// A whitespace-only tag is left out: (1, 2, 3, "rc") gives "1.2.3-rc", while (1, 2, 3, "
        /// ") gives "1.2.3".
        /// </summary>
        public static string Normalize(int major, int minor, int build, string tag = null)
        {
            if (!string.IsNullOrWhiteSpace(tag))
                return string.Format("{0}.{1}.{2}-{3}", major, minor, build, tag);
            return string.Format("{0}.{1}.{2}", major, minor, build);
        }

        public bool Equals(InstallVersion other)
        {
            // The tag takes no part in equality, so 1.2.3-rc equals 1.2.3 here.
            return Major == other.Major && Minor == other.Minor && Patch == other.Patch;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is InstallVersion && Equals((InstallVersion)obj);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 mixes the three numbers; the tag is left out, in line with
            // Equals.
            return (Major * 397 ^ Minor) * 397 ^ Patch;
        }

        public static bool operator ==(InstallVersion left, InstallVersion right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(InstallVersion left, InstallVersion right)
        {
            return !left.Equals(right);
        }

        public static implicit operator InstallVersion(string str)
        {
            // Converting a string implicitly goes through Parse, so malformed text throws
            // FormatException.
            return Parse(str);
        }

        public static bool operator >(InstallVersion left, InstallVersion right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator <(InstallVersion left, InstallVersion right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator >=(InstallVersion left, InstallVersion right)
        {
            return left.CompareTo(right) >= 0;
        }

        public static bool operator <=(InstallVersion left, InstallVersion right)
        {
            return left.CompareTo(right) <= 0;
        }

        public int CompareTo(InstallVersion other)
        {
            if (ReferenceEquals(this, other))
                return 0;
            if (ReferenceEquals(other, null))
                return 1;
            var result = Major.CompareTo(other.Major);
            if (result != 0)
                return result;
            result = Minor.CompareTo(other.Minor);
            if (result != 0)
                return result;
            result = Patch.CompareTo(other.Patch);
            if (result != 0)
                return result;
            // At equal numbers, 2.0.0 ranks above 2.0.0-rc, and "alpha" ranks below "beta".
            // Because the comparison is ordinal, "rc10" sorts before "rc9".
            if (string.Equals(Tag, other.Tag, StringComparison.OrdinalIgnoreCase))
                return 0;
            if (string.IsNullOrEmpty(Tag))
                return 1;
            if (string.IsNullOrEmpty(other.Tag))
                return -1;
            return string.Compare(Tag, other.Tag, StringComparison.OrdinalIgnoreCase);
        }
    }
}
