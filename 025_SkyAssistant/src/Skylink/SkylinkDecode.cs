/*
 * Rebuilds Skylink frames from chunks of received bytes and publishes each frame that passes its
 * checksum into the static G_ classes. ParseChar appends each chunk to a buffer that persists
 * between calls. It walks the buffer with a byte-by-byte state machine (head, dev_id, sys_id,
 * msg_id, seq, len), then copies the payload and checksum into the caller's msg. A good frame goes
 * to Decode, which turns the payload into the struct for its msg_id and raises an isUpdate flag.
 * Command acknowledgements go on to CMD_Ack_Process, which fills the per-product parameter
 * records. Because dataBuffer carries incomplete frames across calls, one instance should be fed
 * one byte stream in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkyAssistant.Skylink
{
    class SkylinkDecode
    {
        /*存放接收到的数据*/
        List<Byte> dataBuffer = new List<byte>();
        /// <summary>
        /// data must be a byte[], since it is cast directly. The fields of msg are overwritten
        /// while parsing, so after a call msg holds the last frame reached, even one that was
        /// incomplete or failed its checksum. A frame is head, dev_id, sys_id, msg_id, seq, len,
        /// len payload bytes and a checksum, which is len + 7 bytes.
        /// </summary>
        public void ParseChar(ref SkylinkMsg msg, object data)
        {
            // 0 means searching for msg.head, 1 to 4 mean dev_id through seq are expected next,
            // and 5 means the len byte is expected.
            int state = 0;//解析状态
            // Index in dataBuffer of the head byte of the frame being assembled; every payload and
            // checksum position is computed from it.
            int lastHeader_offset = 0;//上一帧头偏移

            // Bytes are appended rather than replacing the buffer, so a frame split across two
            // reads is completed by the next call, which rescans from index 0.
            dataBuffer.AddRange((byte[])data);

            // Count is re-read on every pass, so the loop follows the buffer as frames are removed
            // from its front.
            for (int i = 0; i < dataBuffer.Count; i++)
            {
                //寻找帧头
                if ((state == 0) && (dataBuffer[i] == msg.head))
                {
                    //找到帧头
                    state++;
                    lastHeader_offset = i;
                    continue;
                }
                else if (state == 1)
                {
                    // States 1 to 4 accept any byte value; only the head and len bytes are
                    // checked.
                    state++;
                    msg.dev_id = dataBuffer[i];
                    continue;
                }
                else if (state == 2)
                {
                    state++;
                    msg.sys_id = dataBuffer[i];
                    continue;
                }
                else if (state == 3)
                {
                    state++;
                    msg.msg_id = dataBuffer[i];
                    continue;
                }
                else if (state == 4)
                {
                    state++;
                    msg.seq = dataBuffer[i];
                    continue;
                }
                else if ((state == 5) && (dataBuffer[i] <= 100))//数据长大于0小于100,Len
                {
                    // A len above 100 fails this test and falls to the else branch, so the head
                    // search restarts at the byte after len, not the byte after the header.
                    state = 0;
                    msg.len = dataBuffer[i];
                    // msgSize is the index just past the checksum: 6 header bytes, len payload
                    // bytes and 1 checksum byte, offset by the header position. Example: a head at
                    // index 2 with len 4 gives msgSize 13, payload at indices 8 to 11 and the
                    // checksum at 12.
                    int msgSize = lastHeader_offset + 7 + msg.len;
                    // Nothing is removed when the frame is short, so the next call rescans these
                    // same bytes once more data has arrived.
                    if (msgSize > dataBuffer.Count)
                    {
                        //缓冲区里的数据不够一帧了
                        break;
                    }

                    int count = 0;
                    // Writes into msg.payload from index 0, so payload must hold at least len
                    // bytes; entries past len keep whatever an earlier frame left there.
                    for (int j = lastHeader_offset + 6; j < msgSize - 1; j++)
                    {
                        msg.payload[count] = dataBuffer[j];
                        count++;
                    }
                    msg.checksum = ((dataBuffer[msgSize - 1]));
                    // A frame that fails here is discarded exactly like a good one, by the
                    // RemoveRange below.
                    if (msg.CheckSum())
                    {
                        //校验成功
                        Decode(msg);
                    }
                    // Removal starts at 0, not at the header, so any stray bytes before this frame
                    // are dropped with it. It runs whether or not the checksum matched.
                    dataBuffer.RemoveRange(0, msgSize);
                    // The next frame now starts at index 0, so the scan goes on from there.
                    i = -1;
                }
                else
                {
                    //state帧校验字节中某一个字节不符合要求，将状态重置
                    state = 0;
                }
            }
        }
        /// <summary>
        /// Dispatches on msg_id and converts the payload into the matching struct with
        /// SkylinkMsg.BytesToStruct; ids without a case are ignored. Only HEARTBEAT and CMD_ACK
        /// record the sending product, which comes from dev_id.
        /// </summary>
        private void Decode(SkylinkMsg msg)
        {
            switch (msg.msg_id)
            {
                case (byte)SkylinkMsgID.HEARTBEAT:
                    G_HEARTBEAT.data = (HEARTBEAT_t)(SkylinkMsg.BytesToStruct(msg.payload, typeof(HEARTBEAT_t)));
                    G_HEARTBEAT.product_type = msg.dev_id;
                    // This class only ever sets isUpdate to true and never clears it.
                    G_HEARTBEAT.isUpdate = true;
                    break;
                case (byte)SkylinkMsgID.CMD_ACK:
                    {
                        G_CMD_ACK.data = (CMD_ACK_t)(SkylinkMsg.BytesToStruct(msg.payload, typeof(CMD_ACK_t)));
                        G_CMD_ACK.product_type = msg.dev_id;
                        G_CMD_ACK.isUpdate = true;
                        // Runs after G_CMD_ACK is filled, and receives dev_id so that the ack is
                        // routed by product type.
                        CMD_Ack_Process(msg.dev_id,G_CMD_ACK.data);
                    }
                    break;
                case (byte)SkylinkMsgID.RANGE_SENSOR:
                    G_RANGE_SENSOR.data = (RANGE_SENSOR_t)(SkylinkMsg.BytesToStruct(msg.payload, typeof(RANGE_SENSOR_t)));
                    G_RANGE_SENSOR.isUpdate = true;
                    break;
                case (byte)SkylinkMsgID.OPTICALFLOW:
                    G_OPTICALFLOW.data = (OPTICALFLOW_t)(SkylinkMsg.BytesToStruct(msg.payload, typeof(OPTICALFLOW_t)));
                    G_OPTICALFLOW.isUpdate = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Routes an acknowledgement first by product type (dev_id) and then by the acknowledged
        /// command. It copies the cmd_param bytes into the matching parameter record and sets that
        /// record's getParam flag. Products or commands without a case change nothing. ack.cmd is
        /// 16-bit and is compared against the byte values of the *_CMD enums.
        /// </summary>
        private void CMD_Ack_Process(byte dev_id, CMD_ACK_t ack)
        {
            switch (dev_id)
            {
                case (byte)PRODUCT_TYPE.RTK:
                    switch (ack.cmd)
                    {
                        case (byte)RTK_CMD.GET_PARAM1:
                            G_RTK.getParam1 = true;

                            G_RTK.param1.channel = ack.cmd_param1;
                            // Two-byte values arrive low byte first: cmd_param2 = 0x34 and
                            // cmd_param3 = 0x12 give address 0x1234. The same pairing builds every
                            // address and flow_scale below.
                            G_RTK.param1.address = (UInt16)(ack.cmd_param3 << 8 | ack.cmd_param2);
                            break;
                        default:
                            break;
                    }
                    break;
                case (byte)PRODUCT_TYPE.RADIO:
                    switch (ack.cmd)
                    {
                        case (byte)RADIO_CMD.GET_PARAM1:
                            // Each GET_PARAMn reply fills a wider record: param1 reads cmd_param1
                            // to 8, param2 reads 1 to 9, param3 reads 1 to 10 and param4 reads 1
                            // to 12.
                            G_RAIDO.getParam1 = true;

                            G_RAIDO.param1.mode = ack.cmd_param1;
                            G_RAIDO.param1.air_rate = ack.cmd_param2;
                            G_RAIDO.param1.power = ack.cmd_param3;
                            G_RAIDO.param1.channel = ack.cmd_param4;
                            G_RAIDO.param1.address = (UInt16)(ack.cmd_param6 << 8 | ack.cmd_param5);
                            G_RAIDO.param1.baudrate = ack.cmd_param7;
                            G_RAIDO.param1.repeat_num = ack.cmd_param8;
                            break;
                        case (byte)RADIO_CMD.GET_PARAM2:
                            G_RAIDO.getParam2 = true;

                            G_RAIDO.param2.mode = ack.cmd_param1;
                            G_RAIDO.param2.air_rate = ack.cmd_param2;
                            G_RAIDO.param2.power = ack.cmd_param3;
                            G_RAIDO.param2.channel = ack.cmd_param4;
                            G_RAIDO.param2.address = (UInt16)(ack.cmd_param6 << 8 | ack.cmd_param5);
                            G_RAIDO.param2.baudrate = ack.cmd_param7;
                            G_RAIDO.param2.chan_mode = ack.cmd_param8;
                            G_RAIDO.param2.usb_baudrate = ack.cmd_param9;
                            break;
                        case (byte)RADIO_CMD.GET_PARAM3:
                            G_RAIDO.getParam3 = true;

                            G_RAIDO.param3.mode = ack.cmd_param1;
                            G_RAIDO.param3.air_rate = ack.cmd_param2;
                            G_RAIDO.param3.power = ack.cmd_param3;
                            G_RAIDO.param3.channel = ack.cmd_param4;
                            G_RAIDO.param3.address = (UInt16)(ack.cmd_param6 << 8 | ack.cmd_param5);
                            G_RAIDO.param3.baudrate = ack.cmd_param7;
                            G_RAIDO.param3.chan_mode = ack.cmd_param8;
                            G_RAIDO.param3.usb_baudrate = ack.cmd_param9;
                            G_RAIDO.param3.module_type = ack.cmd_param10;
                            break;
                        case (byte)RADIO_CMD.GET_PARAM4:
                            G_RAIDO.getParam4 = true;

                            G_RAIDO.param4.mode = ack.cmd_param1;
                            G_RAIDO.param4.air_rate = ack.cmd_param2;
                            G_RAIDO.param4.power = ack.cmd_param3;
                            G_RAIDO.param4.channel = ack.cmd_param4;
                            G_RAIDO.param4.address = (UInt16)(ack.cmd_param6 << 8 | ack.cmd_param5);
                            G_RAIDO.param4.baudrate = ack.cmd_param7;
                            G_RAIDO.param4.chan_mode = ack.cmd_param8;
                            G_RAIDO.param4.usb_baudrate = ack.cmd_param9;
                            G_RAIDO.param4.module_type = ack.cmd_param10;
                            G_RAIDO.param4.slave_number = ack.cmd_param11;
                            G_RAIDO.param4.slave_seq = ack.cmd_param12;
                            break;
                        default:
                            break;
                    }
                    break;
                case (byte)PRODUCT_TYPE.RANGE_SENSOR:
                    switch (ack.cmd)
                    {
                        case (byte)RANGE_SENSOR_CMD.GET_PARAM1:
                            {
                                G_RANGE_SENSOR.getParam1 = true;

                                G_RANGE_SENSOR.param1.protocol = ack.cmd_param1;
                                G_RANGE_SENSOR.param1.baudrate = ack.cmd_param2;
                                G_RANGE_SENSOR.param1.orientation = ack.cmd_param3;
                                G_RANGE_SENSOR.param1.flow_scale = (UInt16)(ack.cmd_param5 << 8 | ack.cmd_param4);
                                G_RANGE_SENSOR.param1.tof_id = ack.cmd_param6;
                                G_RANGE_SENSOR.param1.tof_freq = ack.cmd_param7;
                                G_RANGE_SENSOR.param1.rngfnd_orient = ack.cmd_param8;
                                G_RANGE_SENSOR.param1.interface_type = ack.cmd_param9;
                                G_RANGE_SENSOR.param1.inquire_mode = ack.cmd_param10;
                                G_RANGE_SENSOR.param1.mav_sys_id = ack.cmd_param11;
                                G_RANGE_SENSOR.param1.mav_comp_id = ack.cmd_param12;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
