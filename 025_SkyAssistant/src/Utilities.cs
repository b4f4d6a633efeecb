/*
 * Converts bytes to display text and converts send-box text between two forms. BytesToText shows a
 * received buffer either as characters in the given Encoding or as one space-terminated token per
 * byte in hex, decimal, octal or binary. ToSpecifiedText switches text between characters and
 * space-separated hex. Neither static method keeps any state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SkyAssistant
{
    public static class Utilities
    {
        public static string BytesToText(List<byte> bytesBuffer, ReceiveMode mode, Encoding encoding)
        {
            var text = new StringBuilder();
            // Character mode decodes the whole buffer in one call and returns, so multi-byte
            // characters are not split across bytes; the StringBuilder serves only the per-byte
            // modes.
            if (mode == ReceiveMode.Character) return encoding.GetString(bytesBuffer.ToArray());
            foreach (var b in bytesBuffer)
            {
                switch (mode)
                {
                    case ReceiveMode.Hex:
                        // X2 always gives two uppercase digits, e.g. 10 becomes "0A". Every token,
                        // the last one included, is followed by a space.
                        var hex = b.ToString("X2");
                        if (hex.Length < 2) text.Append("0");
                        text.Append(hex).Append(" ");
                        break;
                    case ReceiveMode.Decimal:
                        text.Append(((int)b).ToString()).Append(" ");
                        break;
                    case ReceiveMode.Octal:
                        // Octal is not padded, e.g. 8 gives "10". Binary is padded to eight
                        // digits, e.g. 5 gives "00000101".
                        text.Append(System.Convert.ToString(b, 8)).Append(" ");
                        break;
                    case ReceiveMode.Binary:
                        var bin = System.Convert.ToString(b, 2);
                        if (bin.Length < 8) text.Append('0', 8 - bin.Length);
                        text.Append(bin).Append(" ");
                        break;
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Character mode reads space-separated hex tokens and decodes them; Convert.ToByte throws
        /// on a token that is not hex or exceeds FF, which SetSendMode catches. Hex mode encodes the
        /// text as unpadded uppercase digits, e.g. 0x0A as "A".
        /// </summary>
        public static string ToSpecifiedText(string text, SendMode mode, Encoding encoding)
        {
            var sendText = "";
            switch (mode)
            {
                case SendMode.Character:
                    text = text.Trim();
                    var list = new List<byte>();
                    // Splitting only on spaces, with empty entries removed, lets runs of spaces
                    // through, e.g. "41  42" under ASCII or UTF-8 yields "AB".
                    foreach (var s in text.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
                    {
                        list.Add(System.Convert.ToByte(s, 16));
                    }
                    sendText = encoding.GetString(list.ToArray());
                    break;
                case SendMode.Hex:
                    var bytes = encoding.GetBytes(text.ToCharArray());
                    foreach (var b in bytes)
                    {
                        // For example, "AB" builds "41 42 ", and the Trim on return drops the
                        // final space. A mode without a case here returns an empty string.
                        sendText += System.Convert.ToString(b, 16).ToUpper() + " ";
                    }
                    break;
            }
            return sendText.Trim();
        }
    }
}
