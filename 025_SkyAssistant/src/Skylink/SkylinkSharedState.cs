/*
 * Holds the message ids and a set of static records through which the Skylink code and the rest of
 * the program share device state. SkylinkDecode writes decoded data into these records and sets
 * isUpdate or the getParam flags to true. The decoder does not touch the need* flags. Every field
 * is static, so there is one copy per process, shared by every reader and writer.
 */
namespace SkyAssistant.Skylink
{    
    /// <summary>
    /// Carried in a frame's msg_id: HEARTBEAT is 1, CMD is 2, CMD_ACK is 3, RANGE_SENSOR is 0x51
    /// and OPTICALFLOW is 0x55.
    /// </summary>
    enum SkylinkMsgID
    {
        HEARTBEAT = 1,
        CMD,
        CMD_ACK,

        RANGE_SENSOR = 0x51,

        OPTICALFLOW = 0x55,
    }

    public static class G_HEARTBEAT
    {
        /// <summary>
        /// Starts true, while the other bool flags start false by default.
        /// </summary>
        public static bool isEnable = true;
        public static bool isUpdate;
        public static bool needSend;
        public static HEARTBEAT_t data;
        public static byte send_product_ver = 0;
        /// <summary>
        /// Set from the dev_id of the last heartbeat, giving the product type that sent it.
        /// </summary>
        public static byte product_type;
    }

    public static class G_CMD_ACK
    {
        public static bool isUpdate;
        public static bool needSend;
        public static CMD_ACK_t data;
        public static byte product_type;
    }

    public static class G_RTK
    {
        //param
        public static bool needGetParam1;
        public static bool needSetParam1;
        public static bool getParam1;
        public static RTK_PARAM1_t param1;
    }
    
    /*射频模块*/
    public static class G_RAIDO
    {
        //param1
        public static bool needGetParam1;
        public static bool needSetParam1;
        /// <summary>
        /// CMD_Ack_Process sets this to true when a GET_PARAM1 reply fills param1; getParam2 to
        /// getParam4 follow the same pattern.
        /// </summary>
        public static bool getParam1;
        public static RADIO_PARAM1_t param1;

        //param2
        public static bool needGetParam2;
        public static bool needSetParam2;
        public static bool getParam2;
        public static RADIO_PARAM2_t param2;

        public static bool needGetParam3;
        public static bool needSetParam3;
        public static bool getParam3;
        public static RADIO_PARAM3_t param3;

        public static bool needGetParam4;
        public static bool needSetParam4;
        public static bool getParam4;
        public static RADIO_PARAM4_t param4;


        public static bool needResetParam;
    }
    /*测距传感器*/
    public static class G_RANGE_SENSOR
    {
        public static bool isUpdate;
        public static bool needSend;
        public static RANGE_SENSOR_t data;
        //param1
        public static bool needGetParam1;
        public static bool needSetParam1;
        public static bool getParam1;
        public static RANGE_SENSOR_PARAM1_t param1;
    }

    public static class G_OPTICALFLOW
    {
        public static bool isUpdate;
        public static bool needSend;
        public static OPTICALFLOW_t data;
    }
}
