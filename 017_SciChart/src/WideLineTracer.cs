/*
 * Draws a segment with a QuadSampler, building strips like the narrow tracer but keeping only
 * samples whose gradient accumulator is at or below zero and writing 0 for the rest.
 * InitializeSpan first steps backward with Reader.cql, moving the sampler the opposite way, and
 * for each extra row counts negative accumulators across the threshold range. It stops at the
 * first later row with none, or once RowIndex drops below -BlockCount, leaving RowIndex negative
 * so EmitRunForward and EmitRunBackward also cover those extra rows before reaching TileSpan.
 * Reader.cqm runs after that walk.
 */
using System;

internal class WideLineTracer : LineTracer
{
    private QuadSampler Sampler;

    public WideLineTracer(TileRenderer output, Segment segment, int startX, int startY)
    {
        InitializeSpan(output, segment, startX, startY);
    }

    public void InitializeSpan(TileRenderer output, Segment segment, int startX, int startY)
    {
        Initialize(output, segment);
        Sampler = new QuadSampler(segment.dxk, segment.dxl, segment.dxm, segment.dxn, startX, startY, segment.dxk & -256, segment.dxl & -256);
        // Starting at 1 means the first backward row can never end the walk; later rows start from
        // 0.
        int count = 1;
        int first;
        int second;
        if (segment.dxs)
        {
            do
            {
                Reader.cql();
                TileY -= segment.dxt;
                TileX = Settings.dxk + Reader.cqr() >> 8;
                if (segment.dxt > 0)
                {
                    Sampler.StepAntiDiagonal(TileX - PrevTileX);
                }
                else
                {
                    Sampler.StepDiagonal(TileX - PrevTileX);
                }

                PrevTileX = TileX;
                first = second = Sampler.GetGradientAccumulator();
                // first and second step outward from the center with opposite signs, one for each
                // side of the strip.
                int step = 0;
                if (first < 0)
                {
                    count++;
                }

                // The body runs at least once, checking the pair one step out before Thresholds[1]
                // is tested against ByteLength.
                do
                {
                    first += Sampler.GetEdgeStepD();
                    second -= Sampler.GetEdgeStepD();
                    if (first < 0)
                    {
                        count++;
                    }

                    if (second < 0)
                    {
                        count++;
                    }

                    step++;
                }
                while (Thresholds[step] <= ByteLength);

                // Each pass lowers RowIndex by one; with BlockCount 2 at most three passes run,
                // ending at RowIndex -3.
                RowIndex--;
                if (count == 0)
                {
                    break;
                }

                count = 0;
            }
            while (RowIndex >= -BlockCount);
        }
        else
        {
            do
            {
                Reader.cql();
                TileX -= segment.dxt;
                TileY = Settings.dxl + Reader.cqr() >> 8;
                if (segment.dxt > 0)
                {
                    Sampler.StepVertical(TileY - PrevTileY);
                }
                else
                {
                    Sampler.StepHorizontal(TileY - PrevTileY);
                }

                PrevTileY = TileY;
                first = second = Sampler.GetGradientAccumulator();
                int step = 0;
                if (first < 0)
                {
                    count++;
                }

                do
                {
                    // Signs are reversed from the steep branch because this branch steps along X
                    // and uses edge step C.
                    first -= Sampler.GetEdgeStepC();
                    second += Sampler.GetEdgeStepC();
                    if (first < 0)
                    {
                        count++;
                    }

                    if (second < 0)
                    {
                        count++;
                    }

                    step++;
                }
                while (Thresholds[step] <= ByteLength);

                RowIndex--;
                if (count == 0)
                {
                    break;
                }

                count = 0;
            }
            while (RowIndex >= -BlockCount);
        }

        Reader.cqm();
    }

    public bool EmitRunForward()
    {
        int offset = TraceVerticalRun(ref Sampler);
        int accumulator = Sampler.GetGradientAccumulator();
        int start = 66;
        int end = start;
        // Cleared first because Buffer is reused, so a rejected sample gives 0 instead of a byte
        // left from an earlier strip.
        Buffer[end] = 0;
        if (accumulator <= 0)
        {
            Buffer[end] = (byte)Output.LookupSource(offset);
        }

        end++;
        int step = 1;
        int distance;
        while ((distance = Thresholds[step] - offset) <= ByteLength)
        {
            // Each step right subtracts edge step C; the left side below adds it, mirroring the
            // gradient about the center.
            accumulator -= Sampler.GetEdgeStepC();
            Buffer[end] = 0;
            if (accumulator <= 0)
            {
                Buffer[end] = (byte)Output.LookupSource(distance);
            }

            end++;
            step++;
        }

        step = 1;
        // Reset to the center value so the left side steps from the center, not from where the
        // right side ended.
        accumulator = Sampler.GetGradientAccumulator();
        while ((distance = Thresholds[step] + offset) <= ByteLength)
        {
            accumulator += Sampler.GetEdgeStepC();
            Buffer[--start] = 0;
            if (accumulator <= 0)
            {
                Buffer[start] = (byte)Output.LookupSource(distance);
            }

            step++;
        }

        int length = end - start;
        // step is one more than the number of left samples, so the strip's first byte lands step -
        // 1 rows above TileY.
        Output.WriteTileAlt(TileX, TileY - step + 1, length, Buffer, start);
        RowIndex++;
        return RowIndex < TileSpan;
    }

    public bool EmitRunBackward()
    {
        int offset = TraceHorizontalRunBack(ref Sampler);
        int start = 66;
        int end = start;
        int accumulator = Sampler.GetGradientAccumulator();
        Buffer[end] = 0;
        if (accumulator <= 0)
        {
            Buffer[end] = (byte)Output.LookupSource(offset);
        }

        end++;
        int step = 1;
        int distance;
        while ((distance = Thresholds[step] - offset) <= ByteLength)
        {
            // The backward direction uses edge step D with the opposite signs: added going right,
            // subtracted going left.
            accumulator += Sampler.GetEdgeStepD();
            Buffer[end] = 0;
            if (accumulator <= 0)
            {
                Buffer[end] = (byte)Output.LookupSource(distance);
            }

            end++;
            step++;
        }

        step = 1;
        accumulator = Sampler.GetGradientAccumulator();
        while ((distance = Thresholds[step] + offset) <= ByteLength)
        {
            accumulator -= Sampler.GetEdgeStepD();
            Buffer[--start] = 0;
            if (accumulator <= 0)
            {
                Buffer[start] = (byte)Output.LookupSource(distance);
            }

            step++;
        }

        // Placement mirrors EmitRunForward on the column, since this direction steps along Y.
        Output.WriteTile(TileX - step + 1, TileY, end - start, Buffer, start);
        RowIndex++;
        return RowIndex < TileSpan;
    }
}
