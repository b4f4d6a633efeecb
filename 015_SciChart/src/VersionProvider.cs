/*
 * Builds a version string for the assembly that holds VersionProvider and caches it in a static
 * field, so later calls return the stored value. It first reads the file's product version and
 * matches it against a stored pattern whose first two groups supply the version and a suffix. If
 * that yields no version or throws, it falls back to the four-part assembly version with an empty
 * suffix.
 */
using System;

/// <summary>
/// Used to dynamically retrieve build information
/// </summary>
internal static class VersionProvider
{
    /// <summary>
    /// Null until the first call fills it.
    /// </summary>
    private static string sciChartVersion;

    /// <summary>
    /// Constructs a complete version string including any custom version suffix
    /// </summary>
    internal static string GetProductVersion()
    {
        if (string.IsNullOrEmpty(sciChartVersion))
        {
            System.Reflection.Assembly assembly = typeof(VersionProvider).Assembly;
            if (assembly != null)
            {
                string productVersion = null;
                string suffix = null;

                try
                {
                    string fullPath = assembly.Location;
                    if (System.IO.File.Exists(fullPath))
                    {
                        System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fullPath);
                        if (versionInfo != null)
                        {
                            string versionMatchPattern = ResourceStrings.GetStoredString(4447);
                            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(versionInfo.ProductVersion, versionMatchPattern);
                            // A group count of at least 3 covers group 0 plus the two captured
                            // groups read below.
                            if ((match != null) && match.Success && (match.Groups != null) && (match.Groups.Count >= 3))
                            {
                                productVersion = match.Groups[1].Value;
                                suffix = match.Groups[2].Value;
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure while reading the file or matching clears partial results, so
                    // the fallback below runs.
                    productVersion = null;
                    suffix = null;
                }

                if (string.IsNullOrEmpty(productVersion))
                {
                    // ToString(4) gives all four parts, for example 1.2.3.4.
                    productVersion = new System.Reflection.AssemblyName(assembly.FullName).Version.ToString(4);
                    suffix = string.Empty;
                }
                sciChartVersion = string.Concat(ResourceStrings.GetStoredString(5770), productVersion, suffix);
            }
        }
        return sciChartVersion;
    }
}
