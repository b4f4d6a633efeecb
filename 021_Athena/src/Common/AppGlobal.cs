/*
 * Application-wide static settings shared across the program; the heartbeat in ModbusFactory
 * writes IsConnect every second.
 */
using Athena.Common.Events;
using Prism.Events;
using Prism.Ioc;

namespace Athena.Common
{
    public static class AppGlobal
    {
        public static bool IsConnect { get; set; }
        public static string PortName { get; set; }
        public static int DataBit { get; set; }
        public static bool IsAdmin { get; set; }
        public static Enum.LanguageEnum Language { get; set; }
    }
}
