/*
 * Gives one API over two tool classes, CT210 and DS100, choosing between them by the TypeOfTool
 * string. InitializeModel must run after TypeOfTool is set, creating the matching object from a
 * HidDevice; each method then forwards to that object under the same string test. When TypeOfTool
 * matches neither name, or a method has no DS100 branch, the method returns false, null or 0
 * without contacting a device. Some calls are renamed on the way: the 8-bit-address I2C read and
 * long-stream methods map onto DS100's I2CRead, LongStreamSetLength, LongStreamStartStreaming and
 * LongStreamSetupByAddr.
 */
using HidSharp;
using static TempBackEnd.CT210_constants;

namespace TempBackEnd
{
    public class DeviceWrapper
    {
        /// <summary>
        /// Compared by exact, case-sensitive string equality against "CT210" and "DS100"; it must
        /// be set before InitializeModel and left unchanged afterwards, because each method relies
        /// on it to pick the field that was filled.
        /// </summary>
        public string TypeOfTool;
        /// <summary>
        /// Only the field matching TypeOfTool is created; the other stays null, and a method that
        /// reaches a null field throws NullReferenceException.
        /// </summary>
        public CT210 ct210;
        public DS100 ds100;

        public bool isstreaming { get; set; }
        public bool life_indicator = true;

