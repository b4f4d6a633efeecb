// Stand-in for a Skylink module on a serial port (a pseudo-terminal, opened as a file). It sends heartbeats (its type as dev_id, its
// model as product_ver) and, as a range or optical-flow sensor, RANGE_SENSOR or OPTICALFLOW frames
// with its current readings. It answers CMD with CMD_ACK: a GET command with the parameter bytes it
// keeps, the SET command after it by keeping the bytes it is sent, and on a radio RESET_PARAM
// (0x30) by going back to its defaults. Frames: EF dev_id sys_id msg_id seq len payload checksum,
// the checksum being the byte sum of all before it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SkylinkModule
{
    public class Module : IDisposable
    {
        public const byte Head = 0xEF;
        public const byte Heartbeat = 1, Cmd = 2, CmdAck = 3, RangeSensor = 0x51, OpticalFlow = 0x55;
        public const byte TypeRangeSensor = 0x0F, TypeOpticalFlow = 20, TypeRtk = 23, TypeRadio = 30;
        public const ushort ResetParam = 0x30;

        private readonly string portName;
        private readonly List<byte> received = new List<byte>();
        private readonly DateTime started = DateTime.UtcNow;
        private FileStream port;
        private Thread reader, sender;
        private volatile bool running;
        private byte seq;

        public Module(string portName, byte type, byte model)
        {
            this.portName = portName;
            Type = type;
            Model = model;
            ResetParameters();
        }

        public byte Type { get; }
        public byte Model { get; }
        public byte HardwareVersion { get; set; } = 23;
        public byte[] SoftwareVersion { get; set; } = { 1, 0, 6 }; // high, mid, low
        public int HeartbeatPeriodMs { get; set; } = 100;
        public int DataPeriodMs { get; set; } = 20;

        /// <summary>Parameter bytes the module keeps, by the GET command that reads them.</summary>
        public Dictionary<ushort, byte[]> Parameters { get; } = new Dictionary<ushort, byte[]>();

        // range sensor readings
        public uint Distance { get; set; } = 1234;
        public byte Strength { get; set; } = 200;
        public byte Precision { get; set; } = 2;
        public byte FlowStatus { get; set; } = 255; // 255: no flow part

        // optical-flow readings
        public short VelocityX { get; set; } = -15;
        public short VelocityY { get; set; } = 27;
        public byte Quality { get; set; } = 180;
        public ushort TofDistance { get; set; } = 321;
        public byte TofStatus { get; set; } = 0;

        public void Start()
        {
            port = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            running = true;
            reader = new Thread(Read) { IsBackground = true, Name = "SkylinkModule reader" };
            sender = new Thread(SendPeriodically) { IsBackground = true, Name = "SkylinkModule sender" };
            reader.Start();
            sender.Start();
        }

        /// <summary>Stops sending; the reader ends when the other end of the port closes.</summary>
        public void Dispose()
        {
            running = false;
            sender?.Join(1000);
        }

        /// <summary>Puts the parameters back to the module's defaults.</summary>
        public void ResetParameters()
        {
            lock (Parameters)
            {
                Parameters.Clear();
                switch (Type)
                {
                    case TypeRadio:
                        // mode, air rate, power, channel, address (low, high), baud rate, then the
                        // fields of each longer set
                        byte[] radio = { 0, 1, 3, 10, 0xE8, 0x03, 7, 0, 7, 0, 1, 1 };
                        Parameters[1] = Take(radio, 8);
                        Parameters[3] = Take(radio, 9);
                        Parameters[5] = Take(radio, 10);
                        Parameters[7] = Take(radio, 12);
                        break;
                    case TypeRtk:
                        Parameters[1] = new byte[] { 5, 0x10, 0x27 }; // channel, address 10000
                        break;
                    case TypeRangeSensor:
                        // protocol, baud rate, orientation, flow scale (low, high), tof id, tof
                        // frequency, orientation, interface, inquire mode, MAVLink system, component
                        Parameters[1] = new byte[] { 0, 7, 0, 100, 0, 0, 1, 0, 0, 0, 1, 25 };
                        break;
                }
            }
        }

        /// <summary>A whole frame as this module sends it.</summary>
        public static byte[] Frame(byte devId, byte msgId, byte seq, byte[] payload)
        {
            var frame = new byte[7 + payload.Length];
            frame[0] = Head;
            frame[1] = devId;
            frame[3] = msgId;
            frame[4] = seq;
            frame[5] = (byte)payload.Length;
            payload.CopyTo(frame, 6);
            frame[frame.Length - 1] = Sum(frame, frame.Length - 1);
            return frame;
        }

        private static byte Sum(IList<byte> bytes, int count)
        {
            byte sum = 0;
            for (int i = 0; i < count; i++) sum += bytes[i];
            return sum;
        }

        private static byte[] Take(byte[] bytes, int count)
        {
            var part = new byte[count];
            Array.Copy(bytes, part, count);
            return part;
        }

        private void Read()
        {
            var buffer = new byte[256];
            try
            {
                int n;
                while (running && (n = port.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++) received.Add(buffer[i]);
                    ReadFrames();
                }
            }
            catch (IOException)
            {
            }
        }

        private void SendPeriodically()
        {
            DateTime nextHeartbeat = DateTime.UtcNow, nextData = DateTime.UtcNow;
            while (running)
            {
                Thread.Sleep(5);
                DateTime now = DateTime.UtcNow;
                if (now >= nextHeartbeat)
                {
                    Send(Heartbeat, HeartbeatPayload());
                    nextHeartbeat = now.AddMilliseconds(HeartbeatPeriodMs);
                }
                if (now >= nextData && (Type == TypeRangeSensor || Type == TypeOpticalFlow))
                {
                    if (Type == TypeRangeSensor) Send(RangeSensor, RangePayload());
                    else Send(OpticalFlow, FlowPayload());
                    nextData = now.AddMilliseconds(DataPeriodMs);
                }
            }
        }

        private void Send(byte msgId, byte[] payload)
        {
            lock (port)
            {
                byte[] frame = Frame(Type, msgId, seq++, payload);
                port.Write(frame, 0, frame.Length);
                port.Flush();
            }
        }

        /// <summary>Takes each whole frame from the bytes received; bytes that start no frame and
        /// frames with a wrong checksum are dropped.</summary>
        private void ReadFrames()
        {
            while (true)
            {
                int head = received.IndexOf(Head);
                if (head < 0) { received.Clear(); return; }
                received.RemoveRange(0, head);
                if (received.Count < 6) return;
                int size = 7 + received[5];
                if (received[5] > 100) { received.RemoveAt(0); continue; }
                if (received.Count < size) return;
                if (Sum(received, size - 1) != received[size - 1]) { received.RemoveAt(0); continue; }
                if (received[3] == Cmd && received[5] >= 2)
                    Answer(received.GetRange(6, received[5]).ToArray());
                received.RemoveRange(0, size);
            }
        }

        private void Answer(byte[] payload)
        {
            ushort cmd = (ushort)(payload[0] | payload[1] << 8);
            byte[] parameters;
            lock (Parameters)
            {
                if (Parameters.TryGetValue(cmd, out parameters))
                {
                }
                else if (cmd % 2 == 0 && Parameters.TryGetValue((ushort)(cmd - 1), out parameters))
                {
                    Array.Copy(payload, 2, parameters, 0, Math.Min(parameters.Length, payload.Length - 2));
                }
                else if (cmd == ResetParam && Type == TypeRadio)
                {
                    ResetParameters();
                    parameters = new byte[0];
                }
                else
                {
                    return;
                }
                var ack = new byte[18];
                ack[0] = payload[0];
                ack[1] = payload[1];
                parameters.CopyTo(ack, 2);
                Send(CmdAck, ack);
            }
        }

        private byte[] HeartbeatPayload()
        {
            var payload = new byte[13];
            BitConverter.GetBytes(Milliseconds()).CopyTo(payload, 0);
            payload[4] = Model;
            payload[5] = HardwareVersion;
            payload[6] = SoftwareVersion[2];
            payload[7] = SoftwareVersion[1];
            payload[8] = SoftwareVersion[0];
            return payload;
        }

        private byte[] RangePayload()
        {
            var payload = new byte[20];
            BitConverter.GetBytes(Milliseconds()).CopyTo(payload, 0);
            BitConverter.GetBytes(Distance).CopyTo(payload, 4);
            payload[8] = Strength;
            payload[9] = Precision;
            BitConverter.GetBytes(VelocityX).CopyTo(payload, 12);
            BitConverter.GetBytes(VelocityY).CopyTo(payload, 14);
            payload[16] = Quality;
            payload[17] = FlowStatus;
            return payload;
        }

        private byte[] FlowPayload()
        {
            var payload = new byte[18];
            BitConverter.GetBytes(Milliseconds()).CopyTo(payload, 0);
            BitConverter.GetBytes(VelocityX).CopyTo(payload, 4);
            BitConverter.GetBytes(VelocityY).CopyTo(payload, 6);
            payload[8] = Quality;
            BitConverter.GetBytes(TofDistance).CopyTo(payload, 10);
            payload[12] = Strength;
            payload[13] = TofStatus;
            return payload;
        }

        private uint Milliseconds() => (uint)(DateTime.UtcNow - started).TotalMilliseconds;
    }
}
