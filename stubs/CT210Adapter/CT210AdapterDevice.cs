// Stand-in for the CT210 USB HID adapter (the real board is a device that cannot be had here).
// It is a HidSharp HidDevice whose stream lives in memory: every 66-byte output report is kept in
// Received and answered with a 36-byte input report that echoes the message id in byte 2.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using HidSharp;

namespace CT210Adapter
{
    public class CT210AdapterDevice : HidDevice
    {
        /// <summary>Every output report the program wrote, in order.</summary>
        public List<byte[]> Received { get; } = new List<byte[]>();

        public override string DevicePath => "stub://ct210";
        public override string GetFileSystemName() => DevicePath;
        public override string GetFriendlyName() => "CT210";
        public override string GetProductName(GetStringFlags flags) => "CT210";
        public override string GetSerialNumber(GetStringFlags flags) => "STUB0001";
        public override string GetManufacturer(GetStringFlags flags) => "stub";
        public override int GetMaxInputReportLength() => 36;
        public override int GetMaxOutputReportLength() => 66;
        public override int GetMaxFeatureReportLength() => 0;
        public override int VendorID => 8528;
        public override int ProductID => 210;
        public override int ReleaseNumberBcd => 0x0100;

        protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig) => new AdapterStream(this);

        /// <summary>
        /// Builds the reply to one output report: byte 1 the command, byte 2 the message id,
        /// the rest as the command leaves it (zero unless a subclass fills it).
        /// </summary>
        protected virtual byte[] Answer(byte[] report)
        {
            var reply = new byte[36];
            reply[1] = report[2];
            reply[2] = report[1];
            return reply;
        }

        internal readonly BlockingCollection<byte[]> Replies = new BlockingCollection<byte[]>();

        /// <summary>Queues an input report as if the board sent it unasked (a stream frame).</summary>
        public void Push(byte[] report) => Replies.Add(report);

        internal void Take(byte[] report)
        {
            lock (Received)
                Received.Add(report);
            var reply = Answer(report);
            if (reply != null)
                Replies.Add(reply);
        }

        private sealed class AdapterStream : HidStream
        {
            private readonly CT210AdapterDevice _device;

            public AdapterStream(CT210AdapterDevice device) : base(device) { _device = device; }

            public override int ReadTimeout { get; set; } = System.Threading.Timeout.Infinite;
            public override int WriteTimeout { get; set; } = System.Threading.Timeout.Infinite;

            public override int Read(byte[] buffer, int offset, int count)
            {
                var reply = _device.Replies.Take();
                var n = Math.Min(count, reply.Length);
                Array.Copy(reply, 0, buffer, offset, n);
                return n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                var report = new byte[count];
                Array.Copy(buffer, offset, report, 0, count);
                _device.Take(report);
            }

            public override void GetFeature(byte[] buffer, int offset, int count) { }
            public override void SetFeature(byte[] buffer, int offset, int count) { }
        }
    }
}
