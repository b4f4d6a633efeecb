/*
 * Defines the Skylink vocabulary: enums for command codes, product types, product models and
 * per-product command numbers, plus byte-packed structs that mirror message payloads and parameter
 * sets. SkylinkDecode fills HEARTBEAT_t, CMD_ACK_t, RANGE_SENSOR_t and OPTICALFLOW_t from received
 * payloads. It also copies ack bytes into the RTK, radio and range-sensor parameter structs, while
 * SkylinkSend serialises a struct into a frame. Message and RADIO_TYPE take their member values
 * from PRODUCT_TYPE and PRODUCT_ID_RADIO, so changing a source value changes the alias too.
 */
using System;
using System.Runtime.InteropServices;

namespace SkyAssistant.Skylink
{
    /// <summary>
    /// Values for the 16-bit cmd field of CMD_t; 732 does not fit in a byte, so that field has to
    /// stay UInt16.
    /// </summary>
    enum SkylinkCMD
    {
        TEST = 0x0000,

        /* 步进电机控制 */
        STEP_MOTOR_CONTROL_TEST = 732, // 测试命令  
    }

    /// <summary>
    /// Sequential layout with Pack = 1 leaves no padding, so the field order and sizes are the byte
    /// order of the payload: a 2-byte cmd plus 16 parameter bytes, 18 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMD_t
    {
        public UInt16 cmd;
        public byte cmd_param1;
        public byte cmd_param2;
        public byte cmd_param3;
        public byte cmd_param4;
        public byte cmd_param5;
        public byte cmd_param6;
        public byte cmd_param7;
        public byte cmd_param8;
        public byte cmd_param9;
        public byte cmd_param10;
        public byte cmd_param11;
        public byte cmd_param12;
        public byte cmd_param13;
        public byte cmd_param14;
        public byte cmd_param15;
        public byte cmd_param16;
    };

    /// <summary>
    /// Same 18-byte layout as CMD_t; SkylinkDecode uses cmd to pick the command and reads the
    /// cmd_param bytes as the reply values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMD_ACK_t
    {
        public UInt16 cmd;
        public byte cmd_param1;
        public byte cmd_param2;
        public byte cmd_param3;
        public byte cmd_param4;
        public byte cmd_param5;
        public byte cmd_param6;
        public byte cmd_param7;
        public byte cmd_param8;
        public byte cmd_param9;
        public byte cmd_param10;
        public byte cmd_param11;
        public byte cmd_param12;
        public byte cmd_param13;
        public byte cmd_param14;
        public byte cmd_param15;
        public byte cmd_param16;
    };

    /// <summary>
    /// 13 packed bytes: a 4-byte time, five version bytes and 4 reserved bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HEARTBEAT_t
    {
        public UInt32 time;
        public byte product_ver;
        public byte hardware_ver;
        public byte software_ver_low;
        public byte software_ver_mid;
        public byte software_ver_high;
        public UInt32 reserved;
    };


    /// <summary>
    /// Carried in a frame's dev_id and switched on by SkylinkDecode. PLATFORM_RADIO is an alias
    /// with the same value 30 as RADIO, so the two cannot be told apart at runtime.
    /// </summary>
    enum PRODUCT_TYPE
    {
        FLIGHT_CONTROL = 3,
        GIMBAL = 4,
        ESC = 8,
        RANGE_SENSOR = 0x0F,
        OPTICALFLOW = 20,
        GPS = 21,
        UWB = 22,
        RTK = 23,
        RADIO = 30,
        PLATFORM_RADIO = RADIO
    }

    /// <summary>
    /// Module types (a heartbeat's dev_id) and radio models (a radio heartbeat's product_ver) by
    /// the names MainWindow uses, with the values of PRODUCT_TYPE and PRODUCT_ID_RADIO.
    /// </summary>
    enum Message
    {
        MOD_TYPE_RANGE_SENSOR = (int)PRODUCT_TYPE.RANGE_SENSOR,
        MOD_TYPE_FLOW_SENSOR = (int)PRODUCT_TYPE.OPTICALFLOW,
        MOD_TYPE_RTK = (int)PRODUCT_TYPE.RTK,
        MOD_TYPE_RADIO = (int)PRODUCT_TYPE.RADIO,

