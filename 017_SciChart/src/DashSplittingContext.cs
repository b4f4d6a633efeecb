/*
 * Holds dash-pattern progress that is shared across successive lines: the dash array, the current
 * entry and how much of that entry is already used.
 */
using SciChart.Drawing.Common;

internal sealed class DashSplittingContext : IDashSplittingContext
{
    private bool hasDashes;
    private double[] stDashArr;
    private int stDashArrIndex;
    private double stDashArrItemPassedLen;


    public bool HasDashes { get { return hasDashes; } }
    public double[] StrokeDashArray { get { return stDashArr; } }
    public int StrokeDashArrayIndex { get { return stDashArrIndex; } set { stDashArrIndex = value; } }
    public double StrokeDashArrayItemPassedLength { get { return stDashArrItemPassedLen; } set { stDashArrItemPassedLen = value; } }

    
    public void Reset(double[] strokeDashArray)
    {
        // A null array or one with fewer than two entries counts as undashed, and callers then
        // draw lines solid.
        this.hasDashes = strokeDashArray != null && strokeDashArray.Length >= 2;
        this.StrokeDashArrayIndex = 0;
        this.StrokeDashArrayItemPassedLength = 0d;
        this.stDashArr = strokeDashArray;
    }
}
