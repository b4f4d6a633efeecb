/*
 * SkylinkMsg holds one Skylink packet: a fixed 0xEF header byte, device, system and message IDs, a
 * sequence number, a payload length, a 100-byte payload and a checksum. CheckSum verifies a
 * received packet by recomputing the sum. The static helpers convert marshalable structs to and
 * from raw bytes.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace SkyAssistant.Skylink
{
    public class SkylinkMsg
    {
        public Byte head = 0xEF;  //包头
        public Byte dev_id; //设备ID
        public Byte sys_id; //系统ID
        public Byte msg_id; //信息ID
        public Byte seq; //数据包序号
        public Byte len;//数据长度
        public Byte[] payload = new byte[100];//数据载荷
        public Byte checksum;//校验


        public SkylinkMsg()
        {

        }

        /// <summary>
        /// Adds head, the four ID/seq bytes, len and the first len payload bytes into a byte, so
        /// the sum wraps modulo 256 (0xEF + 0x20 gives 0x0F), then compares it with the stored
        /// checksum. len must not exceed 100, the payload array's size.
        /// </summary>
        public bool CheckSum()
        {
            Byte checksum = 0;

            checksum += head;
            checksum += dev_id;
            checksum += sys_id;
            checksum += msg_id;
            checksum += seq;
            checksum += len;

            for (int i = 0; i < len; i++)
            {
                checksum += payload[i];
            }

            if (checksum == this.checksum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Marshals structObj into a fresh unmanaged buffer, then copies size bytes out. The buffer
        /// is freed in finally even when marshalling throws.
        /// </summary>
        public static byte[] StructToBytes(object structObj, int size)
        {
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// 物体与数据流的转换函数 
        /// </summary>
        /// <param name="bytes">结构体转换为的byte序列</param>
        /// <param name="type">转换的变量名</param>
        public static object BytesToStruct(byte[] bytes, Type type)
        {
            // bytes must hold at least Marshal.SizeOf(type) bytes for the copy into the buffer to
            // succeed.
            int size = Marshal.SizeOf(type);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, 0, buffer, size);
                return Marshal.PtrToStructure(buffer, type);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

        }
    }
}