        MOD_RADIO_VER_DEFAULT = (int)PRODUCT_ID_RADIO.RADIO_NRF,
        MOD_RADIO_VER_LR24 = (int)PRODUCT_ID_RADIO.RADIO_LR24,
        MOD_RADIO_VER_LR900 = (int)PRODUCT_ID_RADIO.RADIO_LR900,
        MOD_RADIO_VER_LR868_F = (int)PRODUCT_ID_RADIO.RADIO_LR868_F,
        MOD_RADIO_VER_TRS = (int)PRODUCT_ID_RADIO.RADIO_TRS,
        MOD_RADIO_VER_LR24_F = (int)PRODUCT_ID_RADIO.RADIO_LR24_F,
        MOD_RADIO_VER_LR24_P = (int)PRODUCT_ID_RADIO.RADIO_LR24_P,
        MOD_RADIO_VER_LR24_P100 = (int)PRODUCT_ID_RADIO.RADIO_LR24_P2,
        MOD_RADIO_VER_MSTAR24_BASE = (int)PRODUCT_ID_RADIO.RADIO_MSTAR24_TX,
        MOD_RADIO_VER_MSTAR24_RX_F = (int)PRODUCT_ID_RADIO.RADIO_MSTAR24_RX_F,
    }

    enum PRODUCT_ID_OPTICALFLOW
    {
        FL01 = 0x01,//二维码光流
        FL02 = 0x02,//VIO光流
    };

    /// <summary>
    /// 18 packed bytes, which is below the len limit of 100 that ParseChar accepts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OPTICALFLOW_t
    {
        public UInt32 time;//ms
        public Int16 vel_x;//cm/s
        public Int16 vel_y;//cm/s
        public byte var;//[0:255]
        public byte status;
        public UInt16 tof_distance;//cm
        public byte tof_strength;//[0:255]
        public byte tof_status;//0(OK)/1(OUT OF RANGE)
        public UInt32 reserved;
    };

    enum PRODUCT_ID_RANGE_SENSOR
    {
        MT_01 = 0x01,
        MTF_01 = 0x02,
        MTF_02 = 0x03,
        MT_15 = 0x10,
    }

    /// <summary>
    /// GET_PARAM1 is 1 and SET_PARAM1 is 2; SkylinkDecode handles only GET_PARAM1 acks.
    /// </summary>
    enum RANGE_SENSOR_CMD
    {
        GET_PARAM1 = 1,
        SET_PARAM1,
    }

    /// <summary>
    /// 20 packed bytes; reserved1 keeps flow_vel_x at byte offset 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RANGE_SENSOR_t
    {
        public UInt32 time;//ms
        public UInt32 distance;//cm
        public byte strength;//[0:255]
        public byte precision;//cm
        public byte status;//0(OK)/1(OUT OF RANGE)
        public byte reserved1;
        public Int16 flow_vel_x;//cm/s
        public Int16 flow_vel_y;//cm/s
        public byte flow_var;//[0:255]
        public byte flow_status;//0(OK)/1(POOR)
        public Int16 reserved2;
    }

    /// <summary>
    /// 12 packed bytes, filled from cmd_param1 to 12 of a GET_PARAM1 ack, with flow_scale built
    /// from cmd_param4 (low) and cmd_param5 (high).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RANGE_SENSOR_PARAM1_t
    {
        public byte protocol;
        public byte baudrate;
        public byte orientation;
        public UInt16 flow_scale;
        public byte tof_id;
        public byte tof_freq;
        public byte rngfnd_orient;
        public byte interface_type;
        public byte inquire_mode;
        public byte mav_sys_id;
        public byte mav_comp_id;
    }

