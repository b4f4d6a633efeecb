/*
 * Appends UTC-timestamped lines to launcher.log, which sits in a logs folder under the parent of
 * the assembly's own directory. The first write works out that path, creates the folder and
 * empties any earlier log. Later writes reuse the cached path and open the file again for each
 * line.
 */
using System;
using System.IO;
using System.Text;

namespace TelveLia.Bootstrapper
{
    public static class BootstrapperLog
    {
        private static string _filename;

        public static void WriteLine(string message)
        {
            // The "s" specifier gives a sortable date and time with no fractional seconds.
            message = string.Format("[{0:s}] {1}", DateTime.UtcNow, message);
            using (var output = OpenWriter())
                output.WriteLine(message);
        }

        private static TextWriter OpenWriter()
        {
            // _filename is set before truncating, so the log is emptied only once per process.
            if (_filename == null)
            {
                _filename = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Program).Assembly.Location)), "logs", "launcher.log");
                var logsDir = Path.GetDirectoryName(_filename);
                if (!Directory.Exists(logsDir))
                    Directory.CreateDirectory(logsDir);
                if (File.Exists(_filename))
                    using (File.Open(_filename, FileMode.Truncate))
                    {
                        // destroy the log file
                    }
            }

            return new StreamWriter(File.Open(_filename, FileMode.Append, FileAccess.Write, FileShare.Write), Encoding.UTF8);
        }
    }
}
