/*
 * Reads a framed stream whose masked header carries the AES IV and key, then copies the rest of
 * the stream into a new MemoryStream rewound to zero. Two leading flags decide whether the payload
 * passes through an AES decryptor, and whether StreamUtilities.att or CopyStream does the copy.
 */
using System.IO;
using System.Security.Cryptography;

internal class AesStreamDecryptor
{
    internal static MemoryStream Decrypt(Stream input)
    {
        MemoryStream result = default!;
        int i;
        BinaryReader read = new BinaryReader(input);
        Aes aes = Aes.Create();
        // The prefix is laid out as an encrypted flag, a compressed flag, a UInt16 header length,
        // the header bytes, and then four mask bytes.
        bool encrypted = read.ReadBoolean();
        bool compressed = read.ReadBoolean();
        int headerLength = read.ReadUInt16();
        var header = new byte[headerLength];
        read.Read(header, 0, headerLength);
        var reverseKey = new byte[4];
        read.Read(reverseKey, 0, 4);
        // Unmasks the header by XOR with the four mask bytes in turn; for example, header byte 5
        // is XORed with reverseKey[1].
        for (i = 0; i < headerLength; i++)
        {
            header[i] ^= reverseKey[i % 4];
        }

        var headerRead = new BinaryReader(new MemoryStream(header, false));
        // The unmasked header holds a length-prefixed string and a bool, then the IV and the key,
        // each preceded by a one-byte length.
        string headerTag = headerRead.ReadString();
        bool reset = headerRead.ReadBoolean();
        int ivLength = headerRead.ReadByte();
        byte[] iv = new byte[ivLength];
        headerRead.Read(iv, 0, ivLength);
        aes.IV = iv;
        int keyLength = headerRead.ReadByte();
        var key = new byte[keyLength];
        headerRead.Read(key, 0, keyLength);
        aes.Key = key;
        result = new MemoryStream();
        if (encrypted)
        {
            using (CryptoStream decrypt = new CryptoStream(input, aes.CreateDecryptor(),
                CryptoStreamMode.Read))
            {
                if (compressed)
                {
                    StreamUtilities.att(decrypt, result);
                }
                else
                {
                    CopyStream(decrypt, result);
                }
            }
        }
        else if (compressed)
        {
            StreamUtilities.att(input, result);
        }
        else
        {
            CopyStream(input, result);
        }

        // Rewinds the stream so callers read the output from the start.
        result.Position = 0;
        return result;
    }

    static void CopyStream(Stream source, Stream destination)
    {
        var buffer = new byte[4096];
        int bytesRead;
        while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
        {
            destination.Write(buffer, 0, bytesRead);
        }
    }
}
