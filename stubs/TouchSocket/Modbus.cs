// Stand-in for TouchSocket.Modbus: a Modbus RTU master on a serial port (System.IO.Ports) that
// frames requests with CRC-16, sends one at a time and checks each reply: holding register reads
// (FC03), single register writes (FC06) and multiple register writes (FC16); an exception reply
// raises ModbusResponseException with the slave's error code.
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using TouchSocket.Core;
using TouchSocket.SerialPorts;
using TouchSocket.Sockets;

namespace TouchSocket.Modbus
{
    /// <summary>
    /// TouchSocket.Modbus also defines coil and input function codes; this stub has only these
    /// three, and BuildFrame throws NotSupportedException for any other value.
    /// </summary>
    public enum FunctionCode : byte
    {
        ReadHoldingRegisters = 3,
        WriteSingleRegister = 6,
        WriteMultipleRegisters = 16,
    }

    public class ModbusRequest
    {
        public ModbusRequest(FunctionCode functionCode) => FunctionCode = functionCode;

        public FunctionCode FunctionCode { get; }
        public byte SlaveId { get; set; }
        public ushort StartingAddress { get; set; }
        public ushort Quantity { get; set; }

        /// <summary>Register bytes to write, high byte of each register first.</summary>
        public byte[] Data { get; set; } = new byte[0];
    }

    public interface IModbusResponse
    {
        FunctionCode FunctionCode { get; }

        /// <summary>The register bytes a read returned (empty for a write).</summary>
        byte[] Data { get; }

        ValueByteBlock CreateReader();
    }

    internal class ModbusResponse : IModbusResponse
    {
        public ModbusResponse(FunctionCode functionCode, byte[] data)
        {
            FunctionCode = functionCode;
            Data = data;
        }

        public FunctionCode FunctionCode { get; }
        public byte[] Data { get; }

        public ValueByteBlock CreateReader() => new ValueByteBlock(Data);
    }

    /// <summary>The slave answered with an exception reply.</summary>
    public class ModbusResponseException : Exception
    {
        public ModbusResponseException(byte errorCode) : base($"Modbus exception reply, code {errorCode}.") => ErrorCode = errorCode;

        public byte ErrorCode { get; }
    }

    public interface IModbusMaster
    {
        Task<IModbusResponse> SendModbusRequestAsync(ModbusRequest request, int millisecondsTimeout = 1000);
    }

    public class ModbusRtuMaster : IModbusMaster, IOnlineClient, IDisposable
    {
        private readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);
        private SerialPortOption option;
        private SerialPort port;

        public bool Online => port?.IsOpen == true;

        public Task SetupAsync(TouchSocketConfig config)
        {
            option = config.GetSerialPortOption();
            return Task.CompletedTask;
        }

        /// <summary>Opens the configured port (nothing to do when it is open).</summary>
        public Task ConnectAsync(int millisecondsTimeout)
        {
            if (Online)
                return Task.CompletedTask;
            port?.Dispose();
            port = new SerialPort(option.PortName, option.BaudRate, option.Parity, option.DataBits, option.StopBits)
            {
                Handshake = option.Handshake,
                WriteTimeout = millisecondsTimeout,
            };
            port.Open();
            try
            {
                port.DtrEnable = option.DtrEnable;
                port.RtsEnable = option.RtsEnable;
            }
            catch (IOException)
            {
                // A pseudo-terminal (a serial port made by socat) has no modem lines to set.
            }
            return Task.CompletedTask;
        }

        public Task CloseAsync(string msg = null)
        {
            ClosePort();
            return Task.CompletedTask;
        }

