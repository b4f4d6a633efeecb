// Stand-in for the CT210 USB HID adapter (the real board is a device that cannot be had here).
// It is a HidSharp HidDevice whose stream lives in memory: every 66-byte output report is kept in
// Received and answered with a 36-byte input report that echoes the message id in byte 2. Behind
// it sits the chip's register memory (two bytes an address), which CommsWrite fills and the reads
// return from byte 4. After the stream set-up it sends stream frames until Stop Streaming.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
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
            // 0x0F in byte 1 marks a stream frame, so the reply to CONFIG_I2C (0x0F) carries 0 there.
            reply[1] = report[2] == StreamFrameMark ? (byte)0 : report[2];
            reply[2] = report[1];
            switch (report[2])
            {
                case 0x0B: // CommsWrite: length, register address, then the bytes from that address on
                    registerPointer = report[4];
                    Array.Copy(report, 5, Memory, registerPointer * 2, report[3] - 1);
                    break;
                case 0x0A: // CommsRead: length, from the address of the last write
                    Array.Copy(Memory, registerPointer * 2, reply, 4, Math.Min((int)report[4], 32));
                    break;
                case 0x12: // I2CRead_8bitAddr: register address, length
                    Array.Copy(Memory, report[4] * 2, reply, 4, Math.Min((int)report[5], 32));
                    break;
                case 0x15: // the second part of the stream set-up starts the stream
                    if (report[3] == 1 && !streaming)
                    {
                        streaming = true;
                        new Thread(SendStreamFrames) { IsBackground = true }.Start();
                    }
                    break;
                case 0x0D: // no frame follows the reply to Stop Streaming
                    lock (streamLock)
                        streaming = false;
                    break;
            }
            return reply;
        }

        public const byte StreamFrameMark = 0x0F;

        /// <summary>The chip's registers, two bytes an address (address 0x80 at index 0x100).</summary>
        public byte[] Memory { get; } = new byte[512];
        private int registerPointer;

        // What the chip measures, sent in the stream frames.
        public ushort[] Counts { get; } = new ushort[7];
        public ushort[] Lta { get; } = new ushort[7];
        public byte SysFlags, Events, TrackpadFlags, X, Y, Prox, Touch;

        private volatile bool streaming;
        private readonly object streamLock = new object();

        /// <summary>
        /// Part 0 holds the 7 counts and 7 LTA values (little-endian, from byte 4) and the system
        /// flags, events and trackpad flags at 33 to 35; part 1 holds X, Y, prox and touch from byte 4.
        /// </summary>
        public byte[] StreamFrame(int part)
        {
            var frame = new byte[36];
            frame[1] = StreamFrameMark;
            frame[3] = (byte)part;
            if (part == 0)
            {
                for (int channel = 0; channel < 7; channel++)
                {
                    BitConverter.GetBytes(Counts[channel]).CopyTo(frame, 4 + 2 * channel);
                    BitConverter.GetBytes(Lta[channel]).CopyTo(frame, 18 + 2 * channel);
                }
                frame[33] = SysFlags;
                frame[34] = Events;
                frame[35] = TrackpadFlags;
            }
            else
            {
                frame[4] = X;
                frame[5] = Y;
                frame[6] = Prox;
                frame[7] = Touch;
            }
            return frame;
        }

        private void SendStreamFrames()
        {
            for (int part = 0; ; part ^= 1)
            {
                lock (streamLock)
                {
                    if (!streaming)
                        return;
                    Replies.Add(StreamFrame(part));
                }
                Thread.Sleep(5);
            }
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
