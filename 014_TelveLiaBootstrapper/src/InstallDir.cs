/*
 * Holds one located install (its folder, its executable and its parsed version) and launches that
 * executable, using the folder as the working directory.
 */
using System.Diagnostics;

namespace TelveLia.Bootstrapper
{
    public sealed class InstallDir
    {
        public InstallDir(string path, string executablePath, InstallVersion version)
        {
            Path = path;
            ExecutablePath = executablePath;
            Version = version;
        }

        public string Path { get; }
        public string ExecutablePath { get; }
        public InstallVersion Version { get; }

        public void Start()
        {
            BootstrapperLog.WriteLine($"Starting new process \"{ExecutablePath}\"");
            var process = Process.Start(new ProcessStartInfo(ExecutablePath) { WorkingDirectory = Path });
            // Process.Start may return null, so the null-conditionals log blanks instead of
            // throwing.
            BootstrapperLog.WriteLine($"Started new process \"{process?.ProcessName}\" (PID {process?.Id})");
        }
    }
}