        /// <summary>
        /// Creates the tool object for the current TypeOfTool; for any other value neither field is
        /// set. Calling it again replaces the object, so the earlier instance is no longer
        /// referenced from here.
        /// </summary>
        public void InitializeModel(HidDevice device)
        {
            if (this.TypeOfTool == "CT210")
            {
                this.ct210 = new CT210(device);
            }
            else if (this.TypeOfTool == "DS100")
            {
                this.ds100 = new DS100(device);
            }
            return;
        }
#region BasicSetup
        /// <summary>
        /// Takes the CT210's nine settings; for a DS100 only the first six are passed on, and the
        /// fast level shifters, port number and address size are not used.
        /// </summary>
        public bool ConfigI2C(I2C_TYPE i2c_type, I2C_PULLUP i2c_pullup, I2C_ADDRESS i2c_address, I2C_RDYPIN i2c_rdypin, I2C_STOP i2c_stop, I2C_POLL i2c_poll,
                                 I2C_FASTLEVELSHIFTERS i2c_fastlevelshifters, I2C_PORTNUM i2c_portnum, I2C_ADDRSIZE i2c_addrsize)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.ConfigI2C(i2c_type, i2c_pullup, i2c_address, i2c_rdypin, i2c_stop, i2c_poll, i2c_fastlevelshifters, i2c_portnum, i2c_addrsize);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.ConfigI2C(i2c_type, i2c_pullup, i2c_address, i2c_rdypin, i2c_stop, i2c_poll);
            }
            return false;
        }
        /// <summary>
        /// The forwarding methods below follow this shape: one string test per tool, a direct call,
        /// and a default result of false, null or 0 when TypeOfTool names neither tool.
        /// </summary>
        public bool SetICType(CT210_constants.IC_TYPE ic_type)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetICType(ic_type);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.SetICType(ic_type);
            }
            return false;
        }
        public bool PowerOn()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.PowerOn();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.PowerOn();
            }
            return false;
        }
        public bool PowerOff()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.PowerOff();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.PowerOff();
            }
            return false; 
        }
        /// <summary>
        /// The raw voltage is passed on and each tool scales it; on the DS100 path 3.3 V becomes
        /// code 2048.
        /// </summary>
        public bool SetDUTVoltage(double voltage)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetDUTVoltage(voltage);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.SetDUTVoltage(voltage);
            }
            return false;
        }
        public bool SetLSVoltage()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetLSVoltage();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.SetLSVoltage();
            }
            return false;
        }
        /// <summary>
        /// PWM setup, start and stop are forwarded only for a CT210; for a DS100 these return false
        /// without sending anything.
        /// </summary>
        public bool SetupPWM(byte PWMPinNr, byte PWMTimeHigh, byte PWMTimeLow, CT210_constants.PWM PWMPulses, CT210_constants.PWM PWMStart)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetupPWM(PWMPinNr, PWMTimeHigh, PWMTimeLow, PWMPulses, PWMStart);
            }
            return false;
        }
        public bool StartPWM()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.StartPWM();
            }
            return false;
        }
        public bool StopPWM()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.StopPWM();
            }
            return false;
        }
        /// <summary>
        /// For a DS100 this sends POWER_ON with one parameter byte 0x01, unlike PowerOn, which
        /// sends no parameter.
        /// </summary>
        public bool PowerOnPSU()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.PowerOnPSU();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.PowerOnPSU();
            }
            return false;
        }
        public bool PowerOffPSU()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.PowerOffPSU();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.PowerOffPSU();
            }
            return false;
        }
        /// <summary>
        /// Both tools receive the raw voltage and do their own scaling; for a DS100 that is the 6.6
        /// V, 12-bit encoding with the PSU bit set.
        /// </summary>
        public bool SetPSUVoltage(double voltage)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetPSUVoltage(voltage);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.SetPSUVoltage(voltage);
            }
            return false;
        }
        /// <summary>
        /// TMEntry_data is passed as is; the DS100 path allows up to 32 bytes and puts its length
        /// in the header.
        /// </summary>
        public bool EnterTM(byte[] TMEntry_data)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.EnterTM(TMEntry_data);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.EnterTM(TMEntry_data);
            }
            return false;
        }
        /// <summary>
        /// Blocks the calling thread for delay_ms on the DS100 path, since DS100.EnterTM_PROM
        /// sleeps between the IO toggles and the read.
        /// </summary>
        public bool EnterTM_PROM(int delay_ms)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.EnterTM_PROM(delay_ms);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.EnterTM_PROM(delay_ms);
            }
            return false;
        }

        
        public bool SetupComms(CT210_constants.COMMS_TYPE comms_type, CT210_constants.COMMS_SPEED comms_speed)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetupComms(comms_type, comms_speed);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.SetupComms(comms_type, comms_speed);
            }
            return false;
        }
        /// <summary>
        /// The double baudrate is passed unchanged; the DS100 path splits it into three big-endian
        /// bytes.
        /// </summary>
        public bool SetupComms_I2C_Custom_Baud(double baudrate)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetupComms_I2C_Custom_Baud(baudrate);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.SetupComms_I2C_Custom_Baud(baudrate);
            }
            return false;
        }
        public bool GetFWVersion()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.GetFWVersion();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.GetFWVersion();
            }
            return false;
        }
        public bool GetMCUID()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.GetMCUID();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.GetMCUID();
            }
            return false;
        }


        /// <summary>
        /// Returns null when TypeOfTool names neither tool, so callers must check before indexing;
        /// on the DS100 path the raw 36-byte reply buffer comes back.
        /// </summary>
        public byte[] CommsRead(byte length)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.CommsRead(length);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.CommsRead(length);
            }
            return null;
        }
        public bool CommsWrite(byte[] data)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.CommsWrite(data);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.CommsWrite(data);
            }
            return false;
        }
        /// <summary>
        /// Forwarded only for a CT210; a DS100 gets false.
        /// </summary>
        public bool SetStreamingID(byte id)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetStreamingID(id);
            }
            return false;
        }
        public bool ReadIO(CT210_constants.IO_NR io_nr)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.ReadIO(io_nr);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.ReadIO(io_nr);
            }
            return false;
        }
        /// <summary>
        /// Forwards the IO number and state, each sent as one byte on the DS100 path.
        /// </summary>
        public bool WriteIO(CT210_constants.IO_NR io_nr, CT210_constants.IO_STATE io_state)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.WriteIO(io_nr, io_state);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.WriteIO(io_nr, io_state);
            }
            return false;
        }

        /// <summary>
        /// DS100 has a single I2CRead, so the 8-bit-address name maps onto it with the same address
        /// and byte count; null for an unknown tool.
        /// </summary>
        public byte[] I2CRead_8bitAddr(byte addr, int amountofbytestoread)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.I2CRead_8bitAddr(addr, amountofbytestoread);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.I2CRead(addr, amountofbytestoread);
            }
            return null;
        }

        /// <summary>
        /// Writes only on the CT210 path; for a DS100 it returns false and the data is not sent.
        /// </summary>
        public bool I2CWrite_8bitAddr(I2C_ADDRESS write_addr, byte[] data)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.I2CWrite_8bitAddr(write_addr, data);
            }
            return false;
        }
        /// <summary>
        /// All four UART methods are forwarded only for a CT210 and return false otherwise.
        /// </summary>
        public bool UARTConfig(int polling)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.UARTConfig(polling);
            }
            return false;
        }
        
        public bool UARTWrite(byte[] data)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.UARTWrite(data);
            }
            return false;
        }

        public bool UARTstart_streaming()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.UARTstart_streaming();
            }
            return false;
        }
        public bool UARTstop_streaming()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.UARTstop_streaming();
            }
            return false;
        }
        /// <summary>
        /// On the DS100 path the enum value is sent as a single byte.
        /// </summary>
        public bool StopBitControl(CT210_constants.STOPBIT_CONTROL stopBit)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.StopBitControl(stopBit);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.StopBitControl(stopBit);
            }
            return false;
        }

        #endregion
