/*
 * Turns a framed input into a readable MemoryStream: two flags, a length-prefixed header masked by
 * a four-byte XOR key, then the body. The unmasked header yields the AES IV and key. The body is
 * decrypted when the first flag is set and passed through StreamUtility.lfp when the second is, or
 * else copied. The result is rewound to position 0.
 */
using System;
using System.IO;
using System.Security.Cryptography;

internal class StreamDecryptor
{
    public static MemoryStream DecryptStream(Stream input)
    {
        BinaryReader br = new BinaryReader(input);
        Aes aes = Aes.Create();
        Boolean isEncrypted = br.ReadBoolean();
        Boolean isCompressed = br.ReadBoolean();
        Int32 headerLength = br.ReadUInt16();
        Byte[] header = new Byte[headerLength];
        br.Read(header, 0, headerLength);
        Byte[] mask = new Byte[4];
        br.Read(mask, 0, 4);
        // Byte i of the header is XORed with mask[i % 4]; for example, byte 5 uses mask[1].
        for (Int32 index = 0; index < headerLength; ++index)
            header[index] ^= mask[index % 4];
        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
        // A string and a boolean lead the header and are read only to skip past them.
        headerReader.ReadString();
        headerReader.ReadBoolean();
        Int32 ivLength = headerReader.ReadByte();
        Byte[] iv = new Byte[ivLength];
        headerReader.Read(iv, 0, ivLength);
        aes.IV = iv;
        Int32 keyLength = headerReader.ReadByte();
        Byte[] key = new Byte[keyLength];
        headerReader.Read(key, 0, keyLength);
        aes.Key = key;
        MemoryStream ms = new MemoryStream();
        if (isEncrypted)
        {
            using (CryptoStream cs = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                if (isCompressed)
                    StreamUtility.lfp(cs, ms);
                else
                    CopyStream(cs, ms);
        }
        else
        {
            if (isCompressed)
                StreamUtility.lfp(input, ms);
            else
                CopyStream(input, ms);
        }
        ms.Position = 0;
        return ms;
    }

    private static void CopyStream(Stream source, Stream destination)
    {
        Int32 bytesRead;
        Byte[] buffer = new Byte[4096];

        while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
            destination.Write(buffer, 0, bytesRead);
    }
}
