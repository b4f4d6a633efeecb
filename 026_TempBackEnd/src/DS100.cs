/*
 * Builds command reports for a DS100 tool and sends each through SendReceive, which comes from the
 * USBHID base class. Most methods fill a new 34-byte array with a command code in byte 0, the
 * count of parameter bytes in byte 1 and the parameters from byte 2. Each pairs that array with a
 * new 36-byte reply buffer and returns SendReceive's bool, while CommsRead and I2CRead return the
 * reply buffer instead. Multi-byte numbers are split big-endian by division and remainder.
 * LongStreamSetupByAddr chains LongStreamSetLength and LongStreamStartStreaming, and EnterTM_PROM
 * chains two WriteIO calls and an I2CRead.
 */
using HidSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using static TempBackEnd.CT210_constants;

namespace TempBackEnd
{
    public class DS100: USBHID
    {
        /// <summary>
        /// The HidDevice goes straight to the USBHID constructor; DS100 adds no fields of its own,
        /// so every method builds fresh arrays per call.
        /// </summary>
        public DS100(HidDevice name) : base(name) { }

        public bool SetICType(IC_TYPE ic_type)
        {
            byte[] receiveBuffer = new byte[36];
            // Two header bytes plus 32 data bytes; new arrays are zero-filled, so any byte not set
            // below is sent as 0.
            byte[] input = new byte[2 + 32]; //command +n. of bytes + 32 bytes of data
            input[0] = (byte)CT210_constants.CT_COMMANDS.SET_IC_TYPE;
            // 0x02 counts both bytes 2 and 3, the fixed 0 and the IC type.
            input[1] = 0x02;
            input[2] = 0;
            input[3] = (byte)ic_type;
            return SendReceive(input, receiveBuffer);
        }
        public bool PowerOn()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            // Only the command code is set, so byte 1 is 0 and no parameters follow; PowerOnPSU
            // uses the same code with one parameter byte, 0x01.
            input[0] = (byte)CT210_constants.CT_COMMANDS.POWER_ON;

