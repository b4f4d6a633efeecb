/*
 * Records axis ranges as history entries, each pairing a position with a range, on per-axis undo
 * and redo stacks. Each AxisRangeHistory keeps its axis id and the range last set, and reports
 * whether a given position is the next step to undo or redo.
 */
using System;
using System.Diagnostics;
using System.Linq;
using SciChart.Charting.HistoryManagers;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

[DebuggerDisplay("Position = {Position}, Range = {Range}")]
internal class PositionRangeKey
{
    private readonly int _position;
    private readonly IRange _range;

    public PositionRangeKey(int position, IRange range)
    {
        _position = position;
        _range = range;
    }

    public int Position
    {
        get { return _position; }
    }

    public IRange Range
    {
        get { return _range; }
    }

    public override bool Equals(object obj)
    {
        // Any object that is not a PositionRangeKey casts to null, so Equals returns false.
        return IsSameKey(obj as PositionRangeKey);
    }

    public bool IsSameKey(PositionRangeKey other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Only the ranges are compared, so keys at different positions with equal ranges count as
        // the same key.
        return other.Range.Equals(Range);
    }

    public override int GetHashCode()
    {
        // Unchecked lets the multiplication wrap on overflow instead of throwing.
        unchecked
        {
            return (Position.GetHashCode() * 397) ^ (Range != null ? Range.GetHashCode() : 0);
        }
    }
}

internal class AxisRangeHistory : HistoryStack<PositionRangeKey>
{
    private IRange _currentRange;
    private string _axisId;

    public AxisRangeHistory(IAxis axis)
    {
        AxisId = axis.Id;
    }

    /// <summary>
    /// Gets or sets the last range which was set to this history <see cref="SetCurrentRange"/>
    /// </summary>
    public IRange CurrentRange
    {
        get { return _currentRange; }
        protected set { _currentRange = value; }
    }

    public string AxisId
    {
        get { return _axisId; }
        set { _axisId = value; }
    }

    public void SetCurrentRange(IRange newRange)
    {
        // Only stores the range and pushes nothing onto the history stacks.
        _currentRange = newRange;
    }

    public bool CanUndoTo(int newPos)
    {
        // Undo to position 3 is allowed only if the undo stack is non-empty and Current sits at
        // position 3.
        return UndoStack.Count > 0 && Current.Position == newPos;
    }

    public bool CanRedoTo(int newPos)
    {
        // Only the first entry of the redo stack is checked against the requested position.
        return RedoStack.Count > 0 && RedoStack.First().Position == newPos;
    }
}
