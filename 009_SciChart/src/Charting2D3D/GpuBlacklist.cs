/*
 * Splits one '|'-separated constant into a list of GPU names that the hardware detection code
 * receives as its blacklist. JoinNames turns that list back into a single string, and GetDelimiter
 * returns the separator that goes with it.
 */
using System;
using System.Collections.Generic;

namespace Charting2D3D
{
    public static class GpuBlacklist
    {
        private const string BadConfigNames = "Intel(R) HD Graphics 4600|Intel(R) HD Graphics Family";
        private const char BadConfigSeparator = '|';

        private static readonly List<string> _badConfig = new List<string>(BadConfigNames.Split(BadConfigSeparator));

        /// <summary>
        /// Returns the live list, not a copy, so any entry a caller adds here is included in what
        /// JoinNames returns.
        /// </summary>
        public static List<string> Names { get { return _badConfig; } }

        internal static string JoinNames()
        {
            return String.Join(BadConfigSeparator.ToString(), Names);
        }

        internal static char GetDelimiter()
        {
            return BadConfigSeparator;
        }
    }
}
