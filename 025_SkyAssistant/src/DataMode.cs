/*
 * Two enums: how received bytes are displayed and how outgoing data is encoded.
 */
using System;

namespace SkyAssistant
{
    /*接收数据的显示方式*/
    public enum ReceiveMode
    {
        Character = 0,
        Hex,
        Decimal,
        Octal,
        Binary,
    }

    /*发送数据的格式*/
    public enum SendMode
    {
        Character = 0,
        Hex,
    }
}
