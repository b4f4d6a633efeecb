/*
 * Walks a segment one tile at a time along its major axis and turns each step into a value for the
 * subclasses that draw it. Initialize builds Reader from the segment's coordinate span and sets
 * the start tile, the tile count, a signed divisor and a sentinel-ended Thresholds table. Each
 * Trace method calls Reader.cqk, recomputes one tile coordinate from Reader.cqr, moves the given
 * walker, sampler or triangle by the change since the previous tile, and returns that object's
 * value divided by LengthDivisor. Subclasses must call Initialize before any Trace method, then
 * read Thresholds, ByteLength and Buffer to build output strips.
 */
using System;

internal abstract class LineTracer
{
    protected Segment Settings;

    protected BitStream Reader;

    protected TileRenderer Output;

    /// <summary>
    /// Signed divisor for every Trace result: it is -dxu when dxs equals (dxt &gt; 0), otherwise
    /// dxu, so dxu = 4, dxs true and dxt = 1 give -4. A zero dxu makes each Trace call throw
    /// DivideByZeroException.
    /// </summary>
    private int LengthDivisor;

    protected int TileX;

    protected int TileY;

    protected int PrevTileX;
    
    protected int PrevTileY;

    protected int TileSpan;

    protected int ByteLength;

    protected int BlockCount;

    protected int RowIndex;

    protected const int BlockLimit = 64;

    /// <summary>
    /// Up to 64 stream values plus one sentinel, hence 65 slots; the scans in subclasses walk this
    /// table upward from index 1 and rely on the sentinel to end.
    /// </summary>
    protected int[] Thresholds = new int[65];

    /// <summary>
    /// Strip staging area reused on every step; subclasses write the center sample at index 66 and
    /// grow outward in both directions.
    /// </summary>
    protected byte[] Buffer = new byte[132];

    protected LineTracer()
    {
    }

    public LineTracer(TileRenderer output, Segment segment)
    {
        Initialize(output, segment);
    }

    public void Initialize(TileRenderer output, Segment segment)
    {
        Settings = segment;
        Reader = new BitStream(segment.dxs ? Geometry.gyf(segment.dxm - segment.dxk) : Geometry.gyf(segment.dxn - segment.dxl), segment.dxs ? Math.Abs(segment.dxn - segment.dxl) : Math.Abs(segment.dxm - segment.dxk) + 1);
        Output = output;
        LengthDivisor = (segment.dxs == (segment.dxt > 0)) ? (-segment.dxu) : segment.dxu;
        // Tile coordinates are the fixed-point coordinates shifted right by 8, which rounds toward
        // negative infinity: dxk = 1000 gives tile 3.
        TileX = (segment.dxk >> 8);
        TileY = (segment.dxl >> 8);
        PrevTileX = TileX;
        PrevTileY = TileY;
        // Number of tiles along the major axis; subclasses stop stepping once RowIndex reaches it.
        TileSpan = (segment.dxs ? Math.Abs((segment.dxn >> 8) - TileY) : Math.Abs((segment.dxm >> 8) - TileX));
        ByteLength = output.GetSourceSize();
        // Addition binds before the shift, so this is ByteLength rounded up to whole 256 blocks:
        // 300 gives 555 >> 8 = 2.
        BlockCount = ByteLength + 255 >> 8;
        RowIndex = 0;
        BitStream stream = new BitStream(0, segment.dxs ? (segment.dxp << 8) : (segment.dxo << 8), segment.dxu);
        int limit = ByteLength + 512;
        int i;
        // Collects successive stream values until one reaches ByteLength + 512 or 64 have been
        // taken.
        for (i = 0; i < BlockLimit; i++)
        {
            Thresholds[i] = stream.cqr();
            if (Thresholds[i] >= limit)
            {
                break;
            }
            stream.cqk();
        }
        // The entry that hit the limit, or slot 64 when none did, becomes the sentinel that ends
        // later scans.
        Thresholds[i++] = 2147418112;
    }

    public int TraceHorizontalRun(ref LineEdgeWalker walker)
    {
        Reader.cqk();
        TileX += Settings.dxt;
        // Evaluated as (dxl + cqr) >> 8, the tile row reached after moving one column.
        TileY = Settings.dxl + Reader.cqr() >> 8;
        if (Settings.dxt > 0)
        {
            // The row change can be zero, positive or negative; the sign of dxt alone picks the
            // seek direction.
            walker.SeekRight(TileY - PrevTileY);
        }
        else
        {
            walker.SeekLeft(TileY - PrevTileY);
        }

        PrevTileY = TileY;
        return walker.GetCurrentValue() / LengthDivisor;
    }

    public int TraceVerticalRun(ref QuadSampler sampler)
    {
        Reader.cqk();
        TileX += Settings.dxt;
        TileY = Settings.dxl + Reader.cqr() >> 8;
        if (Settings.dxt > 0)
        {
            sampler.StepHorizontal(TileY - PrevTileY);
        }
        else
        {
            sampler.StepVertical(TileY - PrevTileY);
        }

        PrevTileY = TileY;
        return sampler.GetSampleAccumulator() / LengthDivisor;
    }

    /// <summary>
    /// TileX moves after the triangle here, but the triangle call never reads TileX, so the result
    /// matches the other forward methods.
    /// </summary>
    public int TraceDiagonalRun(ref GradientTriangle triangle)
    {
        Reader.cqk();
        TileY = Settings.dxl + Reader.cqr() >> 8;
        if (Settings.dxt > 0)
        {
            triangle.ApplyPositiveOffset(TileY - PrevTileY);
        }
        else
        {
            triangle.ApplyNegativeOffset(TileY - PrevTileY);
        }

        PrevTileY = TileY;
        TileX += Settings.dxt;
        return triangle.Length() / LengthDivisor;
    }

    /// <summary>
    /// The back methods swap the axes: TileY steps by dxt and TileX is recomputed from dxk, for
    /// segments where dxs is set.
    /// </summary>
    public int TraceVerticalRunBack(ref LineEdgeWalker walker)
    {
        Reader.cqk();
        TileY += Settings.dxt;
        TileX = Settings.dxk + Reader.cqr() >> 8;
        if (Settings.dxt > 0)
        {
            walker.SeekUp(TileX - PrevTileX);
        }
        else
        {
            walker.SeekDown(TileX - PrevTileX);
        }

        PrevTileX = TileX;
        return walker.GetCurrentValue() / LengthDivisor;
    }

    public int TraceHorizontalRunBack(ref QuadSampler sampler)
    {
        Reader.cqk();
        TileX = Settings.dxk + Reader.cqr() >> 8;
        if (Settings.dxt > 0)
        {
            sampler.StepDiagonal(TileX - PrevTileX);
        }
        else
        {
            sampler.StepAntiDiagonal(TileX - PrevTileX);
        }
        PrevTileX = TileX;

        TileY += Settings.dxt;
        return sampler.GetSampleAccumulator() / LengthDivisor;
    }

    public int TraceDiagonalRunBack(ref GradientTriangle triangle)
    {
        Reader.cqk();
        TileX = Settings.dxk + Reader.cqr() >> 8;
        TileY += Settings.dxt;
        if (Settings.dxt > 0)
        {
            triangle.ApplyRightOffset(TileX - PrevTileX);
        }
        else
        {
            triangle.ApplyLeftOffset(TileX - PrevTileX);
        }

        PrevTileX = TileX;
        return triangle.Length() / LengthDivisor;
    }

    public bool IsSteep()
    {
        return Settings.dxs;
    }

    public int GetByteLength()
    {
        return ByteLength;
    }

    public int GetTileSpan()
    {
        return TileSpan;
    }
}
