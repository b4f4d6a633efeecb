using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TelveLia.Bootstrapper.Tests
{
    public class LauncherTests
    {
        // Lays out a launcher folder as an installer would: the launcher, version folders, an optional VERSION file.
        private static string MakeLayout(string versionFile)
        {
            var root = Path.Combine(Path.GetTempPath(), "telvelia-" + Guid.NewGuid().ToString("N"));
            var launcher = Path.Combine(root, "launcher");
            Directory.CreateDirectory(launcher);
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(launcher, "TelveLia.Bootstrapper.exe"));
            foreach (var dir in new[] { "v10.0", "v2.1.0", "vfoo", "v11.0", "v99999999999" })
            {
                var path = Path.Combine(launcher, dir);
                Directory.CreateDirectory(path);
                if (dir == "v11.0")
                    continue;
                var exe = Path.Combine(path, "TelveLia.exe");
                // The started program records its working directory and stays up a moment.
                File.WriteAllText(exe, "#!/bin/sh\npwd > started.txt\nsleep 1\n");
                Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            }
            if (versionFile != null)
                File.WriteAllText(Path.Combine(launcher, "VERSION"), versionFile);
            return root;
        }

        private static string Run(string root)
        {
            var exe = Path.Combine(root, "launcher", "TelveLia.Bootstrapper.exe");
            var mono = Environment.OSVersion.Platform == PlatformID.Unix;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "") { UseShellExecute = false };
            using (var process = Process.Start(info))
                process.WaitForExit();
            return File.ReadAllText(Path.Combine(root, "logs", "launcher.log"));
        }

        // The started program runs on its own, so its marker may land a moment after the launcher exits.
        private static bool Started(string root, string version)
        {
            var marker = Path.Combine(root, "launcher", version, "started.txt");
            for (var i = 0; i < 50 && !File.Exists(marker); i++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(marker);
        }

        [Fact]
        public void WithoutVersionFileStartsNewestByNumericOrder()
        {
            var root = MakeLayout(null);
            var log = Run(root);
            Assert.True(Started(root, "v10.0"), log);
            Assert.False(File.Exists(Path.Combine(root, "launcher", "v2.1.0", "started.txt")));
            Assert.False(File.Exists(Path.Combine(root, "launcher", "vfoo", "started.txt")));
            Assert.Contains("\"vfoo\" is not a valid version number", log);
            Assert.Contains("\"v99999999999\" is not a valid version number", log);
            Assert.Contains("v11.0" + Path.DirectorySeparatorChar + "TelveLia.exe\" is missing", log);
        }

        [Fact]
        public void VersionFileSelectsItsVersionOrFallsBackToNewest()
        {
            var root = MakeLayout("2.1");
            Run(root);
            Assert.True(Started(root, "v2.1.0"));
            Assert.False(File.Exists(Path.Combine(root, "launcher", "v10.0", "started.txt")));

            root = MakeLayout("9.9.9");
            Run(root);
            Assert.True(Started(root, "v10.0"));
        }
    }
}
