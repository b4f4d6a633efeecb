using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IT_480.Model;

namespace DataAcquisition.Tests
{
    /// <summary>
    /// Points the program's serial transport at the given stand-in ports for the time of a test:
    /// its scan lists these ports instead of the machine's (whose /dev/ttyS0 is the console).
    /// Everything else goes through the program's own USBCommunication.
    /// </summary>
    internal sealed class StandInPorts : ICommunication, IDisposable
    {
        private static readonly FieldInfo Transport = typeof(IT480Communication).GetField("iCommunication", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object original;
        private readonly USBCommunication serial = new USBCommunication();
        private readonly List<string> ports;

        public StandInPorts(IEnumerable<string> ports)
        {
            this.ports = ports.ToList();
            this.original = Transport.GetValue(null);
            Transport.SetValue(null, this);
        }

        public ErrorManager.Error Open(ComInfo accessPort) => this.serial.Open(accessPort);

        public bool Close(ComInfo accessPort) => this.serial.Close(accessPort);

        public ErrorManager.Error SendReceive(ComInfo accessPort, List<byte> sendData, ref string reciveData) => this.serial.SendReceive(accessPort, sendData, ref reciveData);

        public List<ComInfo> ScanDevice() => this.ports.Select(p => new ComInfo(p)).ToList();

        public void Dispose() => Transport.SetValue(null, this.original);
    }

    /// <summary>Opens a Device on a stand-in, with the settings it reads from it.</summary>
    internal static class Devices
    {
        public static Device Connect(IT480Device.IT480Device standIn)
        {
            var device = new Device(new ComInfo(standIn.PortName));
            device.Open();
            var info = new DevInfo();
            device.GetDeviceSetting(ref info);
            string model = string.Empty;
            device.GetModel(ref model);
            info.Model = model;
            device.DevInfo = info;
            return device;
        }
    }
}
