/*
 * Traces iso-lines of a rectangular grid of values at a chosen level by marching squares and turns
 * them into screen polylines. ExtractContours first has BuildSegments classify each grid cell by
 * which of its four corners lie above the level and emit one short segment (two for a saddle)
 * between interpolated edge crossings. JoinSegments then links those segments into chains, either
 * greedily by chain ends or by sorting all endpoints, and ProjectToScreen scales, flips and
 * offsets every point of that result into a bounds rectangle. The cell case table and the last
 * level persist between calls and decide which cells a later call revisits. An endpoint already
 * given by the neighbouring segment is replaced by the (-1,-1) sentinel so that projection emits
 * each shared vertex once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

internal class ContourTracer
{
    /// <summary>
    /// Sentinel written over a segment endpoint that the neighbouring segment in its chain already
    /// supplies; projection and IsConnected skip it. Every computed edge point lies between 0.5 and
    /// the row or column count minus 0.5, so no real point can equal it.
    /// </summary>
    private readonly Point _usedPoint = new Point(-1d, -1d);
    private readonly double[,] _data;
    private readonly int _columnCount;
    private readonly int _rowCount;
    /// <summary>
    /// Holds the marching-squares case of each cell: one entry per cell, so one fewer row and
    /// column than _data. It is created on the first call and kept, so later calls see the cases
    /// from the previous level, which _lastLevel holds.
    /// </summary>
    private int[,] _cellCases;
    private double _lastLevel;
    private bool _useParallel;

    public ContourTracer(double[,] data)
    {
        // The array is kept by reference; cells skipped on a later call are judged by cases stored
        // from the values seen at the earlier call.
        _data = data;
        // Dimension 0 is taken as rows and dimension 1 as columns; each cell is a 2x2 block of
        // neighbouring values, so a segment needs at least two of each.
        _rowCount = data.GetLength(0);
        _columnCount = data.GetLength(1);
    }

    /// <summary>
    /// Data column c maps to x = c + 0.5 and data row r to y = rowCount - r - 0.5, so with 4 rows
    /// data row 0 lands at y = 3.5 and row 3 at y = 0.5.
    /// </summary>
    private static readonly double LowerOffset = 0.5;
    private static readonly double UpperOffset = 1.5;
    /// <summary>
    /// When true, BuildSegments hands cell rows to Parallel.For instead of running them in order.
    /// </summary>
    public bool UseParallel { get { return _useParallel; } set { _useParallel = value; } }

    /// <summary>
    /// Traces every contour at one level. At a level not below the previous call's, the case
    /// table from that call decides which cells this call evaluates.
    /// </summary>
    public IEnumerable<IEnumerable<ContourSegment>> ExtractContours(double level, bool joinSorted)
    {
        var overIsoMap = BuildSegments(level);

        return JoinSegments(overIsoMap, joinSorted);
    }

    private ThreadSafeSegmentList BuildSegments(double level)
    {
        // On later calls at a level not below the last, a cell is evaluated again only if its
        // stored case was nonzero; a lower level evaluates every cell again.
        var isFirstPass = _cellCases == null || level < _lastLevel;
        if (_cellCases == null)
            _cellCases = new int[_rowCount - 1, _columnCount - 1];
        _lastLevel = level;

        var overIsoMapData = new ThreadSafeSegmentList();

        // Each ProcessRow call writes only its own row of _cellCases, so two rows never write the
        // same entry; the order in which segments reach the list then depends on thread
        // scheduling.
        if (UseParallel)
            Parallel.For(0, _rowCount - 1, ProcessRow);
        else
            for (var row = 0; row < _rowCount - 1; row++)
                ProcessRow(row);

        return overIsoMapData;

        void ProcessRow(int row)
        {
            // Cell rows run opposite to data rows: with 4 data rows, cell row 0 reads data rows 2
            // and 3 and cell row 2 reads data rows 0 and 1.
            var dataRow = _rowCount - row - 2;
            for (var column = 0; column < _columnCount - 1; column++)
            {
                var caseIndex = 0;
                // A cell stored as case 0 had no corner above the old level, and at a level not
                // below it none can be above, so skipping it loses nothing; any nonzero case,
                // including 15, is evaluated again.
                if (!(_cellCases[row, column] > 0 | isFirstPass)) continue;

                var current = _data[dataRow, column];
                var nextColumn = _data[dataRow, column + 1];
                var nextRow = _data[dataRow + 1, column];
                var diagonal = _data[dataRow + 1, column + 1];
                // Bits are nextRow 1, diagonal 2, nextColumn 4, current 8, and a corner counts
                // only when strictly greater than the level. Example: current 5, nextColumn 1,
                // nextRow 4, diagonal 0 at level 3 gives 8 + 1 = 9.
                if (nextRow > level)
                    caseIndex |= 1;
                if (diagonal > level)
                    caseIndex |= 2;
                if (nextColumn > level)
                    caseIndex |= 4;
                if (current > level)
                    caseIndex |= 8;
                // The case is stored before the early exit so a case 0 cell can be skipped on the
                // next call.
                _cellCases[row, column] = caseIndex;
                // Case 0 (no corner above) and case 15 (all above) cross no edge, so they give no
                // segment.
                if (caseIndex <= 0 || caseIndex >= 15) continue;

                var item = CreateSegment(caseIndex, row, column, level, current, nextColumn, diagonal, nextRow);
                overIsoMapData.Add(item);

                // A saddle carries its second line in StartPoint and EndPoint; that pair is added
                // again as a plain segment so the list holds both lines as separate entries.
                if (!(item is SaddleContourSegment detailed)) continue;
                overIsoMapData.Add(new ContourSegment {AnchorPoint = detailed.StartPoint, TargetPoint = detailed.EndPoint});
            }
        }
    }

    private ContourSegment CreateSegment(int caseIndex, int row, int column, double level, double current,
        double nextColumn, double diagonal, double nextRow)
    {
        var start = EdgeSide.Unset;
        var end = EdgeSide.Unset;
        var secondStart = EdgeSide.Unset;
        var secondEnd = EdgeSide.Unset;
        var isSaddle = false;
        // The mean of the four corners decides how a saddle pairs up its four edge crossings; it
        // is computed for every case but read only in cases 5 and 10.
        var isCenterAbove = (current + diagonal + nextColumn + nextRow) / 4d > level;
        // Each case picks edges whose two corners lie on opposite sides of the level, so
        // Interpolate never gets equal values and its result stays within the edge. Example: case
        // 9 (current and nextRow above) joins the Unset edge, nextRow to diagonal, with the Failed
        // edge, current to nextColumn.
        switch (caseIndex)
        {
            case 1:
                start = EdgeSide.Pending;
                end = EdgeSide.Unset;
                break;
            case 2:
                start = EdgeSide.Ready;
                end = EdgeSide.Unset;
                break;
            case 3:
                start = EdgeSide.Pending;
                end = EdgeSide.Ready;
                break;
            case 4:
                start = EdgeSide.Failed;
                end = EdgeSide.Ready;
                break;
            // With nextRow and nextColumn above, all four edges are crossed: a centre above gives
            // lines Unset to Ready and Pending to Failed, joining the two upper corners through
            // the centre; otherwise Unset to Pending and Ready to Failed cut each of them off.
            case 5:
                isSaddle = true;
                start = EdgeSide.Unset;
                end = isCenterAbove ? EdgeSide.Ready : EdgeSide.Pending;
                secondStart = isCenterAbove ? EdgeSide.Pending : EdgeSide.Ready;
                secondEnd = EdgeSide.Failed;
                break;
            case 6:
                start = EdgeSide.Unset;
                end = EdgeSide.Failed;
                break;
            case 7:
                start = EdgeSide.Failed;
                end = EdgeSide.Pending;
                break;
            case 8:
                start = EdgeSide.Failed;
                end = EdgeSide.Pending;
                break;
            case 9:
                start = EdgeSide.Unset;
                end = EdgeSide.Failed;
                break;
            case 10:
                isSaddle = true;
                start = EdgeSide.Unset;
                end = isCenterAbove ? EdgeSide.Pending : EdgeSide.Ready;
                secondStart = isCenterAbove ? EdgeSide.Ready : EdgeSide.Pending;
                secondEnd = EdgeSide.Failed;
                break;
            case 11:
                start = EdgeSide.Failed;
                end = EdgeSide.Ready;
                break;
            case 12:
                start = EdgeSide.Pending;
                end = EdgeSide.Ready;
                break;
            case 13:
                start = EdgeSide.Ready;
                end = EdgeSide.Unset;
                break;
            case 14:
                start = EdgeSide.Pending;
                end = EdgeSide.Unset;
                break;
        }
        // The first pair of edges fills AnchorPoint and TargetPoint; for a saddle the second pair
        // fills StartPoint and EndPoint.
        var segment = isSaddle ? new SaddleContourSegment() : new ContourSegment();
        segment.AnchorPoint = GetEdgePoint(start, column, row, level, current, nextColumn, diagonal, nextRow);
        segment.TargetPoint = GetEdgePoint(end, column, row, level, current, nextColumn, diagonal, nextRow);
        if (isSaddle)
        {
            var saddle = (SaddleContourSegment) segment;
            saddle.StartPoint = GetEdgePoint(secondStart, column, row, level, current, nextColumn, diagonal, nextRow);
            saddle.EndPoint = GetEdgePoint(secondEnd, column, row, level, current, nextColumn, diagonal, nextRow);
        }

        return segment;
    }

    private Point GetEdgePoint(EdgeSide side, int column, int row, double level, double current, double nextColumn,
        double diagonal, double nextRow)
    {
        var vertexX = 0.0;
        var vertexY = 0.0;
        // Unset is the edge from nextRow to diagonal at y = row + 0.5, Pending from current to
        // nextRow at x = column + 0.5, Ready from nextColumn to diagonal at x = column + 1.5,
        // Failed from current to nextColumn at y = row + 1.5. Two neighbouring cells reach their
        // shared edge with the same Interpolate arguments, so their points are exactly equal and
        // the exact Point comparisons later can match them.
        switch (side)
        {
            case EdgeSide.Unset:
                vertexY = row + LowerOffset;
                vertexX = Interpolate(nextRow, diagonal, level, column + LowerOffset, column + UpperOffset);
                break;
            case EdgeSide.Pending:
                vertexY = Interpolate(current, nextRow, level, row + UpperOffset, row + LowerOffset);
                vertexX = column + LowerOffset;
                break;
            case EdgeSide.Ready:
                vertexY = Interpolate(nextColumn, diagonal, level, row + UpperOffset, row + LowerOffset);
                vertexX = column + UpperOffset;
                break;
            case EdgeSide.Failed:
                vertexY = row + UpperOffset;
                vertexX = Interpolate(current, nextColumn, level, column + LowerOffset, column + UpperOffset);
                break;
        }

        return new Point(vertexX, vertexY);
    }

    private double Interpolate(double startValue, double endValue, double level, double startPosition, double endPosition)
    {
        // Linear interpolation along one edge: values 2 and 6 at positions 0.5 and 1.5 with level
        // 3 give (3 - 2) * 1 / 4 + 0.5 = 0.75.
        return (level - startValue) * (endPosition - startPosition) / (endValue - startValue) + startPosition;
    }

    private IEnumerable<IEnumerable<ContourSegment>> JoinSegments(IEnumerable<ContourSegment> segments, bool joinSorted)
    {
        // Without sorting, segments are linked greedily in list order; with it, chains are built
        // from sorted endpoints.
        if (!joinSorted)
            return LinkSegments(segments);
        return JoinSortedSegments(segments);
    }

    private IEnumerable<IEnumerable<ContourSegment>> LinkSegments(IEnumerable<ContourSegment> segments)
    {
        // Each segment is tested against the first and last segment of every chain so far and
        // joins the first chain whose end shares a point with it, its copy of that point becoming
        // the sentinel. Chains are not joined to one another afterwards, so the result depends on
        // the order in which segments arrive.
        var chains = new List<LinkedList<ContourSegment>>();
        foreach (var segment in segments)
        {
            var linked = false;
            foreach (var chain in chains)
            {
                if (chain.First.Value.AnchorPoint.Equals(segment.AnchorPoint))
                {
                    segment.AnchorPoint = _usedPoint;
                    chain.AddFirst(segment);
                    linked = true;
                    break;
                }

                if (chain.First.Value.AnchorPoint.Equals(segment.TargetPoint))
                {
                    segment.TargetPoint = _usedPoint;
                    chain.AddFirst(segment);
                    linked = true;
                    break;
                }

                // The front segment is turned round first so that its anchor is the shared point;
                // projection then gives the new segment's target, the shared point and the old
                // front's other end in that order.
                if (chain.First.Value.TargetPoint.Equals(segment.AnchorPoint))
                {
                    var anchorPoint = chain.First.Value.AnchorPoint;
                    chain.First.Value.AnchorPoint = chain.First.Value.TargetPoint;
                    chain.First.Value.TargetPoint = anchorPoint;
                    linked = true;
                    chain.AddFirst(segment);
                    segment.AnchorPoint = _usedPoint;
                    break;
                }

                if (chain.First.Value.TargetPoint.Equals(segment.TargetPoint))
                {
                    var anchorPoint = chain.First.Value.AnchorPoint;
                    chain.First.Value.AnchorPoint = chain.First.Value.TargetPoint;
                    chain.First.Value.TargetPoint = anchorPoint;
                    linked = true;
                    chain.AddFirst(segment);
                    segment.TargetPoint = _usedPoint;
                    break;
                }

                if (chain.Last.Value.AnchorPoint.Equals(segment.AnchorPoint))
                {
                    segment.AnchorPoint = _usedPoint;
                    chain.AddLast(segment);
                    linked = true;
                    break;
                }

                if (chain.Last.Value.AnchorPoint.Equals(segment.TargetPoint))
                {
                    segment.TargetPoint = _usedPoint;
                    chain.AddLast(segment);
                    linked = true;
                    break;
                }

                if (chain.Last.Value.TargetPoint.Equals(segment.AnchorPoint))
                {
                    segment.AnchorPoint = _usedPoint;
                    chain.AddLast(segment);
                    linked = true;
                    break;
                }

                if (chain.Last.Value.TargetPoint.Equals(segment.TargetPoint))
                {
                    segment.TargetPoint = _usedPoint;
                    chain.AddLast(segment);
                    linked = true;
                    break;
                }
            }

            // No chain end matched, so the segment starts a chain of its own.
            if (linked) continue;
            var newChain = new LinkedList<ContourSegment>();
            newChain.AddFirst(segment);
            chains.Add(newChain);
        }

        return chains;
    }

    private IEnumerable<IEnumerable<ContourSegment>> JoinSortedSegments(IEnumerable<ContourSegment> segments)
    {
        // Copied into a list so that BuildChains can address segments by index.
        var list = new List<ContourSegment>();
        foreach (var item in segments)
            list.Add(item);
        var chains = BuildChains(list);
        // Marking runs after chaining because BuildChains pairs endpoints by equal value, which
        // the sentinel would prevent.
        MarkSharedEndpoints(chains);
        return chains;
    }

    /// <summary>
    /// Walks neighbouring segment pairs in each chain and replaces the later segment's copy of
    /// their shared point with the sentinel, so projection emits that point once. The first segment
    /// acts only as previous, and a pair whose current segment Equals the chain's last one is left
    /// alone, so the last segment keeps both points.
    /// </summary>
    private void MarkSharedEndpoints(IEnumerable<IEnumerable<ContourSegment>> chains)
    {
        foreach (var chain in chains)
        {
            ContourSegment current = null;
            var last = chain.Last();
            foreach (var segment in chain)
            {
                var previous = current;
                current = segment;
                if (previous == null)
                    continue;
                if (current.Equals(last))
                    continue;

                if (!previous.AnchorPoint.Equals(_usedPoint) && previous.AnchorPoint.Equals(current.AnchorPoint))
                {
                    current.AnchorPoint = _usedPoint;
                    continue;
                }

                // When previous meets current by its anchor, previous is turned round so that the
                // shared point becomes its target and sits next to current in the output order.
                if (!previous.AnchorPoint.Equals(_usedPoint) && previous.AnchorPoint.Equals(current.TargetPoint))
                {
                    var anchorPoint = previous.AnchorPoint;
                    previous.AnchorPoint = previous.TargetPoint;
                    previous.TargetPoint = anchorPoint;
                    current.TargetPoint = _usedPoint;
                    continue;
                }

                if (!previous.TargetPoint.Equals(_usedPoint) && previous.TargetPoint.Equals(current.AnchorPoint))
                {
                    current.AnchorPoint = _usedPoint;
                    continue;
                }

                // A target already replaced by the sentinel can match nothing.
                if (previous.TargetPoint.Equals(_usedPoint))
                    continue;
                if (previous.TargetPoint.Equals(current.TargetPoint))
                    current.TargetPoint = _usedPoint;
            }
        }
    }

    /// <summary>
    /// Sorts all endpoints by X, then by Y, then pairs consecutive equal points. Each pair is a shared
    /// vertex that links two segment indices into an index chain.
    /// </summary>
    private List<List<ContourSegment>> BuildChains(List<ContourSegment> segments)
    {
        var result = new List<List<ContourSegment>>();
        if (segments.Count == 0)
            return result;

        // A vertex shared by two segments appears here twice, once with each segment's index.
        var endpoints = new List<Tuple<Point, int>>();
        for (var i = 0; i < segments.Count; i++)
        {
            endpoints.Add(new Tuple<Point, int>(segments[i].AnchorPoint, i));
            endpoints.Add(new Tuple<Point, int>(segments[i].TargetPoint, i));
        }

        // Equal points only end up next to each other because neighbouring cells compute identical
        // coordinates for a shared edge.
        var source = from tp in endpoints
            orderby tp.Item1.X, tp.Item1.Y
            select tp;
        var sortedEndpoints = source.ToList();
        var indexChains = new List<LinkedList<int>>();
        for (var j = 0; j < sortedEndpoints.Count - 1; j++)
        {
            var point = sortedEndpoints[j].Item1;
            if (!point.Equals(sortedEndpoints[j + 1].Item1))
                continue;
            var indexA = sortedEndpoints[j].Item2;
            var indexB = sortedEndpoints[j + 1].Item2;
            // A segment can only be attached at a chain end, so both lookups check just the first
            // and last entries.
            var chainA = indexChains.FirstOrDefault(c => c.First.Value == indexA || c.Last.Value == indexA);
            var chainB = indexChains.FirstOrDefault(c => c.First.Value == indexB || c.Last.Value == indexB);
            if (chainA != null && chainB != null)
            {
                // When both segments already end chains, different chains are joined at those
                // ends; the same chain means the pair closes it into a loop and nothing is added.
                if (chainA != chainB)
                {
                    MergeChains(chainA, indexA, chainB, indexB);
                    indexChains.Remove(chainB);
                }

                // Entry j + 1 has just been used as the partner, so it is skipped.
                j++;
                continue;
            }

            // When only one segment ends a chain, the other is attached beside it, at the front if
            // it is the first entry and at the back otherwise. Example: chain [4, 7] and pair (7,
            // 9) give [4, 7, 9].
            var chain = chainA ?? chainB;
            if (chain == null)
            {
                var newChain = new LinkedList<int>();
                newChain.AddFirst(indexA);
                newChain.AddLast(indexB);
                indexChains.Add(newChain);
            }
            else if (chain.First.Value == indexA)
                chain.AddFirst(indexB);
            else if (chain.First.Value == indexB)
                chain.AddFirst(indexA);
            else if (chain.Last.Value == indexA)
                chain.AddLast(indexB);
            else
                chain.AddLast(indexA);

            j++;
        }

        // Segments that shared no endpoint with any other become chains of one.
        var inChain = new bool[segments.Count];
        foreach (var index in indexChains.SelectMany(c => c))
            inChain[index] = true;
        for (var n = 0; n < segments.Count; n++)
        {
            if (inChain[n])
                continue;
            var single = new LinkedList<int>();
            single.AddFirst(n);
            indexChains.Add(single);
        }

        // Index chains become segment lists; when the previous segment's anchor is the point it
        // shares with the current one, the previous segment is turned round so that it ends at
        // that point.
        var chainIndex = 0;
        foreach (var indexChain in indexChains)
        {
            result.Add(new List<ContourSegment>());
            ContourSegment current = null;
            foreach (var index in indexChain)
            {
                var previous = current;
                current = segments[index];
                if (previous != null)
                {
                    if (previous.AnchorPoint.Equals(current.AnchorPoint))
                    {
                        var anchorPoint = previous.AnchorPoint;
                        previous.AnchorPoint = previous.TargetPoint;
                        previous.TargetPoint = anchorPoint;
                    }
                    else if (previous.AnchorPoint.Equals(current.TargetPoint))
                    {
                        var anchorPoint = previous.AnchorPoint;
                        previous.AnchorPoint = previous.TargetPoint;
                        previous.TargetPoint = anchorPoint;
                    }
                }

                if (current.AnchorPoint.Equals(_usedPoint) && current.TargetPoint.Equals(_usedPoint))
                    continue;

                result[chainIndex].Add(current);
            }

            chainIndex++;
        }

        // Lists next to each other in result are joined when an end segment of one IsConnected to
        // an end segment of the other, with the segment order reversed where needed. After a join
        // the scan restarts, and it stops after a full pass with no join or when one list is left.
        var keepMerging = true;
        while (keepMerging)
        {
            var count = result.Count;
            keepMerging = count > 1;
            for (var k = 1; k < count; k++)
            {
                var prevFirst = result[k - 1].First();
                var prevLast = result[k - 1].Last();
                var nextFirst = result[k].First();
                var nextLast = result[k].Last();

                if (IsConnected(prevLast, nextFirst))
                {
                    result[k - 1].AddRange(result[k]);
                    keepMerging = true;
                    result.Remove(result[k]);
                    break;
                }

                // The next list is appended from its last segment down so that its connecting end
                // comes first: [a, b] and [c, d] with b touching d give [a, b, d, c].
                if (IsConnected(prevLast, nextLast))
                {
                    for (var l = result[k].Count - 1; l >= 0; l--)
                        result[k - 1].Add(result[k][l]);
                    keepMerging = true;
                    result.Remove(result[k]);
                    break;
                }

                // The next list, reversed, goes in front: [a, b] and [c, d] with a touching c give
                // [d, c, a, b].
                if (IsConnected(prevFirst, nextFirst))
                {
                    var joined = new List<ContourSegment>(result[k].Count + result[k - 1].Count);
                    for (var m = result[k].Count - 1; m >= 0; m--)
                        joined.Add(result[k][m]);
                    joined.AddRange(result[k - 1]);
                    result[k - 1] = joined;
                    keepMerging = true;
                    result.Remove(result[k]);
                    Trace.WriteLine("CONNECT 2");
                    break;
                }

                // The next list already ends at the joining segment, so it goes in front
                // unchanged.
                if (IsConnected(prevFirst, nextLast))
                {
                    var joined = new List<ContourSegment>(result[k].Count + result[k - 1].Count);
                    joined.AddRange(result[k]);
                    joined.AddRange(result[k - 1]);
                    result[k - 1] = joined;
                    keepMerging = true;
                    result.Remove(result[k]);
                    Trace.WriteLine("CONNECT 1");
                    break;
                }

                keepMerging = false;
            }
        }

        return result;
    }

    /// <summary>
    /// Adds other's indices at target's end targetEnd so that otherEnd lands beside it. Example:
    /// target [3, 4] at end 3 with other [7, 9] at end 7 reverses other to [9, 7] and prepends it
    /// from its last item, giving [9, 7, 3, 4].
    /// </summary>
    private static void MergeChains(LinkedList<int> target, int targetEnd, LinkedList<int> other, int otherEnd)
    {
        var values = other.ToList();
        if (target.Last.Value == targetEnd)
        {
            if (other.First.Value != otherEnd)
                values.Reverse();
            foreach (var value in values)
                target.AddLast(value);
            return;
        }

        if (other.Last.Value != otherEnd)
            values.Reverse();
        for (var i = values.Count - 1; i >= 0; i--)
            target.AddFirst(values[i]);
    }

    /// <summary>
    /// Two segments connect when a non-sentinel endpoint of the first equals either endpoint of the
    /// second; a sentinel on the second could only match a sentinel on the first, which is
    /// excluded.
    /// </summary>
    private bool IsConnected(ContourSegment segment, ContourSegment other)
    {
        if (!segment.AnchorPoint.Equals(_usedPoint) &&
            (segment.AnchorPoint.Equals(other.AnchorPoint) || segment.AnchorPoint.Equals(other.TargetPoint)))
            return true;

        return !segment.TargetPoint.Equals(_usedPoint) &&
               (segment.TargetPoint.Equals(other.AnchorPoint) || segment.TargetPoint.Equals(other.TargetPoint));
    }

    /// <summary>
    /// Turns each chain into a list of screen points, emitting anchor then target of each segment
    /// and leaving out sentinels so that shared vertices appear once. Each coordinate is optionally
    /// swapped with the other, multiplied by its scale, mirrored within the width or height and
    /// shifted by the bounds origin.
    /// </summary>
    public IEnumerable<IEnumerable<Point>> ProjectToScreen(IEnumerable<IEnumerable<ContourSegment>> contours, Rect bounds,
        double maxHeight, double xScale, double yScale, bool flipX, bool flipY, bool swapAxes)
    {
        var x = bounds.X;
        var width = bounds.Width;
        // With flipY and no axis swap, a negative bounds.Y is raised to 0; the height used as the
        // mirror span is capped at maxHeight.
        var y = !swapAxes & flipY ? Math.Max(0.0, bounds.Y) : bounds.Y;
        var height = Math.Min(bounds.Height, maxHeight);
        var projected = new List<List<Point>>();
        var contourIndex = 0;
        foreach (var contour in contours)
        {
            projected.Add(new List<Point>());
            foreach (var segment in contour)
            {
                var anchorPoint = segment.AnchorPoint;
                if (!anchorPoint.Equals(_usedPoint))
                {
                    var anchorX = (swapAxes ? anchorPoint.Y : anchorPoint.X) * xScale;
                    var anchorY = (swapAxes ? anchorPoint.X : anchorPoint.Y) * yScale;
                    // With swapped axes the horizontal mirror follows flipY and the vertical one
                    // flipX. Example: point (2.5, 3.5), scales 10 and 20, flipY only, capped
                    // height 150 and origin (5, 0) give (30, 80).
                    anchorX = (swapAxes ? flipY : flipX) ? width - anchorX : anchorX;
                    anchorY = (swapAxes ? flipX : flipY) ? height - anchorY : anchorY;
                    anchorY += y;
                    anchorX += x;
                    projected[contourIndex].Add(new Point(anchorX, anchorY));
                }

                var targetPoint = segment.TargetPoint;
                if (targetPoint.Equals(_usedPoint))
                    continue;

                var targetX = (swapAxes ? targetPoint.Y : targetPoint.X) * xScale;
                var targetY = (swapAxes ? targetPoint.X : targetPoint.Y) * yScale;
                targetX = (swapAxes ? flipY : flipX) ? width - targetX : targetX;
                targetY = (swapAxes ? flipX : flipY) ? height - targetY : targetY;
                targetY += y;
                targetX += x;
                projected[contourIndex].Add(new Point(targetX, targetY));
            }

            contourIndex++;
        }

        return projected;
    }
}
