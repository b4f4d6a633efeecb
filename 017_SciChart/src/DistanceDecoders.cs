/*
 * Two row decoders built on LineTracer each fill a byte strip around a traced run and pass it to
 * Output. Each TryDecode call gets a run width from the tracer and writes a center entry at
 * Buffer[66]. It then walks outward, stepping a signed accumulator and storing Output.LookupSource
 * only where the accumulator test passes. ShortDistanceDecoder tests one accumulator from a
 * QuadSampler, while LongDistanceDecoder tests two from a GradientTriangle. Initialize must run
 * before any TryDecode call, because it builds the sampler or triangle and sets RowIndex.
 */
using System;

class ShortDistanceDecoder : LineTracer
{
    /// <summary>
    /// Passed by ref to the run tracers, so a trace may update it in place before its accumulator
    /// and edge step are read.
    /// </summary>
    private QuadSampler sampler;
    public ShortDistanceDecoder(TileRenderer renderer, Segment segment, int originX, int originY)
    {
        Initialize(renderer, segment, originX, originY);
    }

    public void Initialize(TileRenderer renderer, Segment segment, int originX, int originY)
    {
        Initialize(renderer, segment);

        // The last coordinate pair is dxk and dxl with the low eight bits cleared, so 0x1234
        // becomes 0x1200.
        sampler = new QuadSampler(segment.dxk, segment.dxl, segment.dxm, segment.dxn, originX, originY, segment.dxk & ~0xFF, segment.dxl & ~0xFF, 0);
        Reader.cqm();
        // RowIndex starts BlockCount below its current value, and each successful TryDecode call
        // counts it up toward TileSpan.
        RowIndex -= BlockCount;
    }