    /// <summary>
    /// Members without an explicit value count on from the one before: LR24 is 2, LR900 is 3,
    /// LR868_F is 4, LR24_P is 0x21, LR24_P2 is 0x22 and MSTAR24_RX_F is 0x31.
    /// </summary>
    enum PRODUCT_ID_RADIO
    {
        RADIO_NRF = 1,
        RADIO_LR24,
        RADIO_LR900,
        RADIO_LR868_F,

        RADIO_TRS = 0x10,

        RADIO_LR24_F = 0x20,
        RADIO_LR24_P,
        RADIO_LR24_P2,

        RADIO_MSTAR24_TX = 0x30,
        RADIO_MSTAR24_RX_F,
    }

    /// <summary>
    /// Radio models by the names the radio window uses, each with the value of the
    /// PRODUCT_ID_RADIO model whose settings page it shows.
    /// </summary>
    enum RADIO_TYPE
    {
        NRF = (int)PRODUCT_ID_RADIO.RADIO_NRF,
        HM_24_H = (int)PRODUCT_ID_RADIO.RADIO_LR24,
        LR900 = (int)PRODUCT_ID_RADIO.RADIO_LR900,
        LR86 = (int)PRODUCT_ID_RADIO.RADIO_LR868_F,
        TRS = (int)PRODUCT_ID_RADIO.RADIO_TRS,
        HM_24_F = (int)PRODUCT_ID_RADIO.RADIO_LR24_F,
        HM_24_U2 = (int)PRODUCT_ID_RADIO.RADIO_LR24_P,
        HM_24_P2 = (int)PRODUCT_ID_RADIO.RADIO_LR24_P2,
        MSTAR24_TX = (int)PRODUCT_ID_RADIO.RADIO_MSTAR24_TX,
        MSTAR24_RX_F4 = (int)PRODUCT_ID_RADIO.RADIO_MSTAR24_RX_F,
    }
    /// <summary>
    /// Implicit numbering gives GET/SET pairs of 1/2, 3/4, 5/6 and 7/8; RESET_PARAM jumps to 0x30.
    /// </summary>
    enum RADIO_CMD
    {
        GET_PARAM1 = 1,
        SET_PARAM1,

        GET_PARAM2,
        SET_PARAM2,

        GET_PARAM3,
        SET_PARAM3,

        GET_PARAM4,
        SET_PARAM4,

        RESET_PARAM = 0x30,
    }

    /// <summary>
    /// 8 packed bytes. Each later PARAMn struct repeats these leading fields and adds more,
    /// reaching 9, 10 and 12 bytes for PARAM2 to PARAM4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RADIO_PARAM1_t
    {
        public byte mode;
        public byte air_rate;
        public byte power;
        public byte channel;
        public UInt16 address;
        public byte baudrate;

        public byte repeat_num;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RADIO_PARAM2_t
    {
        public byte mode;
        public byte air_rate;
        public byte power;
        public byte channel;
        public UInt16 address;
        public byte baudrate;
        public byte chan_mode;
        public byte usb_baudrate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RADIO_PARAM3_t
    {
        public byte mode;
        public byte air_rate;
        public byte power;
        public byte channel;
        public UInt16 address;
        public byte baudrate;
        public byte chan_mode;
        public byte usb_baudrate;
        public byte module_type;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RADIO_PARAM4_t
    {
        public byte mode;
        public byte air_rate;
        public byte power;
        public byte channel;
        public UInt16 address;
        public byte baudrate;
        public byte chan_mode;
        public byte usb_baudrate;
        public byte module_type;
        public byte slave_number;
        public byte slave_seq;
    }
    enum PRODUCT_ID_RTK
    {
        F9P_BASE = 0x01,
        F9P_CLIENT,
    }
    enum RTK_CMD
    {
        GET_PARAM1 = 1,
        SET_PARAM1,
    }

    /// <summary>
    /// 3 packed bytes; address comes from cmd_param2 (low) and cmd_param3 (high) of a GET_PARAM1
    /// ack.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RTK_PARAM1_t
    {
        public byte channel;
        public UInt16 address;
    }
}
