using System;
using System.IO;

namespace IPAssistant
{
    public static class Globals
    {
        /// <summary>
        /// The Configuration folder beside the program, which holds Configuration.json.
        /// </summary>
        public static string ConfigurationFolder { get; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration");
    }
}
