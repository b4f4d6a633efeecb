// Stand-in for the servo drive: a Modbus RTU slave (slave id 1) on a serial port that holds the
// drive's 16-bit registers and answers FC03, FC06 and FC16 with CRC-16, or with an exception reply.
// Writing a command register does what the drive does in a plain form: start the antiphase or
// open-loop test (result in 12300, status in 12393), arm the oscilloscope (it samples at once into
// 0x4000.., status bit 15 of 12393), clear alarms, restore parameter defaults, reboot, and take a
// firmware file in chunks between 12543 and 12644.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace ModbusDrive
{
    public class Drive : IDisposable
    {
        public const byte SlaveId = 1;
        public const ushort CaptureAddress = 0x4000;
        public const int CaptureFrames = 1000;

        /// <summary>Defaults of the drive parameters P0.00-P0.09 (8192-8201).</summary>
        public static readonly ushort[] ParameterDefaults = { 0, 1, 0, 3, 3000, 300, 400, 200, 0, 50 };

        private readonly SerialPort port;
        private readonly List<byte> received = new List<byte>();
        private readonly Stopwatch sinceLastBytes = Stopwatch.StartNew();
        private Thread thread;
        private volatile bool running;
        private bool receivingFirmware;

        public Drive(string portName, int baudRate = 9600)
        {
            port = new SerialPort(portName, baudRate, Parity.Odd, 8, StopBits.One);
            Array.Copy(ParameterDefaults, 0, Registers, 8192, ParameterDefaults.Length);
            Registers[8709] = 50; // jog speed, acceleration, deceleration
            Registers[8710] = 50;
            Registers[8711] = 50;
            Registers[12388] = 0x2105; // firmware version 2_1.05
            Registers[12390] = 1; // joint
            Registers[12340] = 1500; // monitor: speed
            Registers[12341] = 310; // monitor: bus voltage
            Registers[12342] = 0x0001; // monitor: position 100000, high word first
            Registers[12343] = 0x86A0;
            Registers[12348] = unchecked((ushort)-25); // monitor: torque
        }

        /// <summary>The drive's holding registers, by address.</summary>
        public ushort[] Registers { get; } = new ushort[65536];

        /// <summary>Value the antiphase test leaves in 12300.</summary>
        public ushort AntiphaseResult { get; set; } = 1200;

        /// <summary>Value the open-loop test leaves in 12300.</summary>
        public ushort OpenLoopResult { get; set; } = 800;

        /// <summary>Bytes of the last firmware file taken.</summary>
        public List<byte> Firmware { get; } = new List<byte>();

        public bool FirmwareComplete { get; private set; }

        public int Reboots { get; private set; }

        public void Start()
        {
            port.Open();
            running = true;
            thread = new Thread(Run) { IsBackground = true, Name = "ModbusDrive" };
            thread.Start();
        }

        public void Dispose()
        {
            running = false;
            port.Dispose(); // ends the blocked read
            thread?.Join(1000);
        }

        private void Run()
        {
            var buffer = new byte[512];
            while (running)
            {
                try
                {
                    var count = port.Read(buffer, 0, buffer.Length);
                    // The gap after a frame: anything half received before it is noise.
                    if (sinceLastBytes.ElapsedMilliseconds > 50)
                        received.Clear();
                    sinceLastBytes.Restart();
                    received.AddRange(buffer.Take(count));
                    byte[] frame;
                    while ((frame = NextFrame()) != null)
                    {
                        var reply = Answer(frame);
                        if (reply != null)
                            port.Write(reply, 0, reply.Length);
                    }
                }
                catch (Exception) when (!running)
                {
                }
            }
        }

        // Cuts one whole request off the received bytes, or returns null until it is complete.
        private byte[] NextFrame()
        {
            if (received.Count < 8)
                return null;
            var length = received[1] == 16 ? 9 + received[6] : 8;
            if (received.Count < length)
                return null;
            var frame = received.Take(length).ToArray();
            received.RemoveRange(0, length);
            if (Crc16(frame, length - 2) != (frame[length - 2] | frame[length - 1] << 8))
            {
                received.Clear();
                return null;
            }
            return frame;
        }

        private byte[] Answer(byte[] frame)
        {
            if (frame[0] != SlaveId)
                return null;
            var function = frame[1];
            var address = frame[2] << 8 | frame[3];
            var value = (ushort)(frame[4] << 8 | frame[5]);
            lock (Registers)
            {
                switch (function)
                {
                    case 3:
                        if (value < 1 || value > 125)
                            return Exception(function, 3);
                        if (address + value > Registers.Length)
                            return Exception(function, 2);
                        var data = new List<byte> { SlaveId, 3, (byte)(value * 2) };
                        for (var i = 0; i < value; i++)
                        {
                            data.Add((byte)(Registers[address + i] >> 8));
                            data.Add((byte)Registers[address + i]);
                        }
                        return WithCrc(data.ToArray());
                    case 6:
                        if (!Write(address, new[] { value }))
                            return Exception(function, 4);
                        return WithCrc(frame.Take(6).ToArray());
                    case 16:
                        if (value < 1 || value > 123 || frame[6] != value * 2)
                            return Exception(function, 3);
                        if (address + value > Registers.Length)
                            return Exception(function, 2);
                        var values = new ushort[value];
                        for (var i = 0; i < value; i++)
                            values[i] = (ushort)(frame[7 + 2 * i] << 8 | frame[8 + 2 * i]);
                        if (!Write(address, values))
                            return Exception(function, 4);
                        return WithCrc(frame.Take(6).ToArray());
                    default:
                        return Exception(function, 1);
                }
            }
        }

        // Stores the values and runs the command a register stands for; false refuses the write.
        private bool Write(int address, ushort[] values)
        {
            if (address == 12544)
            {
                if (!receivingFirmware)
                    return false;
                foreach (var word in values)
                {
                    Firmware.Add((byte)(word >> 8));
                    Firmware.Add((byte)word);
                }
                return true;
            }
            Array.Copy(values, 0, Registers, address, values.Length);
            var value = values[0];
            switch (address)
            {
                case 12299 when value == 1: // antiphase test: done at once
                    Registers[12300] = AntiphaseResult;
                    Registers[12393] = (ushort)((Registers[12393] & ~3) | 2);
                    break;
                case 12382 when value == 1: // open loop
                    Registers[12300] = OpenLoopResult;
                    break;
                case 12368: // oscilloscope: arm (samples at once) or stop
                    if (value == 1)
                        Capture();
                    else
                        Registers[12393] &= 0x7FFF;
                    break;
                case 12315 when value == 1: // clear the alarm history
                    Array.Clear(Registers, 12448, 10);
                    break;
                case 12316 when value == 1: // clear the current alarm
                    Registers[12314] = 0;
                    break;
                case 12319 when value == 1: // restore parameter defaults
                    Array.Copy(ParameterDefaults, 0, Registers, 8192, ParameterDefaults.Length);
                    break;
                case 12458 when value == 1: // soft reboot
                    Reboots++;
                    Array.Clear(Registers, 12292, 3);
                    Registers[12393] = 0;
                    break;
                case 12543 when value == 1: // firmware upload begins
                    Firmware.Clear();
                    FirmwareComplete = false;
                    receivingFirmware = true;
                    break;
                case 12644 when value == 1: // firmware upload ends
                    FirmwareComplete = receivingFirmware;
                    receivingFirmware = false;
                    break;
            }
            return true;
        }

        // Each frame holds one sample of each of the eight channel sources named in 12369-12376:
        // the source register's value plus a ramp of 0..99 over the frames.
        private void Capture()
        {
            for (var frame = 0; frame < CaptureFrames; frame++)
                for (var slot = 0; slot < 8; slot++)
                    Registers[CaptureAddress + frame * 8 + slot] = (ushort)(Registers[Registers[12369 + slot]] + frame % 100);
            Registers[12393] |= 0x8000;
        }

        private static byte[] Exception(byte function, byte code) => WithCrc(new byte[] { SlaveId, (byte)(function | 0x80), code });

        private static byte[] WithCrc(byte[] frame)
        {
            var crc = Crc16(frame, frame.Length);
            return frame.Concat(new[] { (byte)crc, (byte)(crc >> 8) }).ToArray();
        }

        private static int Crc16(byte[] data, int count)
        {
            var crc = 0xFFFF;
            for (var i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (var bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
