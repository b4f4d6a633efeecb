/*
 * Drives a USB HID test board by turning each operation into one command packet and waiting for
 * that packet's reply. Each method fills a 34-byte send buffer and passes it, with a 36-byte
 * receive buffer, to the inherited SendReceive. Byte 0 of the send buffer holds the command code,
 * byte 1 mostly holds the payload length, and the payload starts at byte 2. SendReceive blocks
 * until a reply with the current message ID has been queued, so commands run strictly one after
 * another. Voltages are scaled to 12-bit codes, and readings are decoded from reply bytes 4 and 5
 * as a big-endian 16-bit value.
 */
using HidSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;

namespace TempBackEnd
{
    /// <summary>
    /// Construction runs the base constructor, which opens the HID stream and starts the listener
    /// thread, so an IOException from a failed open reaches the caller before any command can be
    /// sent.
    /// </summary>
    public class CT210 : USBHID
    {
        //***********************************************
        //*************Constructor*******c***************
        //***********************************************
        public CT210(HidDevice name) : base(name) { }

        public bool isstreaming { get; set; }




        //***********************************************
        //*************Family functions******************
        //***********************************************
        public bool SetICType(CT210_constants.IC_TYPE ic_type)
        {
            // Receive buffers must hold at least 36 bytes, because each whole 36-byte report from
            // the listener is copied into them. The payload here is two bytes: a zero at index 2,
            // then the IC type code at index 3.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.SET_IC_TYPE;
            sendBuffer[1] = 0x02;
            sendBuffer[2] = 0x00;
            sendBuffer[3] = (byte)ic_type;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool PowerOn()
        {
            // Only the command byte is set and byte 1 stays 0, so this sends no payload;
            // PowerOnPSU sends the same code with a one-byte payload.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.POWER_ON;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool PowerOff()
        {
            // Sends the bare POWER_OFF code with no payload, unlike PowerOffPSU.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.POWER_OFF;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetDUTVoltage(double voltage)
        {
            // Scales against a 6.6 V full scale into a 12-bit code. For 3.3 V: 3.3/6.6*4096 = 2048
            // = 0x800, which gives vdd_LSB = 0x80 and vdd_HSB = 0x00. Only the low 12 bits are
            // kept, so 6.6 V gives 4096 = 0x1000 and both bytes become 0.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];

            //find the byte values of VDD
            double d_VDD = (voltage / 6.6) * 4096;
            byte vdd_LSB = (byte)(((int)d_VDD & 0xFF0) >> 4);
            byte vdd_HSB = (byte)(((int)d_VDD & 0x00F) << 4);


            // SetPSUVoltage sends the same command 0x07 with the same layout; the only difference
            // is that it sets the low bit of byte 3.
            sendBuffer[0] = 0x07;
            sendBuffer[1] = 0x02; //length of 2 bytes left
            sendBuffer[2] = vdd_LSB;
            sendBuffer[3] = vdd_HSB;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetLSVoltage()
        {
            // Takes no parameter and always sends command 0x06 with the single payload byte 0x02.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x06;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x02;

            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetupPWM(byte PWMPinNr, byte PWMTimeHigh, byte PWMTimeLow, 
            CT210_constants.PWM PWMPulses,  CT210_constants.PWM PWMStart)
        {
            // Command 208 is shared with SignalGenPWM. Here byte 2 is 0x02, where SignalGenPWM
            // uses 0x01, and bytes 3 and 4, which carry the voltage code there, are sent as zero.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];

            sendBuffer[0] = 208;
            sendBuffer[1] = 0x09;
            sendBuffer[2] = 0x02;

            sendBuffer[3] = 0x00;
            sendBuffer[4] = 0x00;

            sendBuffer[5] = PWMPinNr;

            // PWMTimeHigh and PWMTimeLow are bytes, so the 0xFF00 masks give 0: bytes 6 and 8 are
            // always 0, and bytes 7 and 9 carry the whole values.
            sendBuffer[6] = (byte)((PWMTimeHigh & 0xFF00) >> 8);
            sendBuffer[7] = (byte)((PWMTimeHigh & 0x00FF));

            sendBuffer[8] = (byte)((PWMTimeLow & 0xFF00) >> 8);
            sendBuffer[9] = (byte)((PWMTimeLow & 0x00FF));
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool StartPWM()
        {
            // Command 213 with payload 0x02 starts the PWM and 0x01 stops it. SetupDAC sends the
            // same code with the channel number in this byte, so channel 2 produces the same
            // packet as StartPWM.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 213;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x02;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool StopPWM()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 213;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x01;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool PowerOnPSU()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // Same POWER_ON code as PowerOn, but with length 1 and payload 0x01.
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.POWER_ON;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x01;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool PowerOffPSU()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // Same POWER_OFF code as PowerOff, but with length 1 and payload 0x01.
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.POWER_OFF;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x01;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetPSUVoltage(double voltage)
        {
            // For 5.0 V: 5/6.6*4096 = 3103.03, truncated to 3103 = 0xC1F, so voltage_LSB = 0xC1
            // and voltage_HSB = (0xF << 4) | 1 = 0xF1. The shift binds tighter than the |, so the
            // extra low bit always ends up in bit 0 of byte 3.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];

            //find the byte values of Voltage
            double d_voltage = (voltage / 6.6) * 4096;
            byte voltage_LSB = (byte)(((int)d_voltage & 0xFF0) >> 4);
            byte voltage_HSB = (byte)(((int)d_voltage & 0x00F) << 4 | 0b0001);


            sendBuffer[0] = 0x07;
            sendBuffer[1] = 0x02; //length of 2 bytes left
            sendBuffer[2] = voltage_LSB;
            sendBuffer[3] = voltage_HSB;
            return SendReceive(sendBuffer, receiveBuffer);
        }
        
        public bool EnterTM(byte[] TMEntry_data)
        {
            byte[] receiveBuffer = new byte[36];
            // The entry bytes are copied from index 2 with their count in byte 1. A null array
            // throws at .Length, and more than 32 bytes makes CopyTo throw because only 32 slots
            // remain.
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x04;
            sendBuffer[1] = (byte)TMEntry_data.Length;
            TMEntry_data.CopyTo(sendBuffer, 2);
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool EnterTM_PROM(int delay_ms)
        {
            // Takes IO2 low and then high, waits delay_ms, and issues a one-byte read at 8-bit
            // address 0x0F. The read data and the WriteIO results are dropped, so true is returned
            // whenever all steps complete.
            WriteIO(CT210_constants.IO_NR.IONr2, CT210_constants.IO_STATE.IOState_LOW);
            WriteIO(CT210_constants.IO_NR.IONr2, CT210_constants.IO_STATE.IOState_HIGH);
            System.Threading.Thread.Sleep(delay_ms);
            I2CRead_8bitAddr(0b00001111, 1);
            return true;
        }

        public bool SetupComms(CT210_constants.COMMS_TYPE comms_type, CT210_constants.COMMS_SPEED comms_speed)
        {
            // Both payload bytes are the enum codes cast directly, for example COMMS_TYPE 4 with
            // COMMS_SPEED 1.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.SETUP_COMMS;
            sendBuffer[1] = 0x02;
            sendBuffer[2] = (byte)comms_type;
            sendBuffer[3] = (byte)comms_speed;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetupComms_I2C_Custom_Baud(double baudrate) 
        {
            // Splits the baud rate into three big-endian bytes; each cast truncates the fraction.
            // For 400000: 400000/65536 = 6.10 gives 6, 1562.5 % 256 = 26.5 gives 26 (0x1A), and
            // 400000 % 256 = 128 (0x80), so 0x061A80 = 400000. Rates above 16777215 lose their
            // upper bits.
            byte[] receiveBuffer = new byte[36];
            double d1 = baudrate / (256 * 256);
            byte b1 = (byte)((d1) % 256);
            double d2 = baudrate / (256);
            byte b2 = (byte)((d2) % 256);
            byte b3 = (byte)((baudrate) % 256);
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.SETUP_COMMS;
            sendBuffer[1] = 0x05;
            sendBuffer[2] = (byte)CT210_constants.COMMS_TYPE.CommsType_I2C;
            sendBuffer[3] = (byte)CT210_constants.COMMS_SPEED.CommsSpeed_Custom;
            sendBuffer[4] = b1;
            sendBuffer[5] = b2;
            sendBuffer[6] = b3;
            return SendReceive(sendBuffer, receiveBuffer);
        }
        
        public bool GetFWVersion()
        {
            // The reply goes into a local buffer that is dropped, so only the bool reaches the
            // caller.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x09;
            sendBuffer[1] = 0x00;
            sendBuffer[2] = 0x00;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool GetMCUID()
        {
            // As with GetFWVersion, the reply is discarded and only the bool is returned.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0xFB;
            sendBuffer[1] = 0x00;
            sendBuffer[2] = 0x00;
            return SendReceive(sendBuffer, receiveBuffer);
        }
        public byte[] CommsRead(byte length)
        {
            // Returns the whole 36-byte reply. Byte 2 of a reply holds the message ID, and the
            // values this class decodes start at byte 4, so callers must locate the data
            // themselves.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x0A;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = length;
            SendReceive(sendBuffer, receiveBuffer);
            return receiveBuffer;
        }

        public bool CommsWrite(byte[] data)
        {
            // Same layout as EnterTM, with command 0x0B: the length goes in byte 1 and up to 32
            // data bytes follow from index 2.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x0B;
            sendBuffer[1] = (byte)data.Length;
            data.CopyTo(sendBuffer, 2);
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool ConfigI2C(CT210_constants.I2C_TYPE i2c_type,
                CT210_constants.I2C_PULLUP i2c_pullup, CT210_constants.I2C_ADDRESS i2c_address,
                CT210_constants.I2C_RDYPIN i2c_rdypin, CT210_constants.I2C_STOP i2c_stop,
                CT210_constants.I2C_POLL i2c_poll, CT210_constants.I2C_FASTLEVELSHIFTERS i2c_fastlevelshifters,
                CT210_constants.I2C_PORTNUM i2c_portnum, CT210_constants.I2C_ADDRSIZE i2c_addrsize)
        {
            // The packet always sends eight setting slots. Bytes 8 and 9 depend on the address
            // size chosen.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.CONFIG_I2C;
            //LENGTH OF PACKET
            sendBuffer[1] = 0x08;
            //SPECIFY THE I2C TYPE 1=noready,2-ready_active_high, 3-ready_active_low, 4-SDA_Sync
            sendBuffer[2] = (byte)i2c_type;
            //SPECIFY WHETHER PULLUP RESISTORS ARE ON (2) OR OFF(1)
            sendBuffer[3] = (byte)i2c_pullup;
            //SPECIFY THE WRITE ADDRESS OF THE DUT
            sendBuffer[4] = (byte)i2c_address;
            //SPECIFY THE RDY PIN OF THE DUT 1-PIN 6, 2-PIN 8, 3-PIN 10
            sendBuffer[5] = (byte)i2c_rdypin;
            //SPECIFY WHETHER YOU WISH TO HAVE A STOP SIGNAL ISSUED AT THE END OF COMMS
            sendBuffer[6] = (byte)i2c_stop;
            //SPECIFY WHETHER YOU WANT TO POLL FOR RDY OR WAIT 10ms
            sendBuffer[7] = (byte)i2c_poll;


            //byte 8 and 9 are not passed for a 16-bit address, as the length of the packet is shorter

            if (i2c_addrsize == CT210_constants.I2C_ADDRSIZE.I2CAddrSize_8bit)
            {
                // SPECIFY WHETHER YOU WANT TO USE THE FAST LEVEL SHIFTERS. SHOULD BE LEFT AS DISABLED
                sendBuffer[8] = (byte)i2c_fastlevelshifters;
                // SPECIFY IF YOU WISH TO USE EITHER I2C-1 (1) OR I2C-2 (0)
                sendBuffer[9] = (byte)i2c_portnum;

            }
            else
            {
                // In the 16-bit branch the size code (1) takes byte 8 and byte 9 stays 0, so the
                // fast-level-shifter and port arguments are not sent. In the 8-bit branch the size
                // code itself is never written.
                sendBuffer[8] = (byte)i2c_addrsize;
            }
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetStreamingID(byte id)
        {
            // Command 0x08 with the streaming ID as its one payload byte.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x08;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = id;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool ReadIO(CT210_constants.IO_NR io_nr)
        {
            // The pin state in the reply is not returned; the bool only tells that a reply
            // arrived.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x10;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)io_nr;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool WriteIO(CT210_constants.IO_NR io_nr, CT210_constants.IO_STATE io_state)
        {
            // The IO state is sent as its enum code, where 1 is low and 2 is high.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x11;
            sendBuffer[1] = 0x02;
            sendBuffer[2] = (byte)io_nr;
            sendBuffer[3] = (byte)io_state;
            return SendReceive(sendBuffer, receiveBuffer);
        }
        public byte[] I2CRead_8bitAddr(byte addr, int amountofbytestoread)
        {
            // The byte count is cast to a byte, so 256 becomes 0. The full 36-byte reply is
            // returned for the caller to parse.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x12;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = addr;
            sendBuffer[3] = (byte)amountofbytestoread;
            SendReceive(sendBuffer, receiveBuffer);
            return receiveBuffer;
        }

        public bool I2CWrite_8bitAddr(CT210_constants.I2C_ADDRESS write_addr, byte[] data)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // The address goes into byte 0, the slot other methods use for the command code, and
            // the data follows from byte 1 with no length byte. This leaves room for up to 33 data
            // bytes.
            sendBuffer[0] = (byte)write_addr;
            data.CopyTo(sendBuffer, 1);
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool UARTConfig(int polling)
        {
            bool success = true; ;
            // Sends two commands in order: 0xA0 with no payload, then 0xA3 with the polling byte.
            // Polling is cast to a byte, so 300 becomes 44. The non-short-circuit & makes the
            // second send happen even if the first returns false.
            byte[] receiveBuffer = new byte[36];
            byte[] receiveBuffer2 = new byte[36];
            byte[] sendBuffer = new byte[34];
            byte[] sendBuffer2 = new byte[34];
            sendBuffer[0] = 0xA0;
            sendBuffer[1] = 0x00;
            sendBuffer2[0] = 0xA3;
            sendBuffer2[1] = 0x01;
            sendBuffer2[2] = (byte)polling;
            success = success & SendReceive(sendBuffer, receiveBuffer) & SendReceive(sendBuffer2, receiveBuffer2);
            return success;
        }
        public bool UARTWrite(byte[] data)
        {
            // Same shape as CommsWrite, with command 0xA1 and at most 32 data bytes.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0xA1;
            sendBuffer[1] = (byte)data.Length;
            data.CopyTo(sendBuffer, 2);
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool UARTstart_streaming()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // Command 0xA2 with payload 1 starts UART streaming; UARTstop_streaming sends the same
            // command with 0.
            sendBuffer[0] = 0xA2;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x1;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool UARTstop_streaming()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // Payload 0 stops the streaming that UARTstart_streaming turned on with 1.
            sendBuffer[0] = 0xA2;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = 0x0;
            return SendReceive(sendBuffer, receiveBuffer);
        }


        public bool StopBitControl(CT210_constants.STOPBIT_CONTROL stopBit)
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // Command 0x13 with the stop-bit code as its one payload byte: 0 is disabled and 1 is
            // restored.
            sendBuffer[0] = 0x13;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)stopBit;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool LongStreamSetLength_8bitAddr(int length)
        {
            // Sends the length as big-endian 16 bits. For 300 this gives bytes 0x01 and 0x2C;
            // values above 65535 keep only their low 16 bits.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.LONGSTREAM_SETLENGTH;
            sendBuffer[1] = 0x02;

            sendBuffer[2] = (byte)((length >> 8) % 256);
            sendBuffer[3] = (byte)(length % 256);
            return SendReceive(sendBuffer, receiveBuffer);
        }
        public bool StopStreaming()
        {
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // Sends the bare STOP_STREAMING code with no payload.
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.STOP_STREAMING;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool LongStreamStartStreaming_8bitAddr(byte[] data)
        {
            byte[] receiveBuffer = new byte[36];
            // This buffer is 35 bytes, one more than elsewhere. Send copies it into a 66-byte
            // report from offset 2, so it still fits, and it gives 33 payload slots from index 2.
            byte[] sendBuffer = new byte[35];

            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.LONGSTREAM_STARTSTREAMING;

            //count the number of trailing zeros
            int trailingzeros = 0;
            List<byte> data_list_before = new List<byte>();
            List<byte> data_list_after = new List<byte>();

            // After the loop, trailingzeros is the length of the zero run at the end of data. A
            // nonzero byte resets the count, so a zero address byte counts as part of a run.
            foreach (Byte oneByte in data)
            {
                if (oneByte != 0x00) { trailingzeros = 0; }
                else { trailingzeros += 1; }
                data_list_before.Add(oneByte);
            }

            // With 33 or more bytes, the last nonzero byte and the zero run after it are moved to
            // the second packet, with the entries before it when the first part would still be
            // longer than 33 bytes: lengths 20, 20, 5 give parts of 20 and 25. A second part
            // longer than 33 bytes still makes its CopyTo throw.
            if (data_list_before.Count >= 33)
            {
                // Start index is the last nonzero byte at or before index 33. If the data is
                // entirely zeros, Count-1-trailingzeros is -1 and FindLastIndex throws.
                int splitIndex = data_list_before.FindLastIndex(Math.Min(33, data_list_before.Count - 1 - trailingzeros), b => b != 0);
                data_list_after = data_list_before.GetRange(splitIndex, data_list_before.Count - splitIndex);
                data_list_before.RemoveRange(splitIndex, data_list_before.Count - splitIndex);
            }
            

            // Byte 1 is the part flag: 0x00 for the first packet and 0x01 for the second. With
            // fewer than 33 bytes nothing is split, data_list_after is empty, and the second
            // packet repeats the first payload with only the flag changed. Thirty-three nonzero
            // bytes split at index 32, giving parts of 32 and 1.
            sendBuffer[1] = 0x00;
            data_list_before.CopyTo(sendBuffer, 2);
            Boolean success;
            success = SendReceive(sendBuffer, receiveBuffer);

            sendBuffer[1] = 0x01;
            // The second packet overwrites only the leading bytes, so bytes from the first packet
            // remain after them. The result in success is not returned; true is always returned.
            data_list_after.CopyTo(sendBuffer, 2);
            success = success & SendReceive(sendBuffer, receiveBuffer);

            return true;
        }

        public bool LongStreamSetupByAddr_8bitaddr(byte[] listAddress, int[] listLen)
        {
            // Mismatched list lengths throw before anything is sent.
            if (listAddress.Length != listLen.Length)
            {
                throw new IOException("The address list and length list must have the same length");
            }
            int lengthOfSequence = listLen.Sum();
            List<byte> sequence = new List<byte>();
            // Each address is followed by len-1 zeros. For addresses [0x10, 0x20] with lengths [3,
            // 2] this gives 10 00 00 20 00, and the sum is 5. A length of 0 or 1 adds only the
            // address, so with a 0 the sum is one less than the sequence length.
            for (int i = 0; i < listAddress.Length; i++)
            {
                sequence.Add(listAddress[i]);
                for (int j = 0; j < listLen[i] - 1; j++)
                {
                    sequence.Add(0);
                }
            }
            var finalArrayToSend = sequence.ToArray();

            // The length must be set before streaming starts. The results of both calls are
            // ignored, and true is returned once neither has thrown.
            LongStreamSetLength_8bitAddr(lengthOfSequence);
            LongStreamStartStreaming_8bitAddr(finalArrayToSend);
            return true;
        }
        public bool EventMode(CT210_constants.EVENTMODE eventmode_state)
        {
            // Command 0x1A with one payload byte, the enum code (1 enabled, 0 disabled). The other
            // overload sends seven payload bytes with the same command.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x1A;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)eventmode_state;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool EventMode(int rdy_usage, int polling_speed, int polling_duration, int polling_window)
        {
            // Sends rdy_usage, then three big-endian 16-bit values. For polling_speed 1000:
            // 1000/256 = 3 and 1000 % 256 = 232. Values of 65536 or more keep only their low 16
            // bits.
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            sendBuffer[0] = 0x1A;
            sendBuffer[1] = 0x07;
            sendBuffer[2] = (byte)rdy_usage;
            byte temp1 = (byte)((polling_speed / 256) % 256);
            byte temp2 = (byte)(polling_speed % 256);
            byte temp3 = (byte)((polling_duration / 256) % 256);
            byte temp4 = (byte)(polling_duration % 256);
            byte temp5 = (byte)((polling_window / 256) % 256);
            byte temp6 = (byte)(polling_window % 256);
            sendBuffer[3] = temp1;
            sendBuffer[4] = temp2;
            sendBuffer[5] = temp3;
            sendBuffer[6] = temp4;
            sendBuffer[7] = temp5;
            sendBuffer[8] = temp6;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public double FreqMeas(CT210_constants.FREQMEAS_CHANNELS freqmeas_channel, CT210_constants.FREQ_MEAS freqmeas_prescalar, double freqmeas_numofcaptures, CT210_constants.FREQMEAS_RAW_AVG freqmeas_raw_avg, double freqmeas_seed)
        {

            // decompose the parsed values into individual bytes
            byte b1 = (byte)((freqmeas_numofcaptures / 256) % 256);
            // The double arithmetic is truncated by the byte cast: 1000 captures give 1000/256 =
            // 3.906, so 3, and 1000 % 256 = 232. The prescaler codes exceed 16 bits; 128000 =
            // 0x1F400 gives b5 = 0xF4 and b6 = 0x00, so bit 16 is dropped.
            byte b2 = (byte)((freqmeas_numofcaptures) % 256);
            byte b3 = (byte)((freqmeas_seed / 256) % 256);
            byte b4 = (byte)((freqmeas_seed) % 256);
            byte b5 = (byte)(((int)freqmeas_prescalar / 256) % 256);
            byte b6 = (byte)(((int)freqmeas_prescalar) % 256);

            //initialise buffers
            byte[] receiveBuffer = new byte[36];
            byte[] sendBuffer = new byte[34];
            // The layout is channel, prescaler (2 bytes), captures (2 bytes), raw/avg flag, seed
            // (2 bytes), then byte 10 set to 0.
            sendBuffer[0] = 0x27;
            sendBuffer[1] = 0x08;
            sendBuffer[2] = (byte)freqmeas_channel;
            sendBuffer[3] = b5;
            sendBuffer[4] = b6;
            sendBuffer[5] = b1;
            sendBuffer[6] = b2;
            sendBuffer[7] = (byte)freqmeas_raw_avg;
            sendBuffer[8] = b3;
            sendBuffer[9] = b4;
            sendBuffer[10] = 0x00; //optional seed frequency. refer the comms protocol in the github repo

            //send everything
            SendReceive(sendBuffer, receiveBuffer);


            //find the time per tick in order to work out the measured time to return back to the user
            double period_frequency_measured = ((double)receiveBuffer[4] * 256) + ((double)receiveBuffer[5]);

            // Returns reply bytes 4 and 5 as a raw big-endian count, for example 0x01 and 0x2C
            // give 300.
            return period_frequency_measured;
        }

        public double ReadADC()
        {
            // Only command byte 0xC6 is set, with no length and no payload.
            Byte[] readBuffer = new byte[34];
            Byte[] receiveBuffer = new byte[36];

            readBuffer[0] = 0xC6;

            SendReceive(readBuffer, receiveBuffer);
            // Dividing the 16-bit reply by 2048 and multiplying by 3.3 turns it into volts. A raw
            // 1024 (0x04, 0x00) gives 0.5 * 3.3 = 1.65 V.
            var hex_val = (((double)receiveBuffer[4] * 256) + ((double)receiveBuffer[5])) / 2048; //12 bit ADC equivalent
            var voltage = hex_val * 3.3;

            return voltage;
        }
        
        public double ReadInt16ADC()
        {
            // Same 0xC6 request as ReadADC, but returns the raw 0 to 65535 value without scaling.
            Byte[] readBuffer = new byte[34];
            Byte[] receiveBuffer = new byte[36];

            readBuffer[0] = 0xC6;

            SendReceive(readBuffer, receiveBuffer);
            var hex_val = (((double)receiveBuffer[4] * 256) + ((double)receiveBuffer[5]));

            return hex_val;
        }

        public bool SignalGenPWM(double t_high, double t_low, double vout, int PinNr)
        {
            #region Setting up variables

            // Times are counted in 1.025 µs cycles. For t_high = 1 ms: 1e-3/1.025e-6 = 975.6,
            // which rounds to 976 = 0x03D0. Math.Round rounds midpoints to even, and counts above
            // 65535 keep only their low 16 bits in bytes 6 to 9.
            int t_high_cycles = (int)Math.Round(t_high / (1.025 * Math.Pow(10, -6)));
            int t_low_cycles = (int)Math.Round(t_low / (1.025 * Math.Pow(10, -6)));

            // Uses the same 6.6 V, 12-bit scale as SetDUTVoltage, but rounds instead of
            // truncating: 3.3 V gives 2048, so bytes 3 and 4 are 0x80 and 0x00.
            int vout_dec = (int)Math.Round((vout * 4096) / (6.6));

            Byte[] readBuffer = new byte[34];
            Byte[] receiveBuffer = new byte[36];

            //Command Header
            readBuffer[0] = 208;
            readBuffer[1] = 0x09;

            // Mode byte 0x01, where SetupPWM sends 0x02 in the same command.
            readBuffer[2] = 0x01;

            readBuffer[3] = (byte)((vout_dec & 0xFF0) >> 4);
            readBuffer[4] = (byte)((vout_dec & 0x00F) << 4);

            readBuffer[5] = (byte)PinNr;

            readBuffer[6] = (byte)((t_high_cycles >> 8) & 0xFF);
            readBuffer[7] = (byte)(t_high_cycles & 0xFF);
            readBuffer[8] = (byte)((t_low_cycles >> 8) & 0xFF);
            readBuffer[9] = (byte)(t_low_cycles & 0xFF);

            #endregion

            return SendReceive(readBuffer, receiveBuffer);
        }

        public bool setLed(CT210_constants.LED_COLOURS colour)
        {
            // Command SET_LED (0xC1) with the colour code 0 to 4.
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];
            sendBuffer[0] = (byte)CT210_constants.CT_COMMANDS.SET_LED;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)colour;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetupDAC(CT210_constants.CHANNEL channel)
        {
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];
            // See StartPWM: this is command 213 with the channel number as its payload byte.
            sendBuffer[0] = 213;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)channel;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetDACValue(CT210_constants.CHANNEL channel, double voltage)
        {
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];

            //find the byte values of the DAC output
            double d_dac = (voltage / 3.3) * 4096;
            byte dac_LSB = (byte)(((int)d_dac & 0xFF0) >> 4);
            byte dac_HSB = (byte)(((int)d_dac & 0x00F) << 4);

            sendBuffer[0] = 214;
            sendBuffer[1] = 0x03;
            sendBuffer[2] = (byte)channel;
            sendBuffer[3] = dac_LSB;
            sendBuffer[4] = dac_HSB;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool SetupExtraDAC(CT210_constants.CHANNEL channel)
        {
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];
            // Command 216 with the channel as its one payload byte.
            sendBuffer[0] = 216;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)channel;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public double ReadExtraDAC(CT210_constants.CHANNEL channel)
        {
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];
            sendBuffer[0] = 215;
            sendBuffer[1] = 0x01;
            sendBuffer[2] = (byte)channel;
            SendReceive(sendBuffer, receiveBuffer);
            // The byte arithmetic is in int, and the division by 4096.0 is floating point. A
            // reading of 0x08, 0x00 is 2048, which gives 1.65 V. Note the divisor is 4096 here,
            // while ReadADC uses 2048.
            return (receiveBuffer[4] * 256 + receiveBuffer[5]) / 4096.0 * 3.3;
        }

        public bool CalibrationStampCheck_serial()
        {
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];
            // Command 0xC0 with no payload; only the arrival of a reply is reported.
            sendBuffer[0] = 0xC0;
            return SendReceive(sendBuffer, receiveBuffer);
        }

        public bool Reset()
        {
            byte[] sendBuffer = new byte[34];
            byte[] receiveBuffer = new byte[36];
            // Command 0xFF with no payload, still waiting for a reply like every other command.
            sendBuffer[0] = 0xFF;
            return SendReceive(sendBuffer, receiveBuffer);
        }
    }


}