        public async Task<IModbusResponse> SendModbusRequestAsync(ModbusRequest request, int millisecondsTimeout = 1000)
        {
            if (!Online)
                throw new InvalidOperationException("The serial port is not open.");
            var frame = BuildFrame(request);
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                return await Task.Run(() => Exchange(request, frame, millisecondsTimeout)).ConfigureAwait(false);
            }
            finally
            {
                gate.Release();
            }
        }

        public void Dispose()
        {
            ClosePort();
            port?.Dispose();
            port = null;
        }

        private void ClosePort()
        {
            if (!Online)
                return;
            try
            {
                // A pseudo-terminal keeps its settings after the close, and its next open with the
                // same parity is refused: leave it without parity (the next open sets it again).
                port.Parity = Parity.None;
            }
            catch (IOException)
            {
            }
            port.Close();
        }

        private static byte[] BuildFrame(ModbusRequest request)
        {
            var block = new ValueByteBlock(8);
            block.WriteUInt16((ushort)(request.SlaveId << 8 | (byte)request.FunctionCode));
            block.WriteUInt16(request.StartingAddress);
            switch (request.FunctionCode)
            {
                case FunctionCode.ReadHoldingRegisters:
                    block.WriteUInt16(request.Quantity);
                    break;
                case FunctionCode.WriteSingleRegister:
                    block.WriteUInt16((ushort)(request.Data[0] << 8 | request.Data[1]));
                    break;
                case FunctionCode.WriteMultipleRegisters:
                    block.WriteUInt16(request.Quantity);
                    var frame = block.ToArray();
                    var result = new byte[frame.Length + 1 + request.Quantity * 2];
                    frame.CopyTo(result, 0);
                    result[frame.Length] = (byte)(request.Quantity * 2);
                    Array.Copy(request.Data, 0, result, frame.Length + 1, Math.Min(request.Data.Length, request.Quantity * 2));
                    return Crc16.Append(result);
                default:
                    throw new NotSupportedException(request.FunctionCode.ToString());
            }
            return Crc16.Append(block.ToArray());
        }

        private IModbusResponse Exchange(ModbusRequest request, byte[] frame, int millisecondsTimeout)
        {
            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);
            var deadline = DateTime.UtcNow.AddMilliseconds(millisecondsTimeout);
            var head = ReadExactly(2, deadline);
            byte[] body;
            if ((head[1] & 0x80) != 0)
                body = ReadExactly(3, deadline);
            else if (head[1] == (byte)FunctionCode.ReadHoldingRegisters)
            {
                var count = ReadExactly(1, deadline)[0];
                body = new byte[1 + count + 2];
                body[0] = count;
                ReadExactly(count + 2, deadline).CopyTo(body, 1);
            }
            else
                body = ReadExactly(6, deadline);
            var reply = new byte[head.Length + body.Length];
            head.CopyTo(reply, 0);
            body.CopyTo(reply, head.Length);
            if (!Crc16.Check(reply))
                throw new InvalidDataException("Modbus reply with a wrong CRC.");
            if (reply[0] != request.SlaveId || (reply[1] & 0x7F) != (byte)request.FunctionCode)
                throw new InvalidDataException("Modbus reply from another slave or to another function.");
            if ((reply[1] & 0x80) != 0)
                throw new ModbusResponseException(reply[2]);
            var data = new byte[0];
            if (request.FunctionCode == FunctionCode.ReadHoldingRegisters)
            {
                data = new byte[reply[2]];
                Array.Copy(reply, 3, data, 0, data.Length);
            }
            return new ModbusResponse(request.FunctionCode, data);
        }

        private byte[] ReadExactly(int count, DateTime deadline)
        {
            var result = new byte[count];
            var read = 0;
            while (read < count)
            {
                var left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0)
                    throw new TimeoutException("No Modbus reply in time.");
                port.ReadTimeout = left;
                read += port.Read(result, read, count - read);
            }
            return result;
        }
    }

    public static class ModbusMasterExtensions
    {
        public static Task<IModbusResponse> ReadHoldingRegistersAsync(this IModbusMaster master, byte slaveId, ushort startAddress, ushort quantity) =>
            master.SendModbusRequestAsync(new ModbusRequest(FunctionCode.ReadHoldingRegisters) { SlaveId = slaveId, StartingAddress = startAddress, Quantity = quantity });

        public static Task<IModbusResponse> WriteSingleRegisterAsync(this IModbusMaster master, byte slaveId, ushort startAddress, short value) =>
            master.SendModbusRequestAsync(new ModbusRequest(FunctionCode.WriteSingleRegister)
            {
                SlaveId = slaveId,
                StartingAddress = startAddress,
                Quantity = 1,
                Data = new[] { (byte)(value >> 8), (byte)value },
            });

        /// <summary>Writes the bytes to consecutive registers from startAddress (an odd last byte is padded with 0).</summary>
        public static Task<IModbusResponse> WriteMultipleRegistersAsync(this IModbusMaster master, byte slaveId, ushort startAddress, byte[] bytes) =>
            master.SendModbusRequestAsync(new ModbusRequest(FunctionCode.WriteMultipleRegisters)
            {
                SlaveId = slaveId,
                StartingAddress = startAddress,
                Quantity = (ushort)((bytes.Length + 1) / 2),
                Data = bytes,
            });
    }

    /// <summary>Modbus CRC-16 (polynomial 0xA001, start 0xFFFF), sent low byte first.</summary>
    internal static class Crc16
    {
        public static ushort Compute(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (var i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (var bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        public static byte[] Append(byte[] frame)
        {
            var crc = Compute(frame, frame.Length);
            var result = new byte[frame.Length + 2];
            frame.CopyTo(result, 0);
            result[frame.Length] = (byte)crc;
            result[frame.Length + 1] = (byte)(crc >> 8);
            return result;
        }

        public static bool Check(byte[] frame) =>
            frame.Length > 2 && Compute(frame, frame.Length - 2) == (frame[frame.Length - 2] | frame[frame.Length - 1] << 8);
    }
}