            return SendReceive(input, receiveBuffer);
        }
        public bool PowerOff()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.POWER_OFF;
            return SendReceive(input, receiveBuffer);
        }
        public bool SetDUTVoltage(double voltage)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x07;
            // Scales a voltage to a 12-bit code on a 6.6 V full scale: 3.3 V gives 3.3 / 6.6 *
            // 4096 = 2048 (0x800), truncated by the int cast below.
            double V_digital = voltage / 6.6 * 4096;
         
            // The masks keep the low 12 bits: bits 11-4 go to the high byte and bits 3-0 to the
            // top nibble of the low byte, so 0x800 becomes 0x80 and 0x00. Only codes 0 to 4095,
            // that is inputs below 6.6 V, are carried whole.
            byte digitalH = (byte)(((int)V_digital & 0b0000111111110000) >> 4);
            byte digitalL = (byte)(((int)V_digital & 0b0000000000001111) << 4);
            input[1] = 0x02;
            input[2] = digitalH;
            input[3] = digitalL;
            return SendReceive(input, receiveBuffer);
        }

        public bool PowerOnPSU()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.POWER_ON;
            input[1] = 0x01;
            input[2] = 0x01;

            return SendReceive(input, receiveBuffer);
        }
        public bool PowerOffPSU()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.POWER_OFF;
            input[1] = 0x01; //no. of bytes after command
            input[2] = 0x01; //PSU
            return SendReceive(input,  receiveBuffer);
        }
        public bool SetPSUVoltage(double voltage)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x07;
            double V_digital = voltage / 6.6 * 4096;
            
            byte digitalH = (byte)(((int)V_digital & 0b0000111111110000) >> 4);
            // Same encoding as SetDUTVoltage, but bit 0 of the low byte, outside the data nibble,
            // is set to 1 to mark the PSU target; 3.3 V sends 0x80 and 0x01.
            byte digitalL = (byte)(((int)V_digital & 0b0000000000001111) << 4 | 0b0000000000000001); // Add 0000 0000 0001 for PSU
            input[1] = 0x02;
            input[2] = digitalH;
            input[3] = digitalL;
            return SendReceive(input,  receiveBuffer);
        }


        public bool EnterTM(byte[] TMEntry_data)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x04;
            // Byte 1 carries the data length; CopyTo at offset 2 throws ArgumentException if
            // TMEntry_data has more than 32 bytes, and a null array throws NullReferenceException
            // here before anything is sent.
            input[1] = (byte)TMEntry_data.Length;

            TMEntry_data.CopyTo(input,2); //amount of bytes (data is inputted as an array of bytes)

            return SendReceive(input, receiveBuffer);
        }


        /// <summary>
        /// Toggles IO 2 low then high, waits delay_ms on the calling thread, then reads one byte at
        /// I2C address 0xF. The results of all three calls are discarded, so this returns true
        /// whatever the device replies.
        /// </summary>
        public bool EnterTM_PROM(int delay_ms)
        {
            WriteIO(IO_NR.IONr2, IO_STATE.IOState_LOW);
            WriteIO(IO_NR.IONr2, IO_STATE.IOState_HIGH);

            System.Threading.Thread.Sleep(delay_ms);

            I2CRead(0xF, 1);

            return true;
        }

        public bool SetupComms(CT210_constants.COMMS_TYPE comms_type, CT210_constants.COMMS_SPEED comms_speed)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.SETUP_COMMS;
            input[1] = 0x02;
            input[2] = (byte)comms_type;
            input[3] = (byte)comms_speed;
            
            return SendReceive(input,  receiveBuffer);
        }


        public bool SetupComms_I2C_Custom_Baud(double baudrate)
        {
            byte[] receiveBuffer = new byte[36];
            // Sends the rate as three big-endian bytes. For 400000: 400000 / 65536 = 6.1 gives 6,
            // (400000 / 256) % 256 = 26.5 gives 26 (0x1A), and 400000 % 256 = 128 (0x80); 6*65536
            // + 26*256 + 128 = 400000. The byte cast truncates each fraction.
            byte b2 = (byte)((baudrate / 65536) % 256);
            byte b1 = (byte)((baudrate / 256) % 256);
            byte b0 = (byte)(baudrate % 256);
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.SETUP_COMMS; //Command
            input[1] = 0x05; //no. of bytes after
            input[2] = 0x04; // Custom I2C baudrate
            input[3] = 0x04; // Direct Mode
            input[4] = b2;  //Baudrate
            input[5] = b1;
            input[6] = b0;

            return SendReceive(input,  receiveBuffer);
        }

        public bool GetFWVersion()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x09;
            input[1] = 0x00;
            input[2] = 0x00;

            return SendReceive(input,  receiveBuffer);
        }

        public bool GetMCUID()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0xFB;
            input[1] = 0x00;
            input[2] = 0x00;

            return SendReceive(input, receiveBuffer);
        }


        /// <summary>
        /// The SendReceive result is not checked here; the 36-byte reply array is returned in every
        /// case, and callers must interpret its contents.
        /// </summary>
        public byte[] CommsRead(byte length)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x0A;
            input[1] = 0x01; // no. of bytes after cmd
            input[2] = length; // no. of bytes to be read
            SendReceive(input, receiveBuffer);
            return receiveBuffer;
        }
        public bool CommsWrite(byte[] data)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x0B;
            // As in EnterTM, byte 1 is the data length and at most 32 bytes fit after the header.
            input[1] = (byte)data.Length;
            data.CopyTo(input,2);

            return SendReceive(input,  receiveBuffer);
        }
        /// <summary>
        /// Sends six one-byte settings in the order of the parameters, each enum cast straight to a
        /// byte.
        /// </summary>
        public bool ConfigI2C(CT210_constants.I2C_TYPE i2c_type, CT210_constants.I2C_PULLUP i2c_pullup, CT210_constants.I2C_ADDRESS i2c_address, CT210_constants.I2C_RDYPIN i2c_rdypin, CT210_constants.I2C_STOP i2c_stop, CT210_constants.I2C_POLL i2c_poll)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.CONFIG_I2C;
            input[1] = 0x06;
            input[2] = (byte)i2c_type;
            input[3] = (byte)i2c_pullup;
            input[4] = (byte)i2c_address;
            input[5] = (byte)i2c_rdypin;
            input[6] = (byte)i2c_stop;
            input[7] = (byte)i2c_poll;

            return SendReceive(input, receiveBuffer);
        }
        public bool ReadIO(CT210_constants.IO_NR io_nr)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x10;
            input[1] = 0x01; //no.ofbytes after
            input[2] = (byte)io_nr;

            return SendReceive(input, receiveBuffer);
        }
        public bool WriteIO(CT210_constants.IO_NR io_nr, CT210_constants.IO_STATE io_state)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x11;
            input[1] = 0x02;
            input[2] = (byte)io_nr;
            input[3] = (byte)io_state;
            return SendReceive(input, receiveBuffer);
        }

        /// <summary>
        /// Like CommsRead, returns the reply array without checking the SendReceive result; the
        /// address and byte count occupy bytes 2 and 3.
        /// </summary>
        public byte[] I2CRead(byte addr, int amountofbytestoread)
        {

            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x12;

            input[1] = 0x01; //no.ofbytes after
            input[2] = addr;
            input[3] = (byte)amountofbytestoread;

            SendReceive(input, receiveBuffer);
            return receiveBuffer;
        }
        public bool StopBitControl(CT210_constants.STOPBIT_CONTROL stopBit)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x13;
            input[1] = 0x01; //no. of bytesafter
            input[2] = (byte)stopBit;
            return SendReceive(input, receiveBuffer);
        }
        public bool SetLSVoltage()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x06;
            input[1] = 1;
            input[2] = 0x02;
            return SendReceive(input, receiveBuffer);
        }


        public bool LongStreamSetLength(int length)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.LONGSTREAM_SETLENGTH;
            input[1] = 0x02;
            // Big-endian 16-bit length: 300 gives 300 >> 8 = 1 and 300 % 256 = 44, so bytes 0x01
            // and 0x2C; bits above 16 are dropped.
            input[2] = (byte)(((length >> 8) % 256));
            input[3] = (byte)(length % 256);
            return SendReceive(input,  receiveBuffer);
        }
        public bool StopStreaming()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = (byte)CT210_constants.CT_COMMANDS.STOP_STREAMING;
            return SendReceive(input,  receiveBuffer);
        }
        
        /// <summary>
        /// trailingzeros counts the zero bytes at the end of data. When data has 33 or more bytes, the last
        /// nonzero byte and the zeros after it move to a second report, with the entries before it
        /// while the first report would hold more than 33 bytes. For example, a trailing
        /// 0x10, 00, 00, 00 becomes four leftover bytes. The first report is sent with input[1] = 0
        /// and the second with 1. Replies are ignored, so this always returns true.
        /// </summary>
        public bool LongStreamStartStreaming(byte[] data)
        {
            byte[] receiveBuffer = new byte[36];
            // One byte larger than the other commands, so 33 data bytes fit after the two header
            // bytes.
            byte[] input = new byte[3 + 32];

            input[0] = (byte)CT210_constants.CT_COMMANDS.LONGSTREAM_STARTSTREAMING;
            int trailingzeros = 0;     
                            
            List<byte> data_list_before = new List<byte>();
            List<byte> leftovers = new List<byte>();

            foreach (byte b in data)
            {
                if (b != 0x00)
                {
                    trailingzeros = 0;
                }
                else
                {
                    trailingzeros++;
                }
                data_list_before.Add(b);
            }

            //Need to account for last few bytes leftover (modulo between amountofdata and arraystream / 32)
            if (data_list_before.Count >= 33)
            {
                // FindLastIndex searches backward from the given index for a nonzero byte. For 40
                // bytes ending in three zeros, Math.Min(33, 40 - 3 - 1) = 33; if byte 33 is
                // nonzero, start is 33, the first report takes bytes 0-32 and leftovers gets the
                // seven bytes 33-39.
                int start = data_list_before.FindLastIndex(Math.Min(33, data_list_before.Count - trailingzeros - 1), b => b != 0);
                leftovers = data_list_before.GetRange(start, data_list_before.Count - start);
                data_list_before.RemoveRange(start, data_list_before.Count - start);
            }
            input[1] = 0x00;
            data_list_before.CopyTo(input, 2);
            SendReceive(input, receiveBuffer);
            input[1] = 0x01;
            leftovers.CopyTo(input, 2);
            // The second report goes out even when data was shorter than 33 bytes and leftovers is
            // empty.
            SendReceive(input, receiveBuffer);

            return true;
        }
        public bool LongStreamSetupByAddr(byte[] listAddress, int[] listLen)
        {
            // The two arrays are parallel: listLen[i] belongs to listAddress[i].
            if(listAddress.Length!=listLen.Length)
            {
                throw new System.IO.IOException("The address list and length list must have the same length");
            }

            int length = listLen.Sum();
            List<byte> setAddr = new List<byte>();
            byte[] streamAddrWithFFs;

            for (int i = 0; i < listAddress.Length; i++)
            {
                setAddr.Add(listAddress[i]);
                // Each address is followed by listLen[i] - 1 zero bytes, so its entry spans
                // listLen[i] bytes. Addresses {0x10, 0x20} with lengths {3, 2} give 10 00 00 20 00
                // and a total length of 5. A length of 0 or less still adds the address byte but
                // nothing to the sum.
                for (int j = 0; j < (listLen[i] - 1); j++)
                {
                    setAddr.Add(0x00);
                }
            }

            streamAddrWithFFs = setAddr.ToArray();
            // The length is sent before the stream data; both results are discarded, so the method
            // returns true after any run that does not throw.
            LongStreamSetLength(length);
            LongStreamStartStreaming(streamAddrWithFFs);

            
            return true;
        }
        public bool EventMode(CT210_constants.EVENTMODE eventmode_state)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            // Short form of command 0x1A with a single state byte; the overload below uses the
            // same code with seven parameter bytes.
            input[0] = 0x1A;
            input[1] = 0x01;
            input[2] = (byte)eventmode_state;

            return SendReceive(input,  receiveBuffer);
        }
        public bool EventMode(int rdy_usage, int polling_speed, int polling_duration, int polling_window)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[2 + 32];
            input[0] = 0x1A; //CMD
            input[1] = 0x07; //nr of bytes
            // rdy_usage is truncated to its low byte.
            input[2] = (byte)(rdy_usage);

            // Each 16-bit value is sent high byte first. For polling_speed 1000: 1000 / 256.0 =
            // 3.9 truncates to 3, and 1000 % 256 = 232, so bytes 3 and 232 (3*256 + 232 = 1000).
            byte pollinghigh = (byte)((polling_speed / 256.0) % 256);
            byte polllinglow = (byte)(polling_speed % 256);
            byte duratintionhigh = (byte)((polling_duration / 256.0) % 256);
            byte duratinonlow = (byte)(polling_duration % 256);
            byte windowhigh = (byte)((polling_window / 256.0) % 256);
            byte windowlow = (byte)(polling_window % 256);
            input[3] = pollinghigh;
            input[4] = polllinglow;
            input[5] = duratintionhigh;
            input[6] = duratinonlow;
            input[7] = windowhigh;
            input[8] = windowlow;
            return SendReceive(input,  receiveBuffer);
        }

        public bool setLed(CT210_constants.LED_COLOURS colour)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] input = new byte[32+2];
            input[0] = (byte)CT210_constants.CT_COMMANDS.SET_LED;
            input[1] = 0x01;
            input[2] = (byte)colour;
            
            return SendReceive(input, receiveBuffer);
        }
    }
}
