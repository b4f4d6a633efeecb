/*
 * Holds the numeric codes CT210 writes into packet bytes. Each enum value is the exact number cast
 * into a byte or split into bytes, so renumbering a member changes what is sent to the device.
 * Several enums share values across members, and some commands in CT210 are written as literal
 * numbers rather than taken from CT_COMMANDS.
 */
namespace TempBackEnd
{
    /// <summary>
    /// All members are nested types and constants, so the empty constructor creates an instance
    /// that carries no data.
    /// </summary>
    public class CT210_constants
    {
        public CT210_constants()
        {
        }





        /// <summary>
        /// Private static eight-byte sequences, one per name; the bytes are kept exactly as given.
        /// </summary>
        public struct TMENTRY_DATA
        {
            private static byte[] RENRATIX126
                 = { 0x01, 0x0B, 0x01, 0x81, 0xFF, 0x09, 0x00, 0x04 };
            private static byte[] RENRATIX127
                 = { 0x00, 0x15, 0x02, 0x1C, 0x00, 0x10, 0x00, 0x00 };
            private static byte[] RENRATIX139
                 = { 0x00, 0x01, 0x00, 0x7A, 0xFF, 0x09, 0x10, 0x13 };
            private static byte[] IQS132
                 = { 0x00, 0x14, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            private static byte[] IQS133
                 = { 0x00, 0x14, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            private static byte[] IQS143
                 = { 0x00, 0x2B, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            private static byte[] IQS156
                 = { 0x00, 0x2B, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            private static byte[] IQS158
                 = { 0x00, 0x2B, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            private static byte[] RENRATIX200
                 = { 0x00, 0x2B, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        }

        /// <summary>
        /// Many names share a value, for example fourteen members equal 0x44. Converting such a
        /// value back to a name with ToString gives one of the sharing names without a guaranteed
        /// choice. ConfigI2C sends these as the device's write address.
        /// </summary>
        public enum I2C_ADDRESS
        {
            I2CAddress_IQS222 = 0x70,
            I2CAddress_IQS316 = 0x74,
            I2CAddress_IQS420 = 0x74,
            I2CAddress_IQS440 = 0x74,
            I2CAddress_IQS132 = 0x60,
            I2CAddress_IQS133 = 0x60,
            I2CAddress_IQS143 = 0x64,
            I2CAddress_IQS152 = 0x40,
            I2CAddress_IQS156 = 0x40,
            I2CAddress_IQS158 = 0x44,
            I2CAddress_RENRATIX200 = 0x44,
            I2CAddress_RENRATIX251 = 0x30,
            I2CAddress_RENRATIX302 = 0x55,
            I2CAddress_IQS243 = 0x44,
            I2CAddress_IQS259 = 0x44,
            I2CAddress_IQS232 = 0x44,
            I2CAddress_IQS233 = 0x44,
            I2CAddress_IQS242 = 0x44,
            I2CAddress_IQS252 = 0x44,
            I2CAddress_IQS914 = 0x44,
            I2CAddress_IQS915 = 0x44,
            I2CAddress_IQS266 = 0x44
        }

        /// <summary>
        /// Codes for ConfigI2C byte 5, numbered 1 to 3 rather than by pin number.
        /// </summary>
        public enum I2C_RDYPIN
        {
            I2CRdyPin_Pin6 = 1,
            I2CRdyPin_Pin8 = 2,
            I2CRdyPin_Pin10 = 3
        }

        public enum I2C_STOP
        {
            I2CStop_NoStop = 1,
            I2CStop_UseStop = 2
        }

        /// <summary>
        /// ConfigI2C compares against the 8-bit value to choose how bytes 8 and 9 are filled; only
        /// the 16-bit code 1 is ever sent.
        /// </summary>
        public enum I2C_ADDRSIZE
        {
            I2CAddrSize_8bit = 0,
            I2CAddrSize_16bit = 1
        }

        public enum I2C_FASTLEVELSHIFTERS
        {
            I2CFastLevelshifters_Disabled = 0,
            I2CFastLevelshifters_Enabled = 1
        }
        
        public enum LED_COLOURS
        {
            LED_OFF = 0,
            LED_GREEN = 1,
            LED_RED = 2,
            LED_ORANGE = 3,
            LED_WHITE = 4
        }

        public enum I2C_POLL
        {
            I2CPolling_Disabled = 1,
            I2CPolling_Enabled = 2
        }

        /// <summary>
        /// Port 1 is coded 1 and port 2 is coded 0, the reverse of what the member order suggests.
        /// </summary>
        public enum I2C_PORTNUM
        {
            I2CPortNum_1 = 1,
            I2CPortNum_2 = 0
        }

        public enum I2C_PULLUP
        {
            I2CPullUps_Disabled = 1,
            I2CPullUps_Enabled = 2
        }

        public enum I2C_TYPE
        {
            I2CType_NOReady = 1,
            I2CType_Ready_Active_High = 2,
            I2CType_Ready_Active_Low = 3,
            I2CType_SDA_Sync = 4
        }

        /// <summary>
        /// The value is sent unchanged as byte 3 of SetICType.
        /// </summary>
        public enum IC_TYPE
        {
            ICType_RENRATIX123 = 1,
            ICType_RENRATIX127 = 2,
            ICType_RENRATIX126 = 3,
            ICType_RENRATIX145 = 4,
            ICType_RENRATIX200 = 5,
            ICType_IQS266 = 6,
            ICType_HIDL = 7
        }

        /// <summary>
        /// Pin 3 has no member, so the numbering jumps from 2 to 4. WriteIO and ReadIO send these
        /// numbers directly.
        /// </summary>
        public enum IO_NR
        {
            IONr1 = 1,
            IONr2 = 2,
            IONr4 = 4,
            IONr5 = 5,
            IONr6 = 6,
            IONr7 = 7,
            IONr8 = 8,
            IONr9 = 9,
            IONr10 = 10,
            IONr11 = 11,
            IONr12 = 12,
            IONr13 = 13,
            IONr14 = 14,
            IONr15 = 15,
            IONr16 = 16,
            IONr17 = 17,
            IONr18 = 18
        }

        /// <summary>
        /// Low is 1 and high is 2, not 0 and 1. EnterTM_PROM uses both to pulse IO2.
        /// </summary>
        public enum IO_STATE
        {
            IOState_LOW = 1,
            IOState_HIGH = 2
        }

        public enum STOPBIT_CONTROL
        {
            StopBit_Disabled = 0,
            StopBit_Restored = 1
        }
        public enum COMMS_SPEED
        {
            CommsSpeed_Fast = 1,
            CommsSpeed_Medium = 2,
            CommsSpeed_Slow = 3,
            /// <summary>
            /// Selecting Custom goes with SetupComms_I2C_Custom_Baud, which adds three baud-rate
            /// bytes after this code.
            /// </summary>
            CommsSpeed_Custom = 4,
            CommsSpeed_HID_HS = 5
        }

        /// <summary>
        /// Value 5 is not assigned, so the codes go from 4 to 6.
        /// </summary>
        public enum COMMS_TYPE
        {
            CommsType_123 = 1,
            CommsType_127 = 2,
            CommsType_SPI = 3,
            CommsType_I2C = 4,
            CommsType_UART_1WIRE = 6,
            CommsType_158 = 7,
            CommsType_OW = 8,
            CommsType_I2C_poll = 9,
            CommsType_HID = 10
        }

        /// <summary>
        /// PWMStart uses 1 for enabled and 2 for disabled, and PWMPulses uses 0 for running until
        /// stopped.
        /// </summary>
        public enum PWM
        {
            PWMPulses_untilStop = 0,
            PWMStart_Disabled = 2,
            PWMStart_Enabled = 1
        }




        /// <summary>
        /// All three voltages are below the 6.6 V full scale of the voltage setters, so they encode
        /// without wrapping; 5.0 becomes 3103.
        /// </summary>
        public struct VOLTAGE_CONSTANTS
        {
            public const double Voltage_1v8 = 1.8;
            public const double Voltage_3v3 = 3.3;
            public const double Voltage_5v0 = 5.0;

        }

        public enum CHANNEL
        {
            Channel_1=1,
            Channel_2=2,
            Channel_3=3,
            Channel_4=4
        }
        
        /// <summary>
        /// Codes given names here; CT210 writes others, such as 0x07 and 0x0A, as literals.
        /// </summary>
        public enum CT_COMMANDS
        {
            SET_LED = 0xC1,
            SET_IC_TYPE = 0x01,
            SETUP_COMMS = 0x05,
            CONFIG_I2C = 0x0F,
            POWER_ON = 0x02,
            POWER_OFF = 0x03,
            LONGSTREAM_SETLENGTH = 0x14,
            LONGSTREAM_STARTSTREAMING = 0x15,
            STOP_STREAMING = 0x0D
        }


        public enum EVENTMODE
        {
            EventModeState_Enabled = 1,
            EventModeState_Disabled = 0 
        }


        public enum FREQMEAS_CHANNELS
        {
            FreqMeas_Channel_1 = 1,
            FreqMeas_Channel_2 = 2
        }
        public enum FREQMEAS_RAW_AVG
        {
            FreqMeas_Raw_Avg_RAW = 0,
            FreqMeas_Raw_Avg_AVG = 1
        }
        /// <summary>
        /// These values are above 65535, and FreqMeas keeps only their low 16 bits. For example
        /// 1024000 = 0xFA000 is sent as 0xA0, 0x00.
        /// </summary>
        public enum FREQ_MEAS
        {
            Xfer_frequency_125kHz = 128000,
            Xfer_frequency_250kHz = 256000,
            Xfer_frequency_512kHz = 512000,
            Xfer_frequency_1MHz = 1024000
        }
    }
}