#region Long Streaming

        /// <summary>
        /// DS100 has no address-size variant, so LongStreamSetLength receives the same length,
        /// encoded there as two big-endian bytes.
        /// </summary>
        public bool LongStreamSetLength_8bitAddr(int length)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.LongStreamSetLength_8bitAddr(length);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.LongStreamSetLength(length);
            }
            return false;
        }
        public bool StopStreaming()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.StopStreaming();
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.StopStreaming();
            }
            return false;
        }
        /// <summary>
        /// On the DS100 path the data is split into two reports by LongStreamStartStreaming, which
        /// returns true regardless of the replies.
        /// </summary>
        public bool LongStreamStartStreaming_8bitAddr(byte[] data)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.LongStreamStartStreaming_8bitAddr(data);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.LongStreamStartStreaming(data);
            }
            return false;
        } 
        /// <summary>
        /// On the DS100 path, mismatched array lengths throw IOException instead of returning
        /// false.
        /// </summary>
        public bool LongStreamSetupByAddr(byte[] listAddress, int[] listLen)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.LongStreamSetupByAddr_8bitaddr(listAddress, listLen);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.LongStreamSetupByAddr(listAddress, listLen);
            }
            return false;
        }

        #endregion
#region InterruptMode
        /// <summary>
        /// Two overloads share the name: the enum form sends a single state byte, and the integer
        /// form sends rdy_usage plus three 16-bit polling values.
        /// </summary>
        public bool EventMode(CT210_constants.EVENTMODE eventmode_state)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.EventMode(eventmode_state);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.EventMode(eventmode_state);
            }
            return false;
        }
        public bool EventMode(int rdy_usage, int polling_speed, int polling_duration, int polling_window)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.EventMode(rdy_usage, polling_speed, polling_duration, polling_window);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.EventMode(rdy_usage, polling_speed, polling_duration, polling_window);
            }
            return false;
        }

        #endregion
#region GeneralLab44
        /// <summary>
        /// The measurement and DAC methods in this region are forwarded only for a CT210. FreqMeas,
        /// ReadADC, ReadInt16ADC and ReadExtraDAC return 0 for any other tool, so a 0 here may also
        /// mean the tool is not a CT210.
        /// </summary>
        public double FreqMeas(CT210_constants.FREQMEAS_CHANNELS freqmeas_channel, CT210_constants.FREQ_MEAS freqmeas_prescalar, double freqmeas_numofcaptures, CT210_constants.FREQMEAS_RAW_AVG freqmeas_raw_avg, double freqmeas_seed)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.FreqMeas(freqmeas_channel, freqmeas_prescalar, freqmeas_numofcaptures, freqmeas_raw_avg, freqmeas_seed);
            }
            return 0;
        }
        public double ReadADC()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.ReadADC();
            }
            return 0;
        }
        public double ReadInt16ADC()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.ReadInt16ADC();
            }
            return 0;
        }
        public bool SignalGenPWM(double t_high, double t_low, double vout, int PinNr)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SignalGenPWM(t_high, t_low, vout, PinNr);
            }
            return false;
        }
        /// <summary>
        /// setLed is the one method in this region also forwarded to a DS100, which sends the
        /// colour enum as a single byte.
        /// </summary>
        public bool setLed(CT210_constants.LED_COLOURS colour)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.setLed(colour);
            }
            else if (this.TypeOfTool == "DS100")
            {
                return this.ds100.setLed(colour);
            }
            return false;
        }
        public bool SetupDAC(CT210_constants.CHANNEL channel)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetupDAC(channel);
            }
            return false;
        }
        public bool SetDACValue(CT210_constants.CHANNEL channel, double voltage)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetDACValue(channel, voltage);
            }
            return false;
        }
        public bool SetupExtraDAC(CT210_constants.CHANNEL channel)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.SetupExtraDAC(channel);
            }
            return false;
        }
        public double ReadExtraDAC(CT210_constants.CHANNEL channel)
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.ReadExtraDAC(channel);
            }
            return 0;
        }
        public bool CalibrationStampCheck_serial()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.CalibrationStampCheck_serial();
            }
            return false;
        }

        #endregion
#region Reset

        /// <summary>
        /// Reset is forwarded only for a CT210; a DS100 gets false and no reset command.
        /// </summary>
        public bool Reset()
        {
            if (this.TypeOfTool == "CT210")
            {
                return this.ct210.Reset();
            }
            return false;
        }
        #endregion
    }
}
