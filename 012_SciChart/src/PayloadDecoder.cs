/*
 * Reads a small header, XORs a block with a four-byte key, then inflates or copies the rest of the
 * input stream into a new memory stream rewound to its start.
 */
using System.IO;



internal class PayloadDecoder
{
    public static MemoryStream DecodePayload(Stream stream)
    {
        BinaryReader binaryReader = new BinaryReader(stream);

        bool isCompressed = false;
        int length = 0;
        byte[] data = null, key = null;
        MemoryStream returnStream = null;

        // The header is a skipped boolean, a compression flag, then a 16-bit block length of up to
        // 65535.
        binaryReader.ReadBoolean();
        isCompressed = binaryReader.ReadBoolean();
        length = binaryReader.ReadUInt16();

        data = new byte[length];
        binaryReader.Read(data, 0, length);

        key = new byte[4];
        binaryReader.Read(key, 0, 4);

        // Byte i uses key[i % 4], so with length 6 the key indices are 0,1,2,3,0,1.
        for (int i = 0; i < length; i++)
            data[i] ^= key[i % 4];

        new BinaryReader(new MemoryStream(data, false)).ReadString();

        returnStream = new MemoryStream();
        // Reading resumes in the base stream just past the key.
        if (isCompressed == true)
            Inflater.Inflate(binaryReader.BaseStream, returnStream);
        else
            CopyStream(binaryReader.BaseStream, returnStream);
        returnStream.Position = 0;
        return returnStream;
    }


    private static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[4096];
        int bytesRead;

        while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            output.Write(buffer, 0, bytesRead);
    }
}
