/*
 * Builds one outgoing Skylink frame as a byte list, in the layout ParseChar reads: head, dev_id,
 * sys_id, msg_id, seq, len, payload, checksum.
 */
using System.Collections.Generic;
using System.Linq;

namespace SkyAssistant.Skylink
{
    class SkylinkSend
    {
        public static List<byte> Format(byte seq, byte msgID, object structObj, byte size)
        {
            List<byte> tempDataArray = new List<byte>();

            SkylinkMsg msg = new SkylinkMsg();

            /*对数据包进行封装*/
            msg.dev_id = (0x01);
            // Every frame built here carries dev_id 0x01 and sys_id 0x00.
            msg.sys_id = (0x00);
            msg.msg_id = msgID;
            msg.seq = seq;
            msg.len = size;
            msg.payload = SkylinkMsg.StructToBytes(structObj, size);

            /*计算校验*/
            tempDataArray.Add(msg.head);
            tempDataArray.Add(msg.dev_id);
            tempDataArray.Add(msg.sys_id);
            tempDataArray.Add(msg.msg_id);
            tempDataArray.Add(msg.seq);
            tempDataArray.Add(msg.len);
            tempDataArray.AddRange(msg.payload);
            // Adds the first 6 + len bytes (header and payload) into the byte checksum, which
            // wraps modulo 256. The loop relies on StructToBytes returning at least size bytes.
            for (int i = 0; i < 6 + msg.len; i++)
            {
                msg.checksum += tempDataArray[i];
            }
            tempDataArray.Add(msg.checksum);

            return tempDataArray;
        }
    }
}
