/// <summary>
/// Builds a byte lookup buffer made of a flat section, a fading ramp and a floor,
/// mirrored around the middle of the buffer.
/// </summary>
internal class PaletteGenerator
{
    private const int ColorBits = 8;
    private const int ColorLevels = 256;
    private const int ColorMax = 255;

    private const int AlphaBits = 8;
    private const int AlphaLevels = 256;
    private const int AlphaMax = 255;

    private int offset;
    private double spread;
    private double increment;

    private ResizableArray<byte> buffer = new ResizableArray<byte>();
    private byte[] palette = new byte[256];

    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteGenerator"/> class with a linear palette.
    /// </summary>
    public PaletteGenerator()
    {
        this.offset = 0;
        this.spread = 1.0;
        this.increment = 1.0;
        for (int i = 0; i < 256; i++)
        {
            this.palette[i] = (byte)i;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteGenerator"/> class.
    /// </summary>
    /// <param name="position">Start of the range.</param>
    /// <param name="curve">Curve used to fill the palette.</param>
    public PaletteGenerator(double position, Snapshot curve)
    {
        this.offset = 0;
        this.spread = 1.0;
        this.increment = 1.0;
        this.FillPalette(curve);
        this.AdvanceRange(position);
    }

    /// <summary>
    /// Sets the spread.
    /// </summary>
    /// <param name="value">The spread.</param>
    public void SetSpread(double value)
    {
        this.spread = value;
    }

    /// <summary>
    /// Sets the increment.
    /// </summary>
    /// <param name="value">The increment.</param>
    public void SetIncrement(double value)
    {
        this.increment = value;
    }

    /// <summary>
    /// Fills the palette from the specified curve.
    /// </summary>
    /// <param name="curve">The curve.</param>
    public void FillPalette(Snapshot curve)
    {
        for (int i = 0; i < 256; i++)
        {
            this.palette[i] = (byte)ArrayOps.RoundToUInt(curve.GetGamma(i / 255.0) * 255.0);
        }
    }

    /// <summary>
    /// Moves the range to the specified position and rebuilds the buffer.
    /// </summary>
    /// <param name="position">The position.</param>
    public void AdvanceRange(double position)
    {
        // A negative position is treated as zero.
        if (position < 0.0)
        {
            position = 0.0;
        }

        // Below the increment the position is doubled, and otherwise the increment is added,
        // before the result is halved and the increment is subtracted. With an increment of 1, a
        // position of 3 gives a start of 1.
        if (position < this.increment)
        {
            position += position;
        }
        else
        {
            position += this.increment;
        }

        position *= 0.5;
        position -= this.increment;

        double length = this.increment;
        // A negative start shortens the ramp by that amount and clamps the start to zero.
        if (position < 0.0)
        {
            length += position;
            position = 0.0;
        }

        this.BuildRamp(position, length);
    }

    /// <summary>
    /// Gets the buffer length.
    /// </summary>
    /// <returns>The buffer length.</returns>
    public int ByteCount()
    {
        return this.buffer.GetCapacity();
    }

    /// <summary>
    /// Gets the buffer offset.
    /// </summary>
    /// <returns>The buffer offset.</returns>
    public int Offset()
    {
        return this.offset;
    }

    /// <summary>
    /// Gets the spread.
    /// </summary>
    /// <returns>The spread.</returns>
    public double Spread()
    {
        return this.spread;
    }

    /// <summary>
    /// Gets the increment.
    /// </summary>
    /// <returns>The increment.</returns>
    public double Increment()
    {
        return this.increment;
    }

    /// <summary>
    /// Gets the element at the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns>index value</returns>
    public byte ByteAt(int index)
    {
        // Index 0 maps to the centre of the mirrored buffer, so the valid indices run from -512
        // upward.
        return this.buffer.Items[index + 512];
    }

    /// <summary>
    /// The offset is the buffer length in 1/256 units, so a length of 0.5 gives an offset of 128
    /// and a required capacity of 1664 bytes.
    /// </summary>
    private byte[] ReserveBuffer(double length)
    {
        this.offset = ArrayOps.RoundToUInt(length * 256.0);
        // 1536 leaves 512 bytes either side of the centre at index 512, plus a further 512-byte
        // floor past the ramp.
        int required = this.offset + 1536;
        // The capacity only ever grows, so later calls with a shorter length reuse the larger
        // buffer.
        if (required > this.buffer.GetCapacity())
        {
            this.buffer.SetCapacity(required);
        }

        return this.buffer.Items;
    }

    private void BuildRamp(double start, double length)
    {
        double level = 1.0;
        // A zero start or length is raised to one 1/256 step so each section keeps at least one
        // entry.
        if (start == 0.0)
        {
            start = 0.00390625;
        }

        if (length == 0.0)
        {
            length = 0.00390625;
        }

        double total = start + length;
        // When start plus length falls short of the spread, both are stretched to fill it and the
        // level drops by the same ratio. For example, a total of 0.5 with a spread of 1.0 doubles
        // both and halves the level.
        if (total < this.spread)
        {
            double scale = total / this.spread;
            level *= scale;
            start /= scale;
            length /= scale;
        }

        byte[] bytes = this.ReserveBuffer(start + length);

        int startCount = (int)(start * 256.0);
        int rampCount = (int)(length * 256.0);
        int middle = 512;
        int position = middle + startCount;
        byte value = this.palette[(int)(level * 255.0)];

        int index = middle;
        for (int i = 0; i < startCount; i++)
        {
            bytes[index++] = value;
        }

        for (int i = 0; i < rampCount; i++)
        {
            // The ramp fades from the level toward zero but stops one step short of it, since i
            // never reaches rampCount.
            bytes[position++] = this.palette[(int)((level - level * ((double)i / rampCount)) * 255.0)];
        }

        // The tail fills the remainder of the buffer after the flat section and the ramp with the
        // palette's zero entry.
        int tailCount = bytes.Length - rampCount - startCount - 512;
        value = this.palette[0];
        for (int i = 0; i < tailCount; i++)
        {
            bytes[position++] = value;
        }

        index = middle;
        // This copies the first 512 bytes at and after the centre into the 512 bytes before it, in
        // reverse order, so index 511 equals 512, 510 equals 513, and so on.
        for (int i = 0; i < 512; i++)
        {
            bytes[--index] = bytes[middle++];
        }

        for (int i = 0; i < bytes.Length; i++)
        {
            this.buffer.Items[i] = bytes[i];
        }
    }
}
