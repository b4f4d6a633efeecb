/*
 * Draws a segment with a LineEdgeWalker: on each step it looks up a sample at the traced offset
 * and at every threshold distance on both sides, packs them into Buffer around index 66 and writes
 * the strip to Output. StepForward and StepBackward each advance one tile and return false once
 * RowIndex reaches TileSpan, so callers loop until false.
 */
using System;

internal class NarrowLineTracer : LineTracer
{
    private LineEdgeWalker Walker;

    public NarrowLineTracer(TileRenderer output, Segment segment)
    {
        InitializeWalker(output, segment);
    }

    public void InitializeWalker(TileRenderer output, Segment segment)
    {
        Initialize(output, segment);
        // The last two arguments clear the low 8 bits of the start point, giving the origin of its
        // first tile.
        Walker = new LineEdgeWalker(segment.dxk, segment.dxl, segment.dxm, segment.dxn, segment.dxk & -256, segment.dxl & -256);
        Reader.cqm();
    }

    public bool StepForward()
    {
        int offset = TraceHorizontalRun(ref Walker);
        int start = 66;
        int end = start;
        Buffer[end++] = (byte)Output.LookupSource(offset);
        int step = 1;
        int distance;
        // Right side: distances Thresholds[step] - offset, taken while they stay within
        // ByteLength.
        while ((distance = Thresholds[step] - offset) <= ByteLength)
        {
            Buffer[end++] = (byte)Output.LookupSource(distance);
            step++;
        }

        step = 1;
        // Left side fills downward from start, so Buffer ends up ordered from the far left sample
        // to the far right one.
        while ((distance = Thresholds[step] + offset) <= ByteLength)
        {
            Buffer[--start] = (byte)Output.LookupSource(distance);
            step++;
        }

        // Here step is one more than the number of left samples, so TileY - step + 1 is the row of
        // Buffer[start].
        Output.WriteTileAlt(TileX, TileY - step + 1, end - start, Buffer, start);
        RowIndex++;
        return RowIndex < TileSpan;
    }

    public bool StepBackward()
    {
        int offset = TraceVerticalRunBack(ref Walker);
        int start = 66;
        int end = start;
        Buffer[end++] = (byte)Output.LookupSource(offset);
        int step = 1;
        int distance;
        while ((distance = Thresholds[step] - offset) <= ByteLength)
        {
            Buffer[end++] = (byte)Output.LookupSource(distance);
            step++;
        }

        step = 1;
        while ((distance = Thresholds[step] + offset) <= ByteLength)
        {
            Buffer[--start] = (byte)Output.LookupSource(distance);
            step++;
        }

        // Same placement as StepForward, applied to the column because this direction steps along
        // Y.
        Output.WriteTile(TileX - step + 1, TileY, end - start, Buffer, start);
        RowIndex++;
        return RowIndex < TileSpan;
    }
}
