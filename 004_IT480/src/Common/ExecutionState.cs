using System;
using System.Runtime.InteropServices;

namespace IT_480.Common
{
    /// <summary>
    /// Wrapper for the Win32 call that keeps the computer and display awake during recording.
    /// </summary>
    public static class ExecutionState
    {
        /// <summary>
        /// Returns the previous state, or zero when the call fails.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern Mode SetThreadExecutionState(Mode esFlags);

        [FlagsAttribute]
        public enum Mode : uint
        {
            Null = 0,
            SystemRequired = 1,
            //
            // Forces the display to be on.
            //
            DisplayRequired = 2,

            // Informs the system that the state being
            // set should remain in effect until the next call that uses
            // ES_CONTINUOUS and one of the other state flags is cleared
            //
            Continuous = 0x80000000

        }
    }
}
