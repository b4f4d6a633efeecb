// Stand-in for TouchSocket.SerialPorts: the serial port settings a client is set up with.
using System.IO.Ports;
using TouchSocket.Core;

namespace TouchSocket.SerialPorts
{
    public class SerialPortOption
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; } = StopBits.One;
        public Handshake Handshake { get; set; }
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }
    }

    public static class SerialPortConfigExtensions
    {
        public static TouchSocketConfig SetSerialPortOption(this TouchSocketConfig config, SerialPortOption option)
        {
            config.Values[nameof(SerialPortOption)] = option;
            return config;
        }

        internal static SerialPortOption GetSerialPortOption(this TouchSocketConfig config) =>
            config.Values.TryGetValue(nameof(SerialPortOption), out var option) ? (SerialPortOption)option : null;
    }
}

namespace TouchSocket.Sockets
{
    /// <summary>A client that knows whether its link is open.</summary>
    public interface IOnlineClient
    {
        bool Online { get; }
    }
}
