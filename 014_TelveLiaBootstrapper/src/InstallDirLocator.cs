/*
 * Scans the immediate subfolders of the bootstrapper's own folder for installs named "v" plus a
 * version number that also contain TelveLia.exe. Each folder it skips or accepts is logged with
 * the reason. Locate drains the lazy iterator, drops nulls and sorts the installs newest first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TelveLia.Bootstrapper
{
    public static class InstallDirLocator
    {
        public static InstallDir[] Locate()
        {
            // Ordering goes through InstallVersion.CompareTo, so numbers compare numerically:
            // v1.10.0 comes before v1.2.0, and an untagged v2.0.0 comes before v2.0.0-rc.
            return LocateIterator().Where(dir => dir != null).OrderByDescending(dir => dir.Version).ToArray();
        }

        private static IEnumerable<InstallDir> LocateIterator()
        {
            var myDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            BootstrapperLog.WriteLine($@"Scanning ""{myDir}""");
            // Only direct children are examined; nested folders are never visited.
            foreach (var dir in Directory.EnumerateDirectories(myDir, "*", SearchOption.TopDirectoryOnly))
            {
                var installDir = TryCreateInstallDir(dir);
                if (installDir != null)
                    yield return installDir;
            }
        }

        private static InstallDir TryCreateInstallDir(string directory)
        {
            var name = Path.GetFileName(directory);
            InstallVersion version;
            // "v1.2" is accepted as 1.2.0, while "1.2" without the prefix is skipped.
            if (!InstallVersion.TryParseDirectoryName(name, out version))
            {
                BootstrapperLog.WriteLine($@"Directory ""{directory}"" skipped - ""{name}"" is not a valid version number");
                return null;
            }
            var executablePath = Path.Combine(directory, "TelveLia.exe");
            if (!File.Exists(executablePath))
            {
                BootstrapperLog.WriteLine($@"Directory ""{directory}"" skipped - ""{executablePath}"" is missing");
                return null;
            }
            BootstrapperLog.WriteLine($@"Directory ""{directory}"" located (version v{version})");
            return new InstallDir(directory, executablePath, version);
        }
    }
}
