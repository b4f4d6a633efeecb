/*
 * Picks the install to run. It prefers the one whose version matches a VERSION file beside the
 * assembly, and otherwise takes the newest. It returns null when neither yields a match, including
 * when the array is empty.
 */
using System.IO;
using System.Linq;
using System.Text;

namespace TelveLia.Bootstrapper
{
    public static class InstallDirSelector
    {
        public static InstallDir Select(InstallDir[] installDirs)
        {
            var selected = TrySelectActiveVersion(installDirs);
            if (selected == null)
                selected = TrySelectLatestVersion(installDirs);
            return selected;
        }

        private static InstallDir TrySelectActiveVersion(InstallDir[] installDirs)
        {
            var versionFile = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "VERSION");
            if (!File.Exists(versionFile))
                return null;

            InstallVersion version;
            // An unreadable or malformed VERSION file falls through to the newest install rather
            // than failing.
            if (!InstallVersion.TryParse(File.ReadAllText(versionFile, Encoding.UTF8), out version))
                return null;

            // Equality ignores the tag, so VERSION "1.2.3" also matches v1.2.3-beta. The first
            // match in array order wins.
            return installDirs.FirstOrDefault(y => y.Version == version);
        }

        private static InstallDir TrySelectLatestVersion(InstallDir[] installDirs)
        {
            // FirstOrDefault returns null for an empty array.
            return installDirs.OrderByDescending(y => y.Version).FirstOrDefault();
        }
    }
}