    public bool TryDecodeForward()
    {
        var width = TraceVerticalRun(ref sampler);

        var yValue = default(int);
        // Slot 66 is the center: later entries grow end upward and earlier ones move index
        // downward, so Buffer[index..end) stays one contiguous strip.
        var index = 66;
        var end = index;
        var accumulator = sampler.GetGradientAccumulatorCopy();
        var hits = 0;

        // Each slot is cleared before its test, so a failed test leaves 0 rather than data from an
        // earlier row.
        Buffer[end] = 0;
        if (accumulator > 0)
        {
            Buffer[end] = (byte)Output.LookupSource(width);
            hits++;
        }
        end++;

        var i = 1;
        // Stops at the first threshold whose distance past the width exceeds ByteLength; the
        // accumulator drops by one edge step per slot.
        while ((yValue = Thresholds[i] - width) <= ByteLength)
        {
            accumulator -= sampler.GetEdgeStepCAlias();
            Buffer[end] = 0;
            if (accumulator > 0)
            {
                Buffer[end] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            end++;
            i++;
        }

        i = 1;
        // The first loop changed the accumulator, so it is reloaded from the center value before
        // stepping the other way.
        accumulator = sampler.GetGradientAccumulatorCopy();
        while ((yValue = Thresholds[i] + width) <= ByteLength)
        {
            accumulator += sampler.GetEdgeStepCAlias();
            Buffer[--index] = 0;
            if (accumulator > 0)
            {
                Buffer[index] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            i++;
        }

        // The second loop ran i - 1 times, so the strip starts i - 1 rows before TileY and
        // Buffer[66] lands on TileY. For example, two slots after the center and three before give
        // end 69, index 63, i 4, a length of 6 and a start of TileY - 3.
        Output.WriteTileAlt(TileX, TileY - i + 1, end - index, Buffer, index);

        // The strip is written even with no hit, but false is then returned with RowIndex
        // unchanged.
        if (hits == 0)
        {
            return false;
        }

        // Returns true only while the advanced RowIndex is still below TileSpan.
        RowIndex++;
        return RowIndex < TileSpan;
    }

    public bool TryDecodeBackward()
    {
        // Mirrors TryDecodeForward using edge step D with the opposite signs, and lays the strip
        // along X instead of Y.
        var width = TraceHorizontalRunBack(ref sampler);

        var yValue = default(int);
        var index = 66;
        var end = index;
        var accumulator = sampler.GetGradientAccumulatorCopy();
        var hits = 0;

        Buffer[end] = 0;
        if (accumulator > 0)
        {
            Buffer[end] = (byte)Output.LookupSource(width);
            hits++;
        }
        end++;

        var i = 1;
        while ((yValue = Thresholds[i] - width) <= ByteLength)
        {
            accumulator += sampler.GetEdgeStepDAlias();
            Buffer[end] = 0;
            if (accumulator > 0)
            {
                Buffer[end] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            end++;
            i++;
        }

        i = 1;
        accumulator = sampler.GetGradientAccumulatorCopy();
        while ((yValue = Thresholds[i] + width) <= ByteLength)
        {
            accumulator -= sampler.GetEdgeStepDAlias();
            Buffer[--index] = 0;
            if (accumulator > 0)
            {
                Buffer[index] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            i++;
        }

        // The start column is moved back by the i - 1 slots placed before the center.
        Output.WriteTile(TileX - i + 1, TileY, end - index, Buffer, index);

        if (hits == 0)
        {
            return false;
        }

        RowIndex++;
        return RowIndex < TileSpan;
    }
}

class LongDistanceDecoder : LineTracer
{
    /// <summary>
    /// Passed by ref to the diagonal tracers and read for two accumulators and their per-slot
    /// steps.
    /// </summary>
    private GradientTriangle triangle;
    public LongDistanceDecoder(TileRenderer renderer, Segment segment, int firstX, int firstY, int secondX, int secondY)
    {
        Initialize(renderer, segment, firstX, firstY, secondX, secondY);
    }

    public void Initialize(TileRenderer renderer, Segment segment, int firstX, int firstY, int secondX, int secondY)
    {
        Initialize(renderer, segment);

        // Built from two points, with the same low-byte-cleared dxk and dxl pair as the short
        // decoder.
        triangle = new GradientTriangle(segment.dxk, segment.dxl, segment.dxm, segment.dxn, firstX, firstY, secondX, secondY, segment.dxk & ~0xFF, segment.dxl & ~0xFF);

        // Starting at 1 keeps the first row from triggering the break below, even if it has no
        // negative value.
        int passedTop = 1;
        int val1;
        int val2;
        int count;

        if (segment.dxs)
        {
            do
            {
                Reader.cql();

                TileY -= segment.dxt;
                // The sum is shifted, not cqr alone, since + binds tighter than >>; for example,
                // 0x300 + 0x80 gives 0x380, then 3.
                TileX = Settings.dxk + Reader.cqr() >> 8;

                if (segment.dxt > 0)
                {
                    // The triangle is shifted by the column change since the previous row, to the
                    // left when dxt is positive and to the right otherwise.
                    triangle.ApplyLeftOffset(TileX - PrevTileX);
                }
                else
                {
                    triangle.ApplyRightOffset(TileX - PrevTileX);
                }

                PrevTileX = TileX;

                val1 = val2 = triangle.AccumulatorX();
                count = 0;

                // passedTop counts negative accumulator values seen in this row.
                if (val1 < 0)
                {
                    passedTop++;
                }

                // Runs at least once and moves two copies of the accumulator in opposite
                // directions. It continues while Thresholds[count] stays within ByteLength, with
                // no width term here.
                do
                {
                    val1 += triangle.ReadShiftY();
                    val2 -= triangle.ReadShiftY();

                    if (val1 < 0)
                    {
                        passedTop++;
                    }

                    if (val2 < 0)
                    {
                        passedTop++;
                    }

                    count++;
                } while (Thresholds[count] <= ByteLength);

                // Stops stepping at the first row after the first with no negative value;
                // otherwise stepping ends once RowIndex falls below -BlockCount.
                if (passedTop == 0)
                {
                    break;
                }

                passedTop = 0;
            } while (--RowIndex >= -BlockCount);
        }
        else
        {
            // Same stepping with the axes swapped: TileX moves by dxt and TileY is recomputed from
            // Settings.dxl.
            do
            {
                Reader.cql();

                TileX -= segment.dxt;
                TileY = Settings.dxl + Reader.cqr() >> 8;

                if (segment.dxt > 0)
                {
                    triangle.ApplyNegativeOffset(TileY - PrevTileY);
                }
                else
                {
                    triangle.ApplyPositiveOffset(TileY - PrevTileY);
                }

                PrevTileY = TileY;

                val1 = val2 = triangle.AccumulatorX();
                count = 0;

                if (val1 < 0)
                {
                    passedTop++;
                }

                do
                {
                    val1 -= triangle.ReadShiftX();
                    val2 += triangle.ReadShiftX();

                    if (val1 < 0)
                    {
                        passedTop++;
                    }

                    if (val2 < 0)
                    {
                        passedTop++;
                    }

                    count++;
                } while (Thresholds[count] <= ByteLength);

                if (passedTop == 0)
                {
                    break;
                }

                passedTop = 0;
            } while (--RowIndex >= -BlockCount);
        }

        // Whether the loop broke early or ran out, RowIndex is moved a further BlockCount back.
        Reader.cqm();
        RowIndex -= BlockCount;
    }

    public bool TryDecodeForward()
    {
        var width = TraceDiagonalRun(ref triangle);

        var yValue = default(int);
        var index = 66;
        var end = index;
        // val1 and val2 are separate bounds, and a slot is filled only when val2 > 0 and val1 <=
        // 0.
        var val1 = triangle.AccumulatorX();
        var val2 = triangle.AccumulatorY();
        var hits = 0;

        Buffer[end] = 0;
        // Here a hit is counted whenever val2 > 0, even when val1 > 0 leaves the slot at 0. In the
        // loops a hit needs both tests to pass.
        if (val2 > 0)
        {
            if (val1 <= 0)
            {
                Buffer[end] = (byte)Output.LookupSource(width);
            }
            hits++;
        }
        end++;

        var count = 1;
        while ((yValue = Thresholds[count] - width) <= ByteLength)
        {
            val1 -= triangle.ReadShiftX();
            val2 -= triangle.ReadSlopeA();
            Buffer[end] = 0;
            if (val2 > 0 && val1 <= 0)
            {
                Buffer[end] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            end++;
            count++;
        }

        count = 1;
        // Both accumulators are reloaded, because the first loop stepped them away from the center
        // values.
        val1 = triangle.AccumulatorX();
        val2 = triangle.AccumulatorY();
        while ((yValue = Thresholds[count] + width) <= ByteLength)
        {
            val1 += triangle.ReadShiftX();
            val2 += triangle.ReadSlopeA();
            Buffer[--index] = 0;
            if (val2 > 0 && val1 <= 0)
            {
                Buffer[index] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            count++;
        }

        // As in the short decoder, count - 1 slots precede the center, so the strip starts count -
        // 1 rows before TileY.
        Output.WriteTileAlt(TileX, TileY - count + 1, end - index, Buffer, index);

        if (hits == 0)
        {
            return false;
        }

        RowIndex++;
        return RowIndex < TileSpan;
    }

    public bool TryDecodeBackward()
    {
        // Mirrors TryDecodeForward with ShiftY and SlopeB, adding them after the center and
        // subtracting them before it.
        var width = TraceDiagonalRunBack(ref triangle);

        var yValue = default(int);
        var index = 66;
        var end = index;
        var val1 = triangle.AccumulatorX();
        var val2 = triangle.AccumulatorY();
        var hits = 0;

        Buffer[end] = 0;
        if (val2 > 0)
        {
            if (val1 <= 0)
            {
                Buffer[end] = (byte)Output.LookupSource(width);
            }
            hits++;
        }
        end++;

        var count = 1;
        while ((yValue = Thresholds[count] - width) <= ByteLength)
        {
            val1 += triangle.ReadShiftY();
            val2 += triangle.ReadSlopeB();
            Buffer[end] = 0;
            if (val2 > 0 && val1 <= 0)
            {
                Buffer[end] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            end++;
            count++;
        }

        count = 1;
        val1 = triangle.AccumulatorX();
        val2 = triangle.AccumulatorY();
        while ((yValue = Thresholds[count] + width) <= ByteLength)
        {
            val1 -= triangle.ReadShiftY();
            val2 -= triangle.ReadSlopeB();
            Buffer[--index] = 0;
            if (val2 > 0 && val1 <= 0)
            {
                Buffer[index] = (byte)Output.LookupSource(yValue);
                hits++;
            }
            count++;
        }

        // The strip is laid along X, starting count - 1 columns before TileX.
        Output.WriteTile(TileX - count + 1, TileY, end - index, Buffer, index);

        if (hits == 0)
        {
            return false;
        }

        RowIndex++;
        return RowIndex < TileSpan;
    }
}
