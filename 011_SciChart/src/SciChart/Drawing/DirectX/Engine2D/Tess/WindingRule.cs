namespace SciChart.Drawing.DirectX.Engine2D.Tess
{
    /// <summary>
    /// Decides which winding counts are inside the filled region; with EvenOdd, an overlap area
    /// with count 2 is outside.
    /// </summary>
    internal enum WindingRule
    {
        EvenOdd, // the enclosed region includes all points with uneven count
        NonZero, // the enclosed region includes all points with non-zero count
        Positive, // the enclosed region includes all points with positive count
        Negative, // the enclosed region includes all points with negative count
        AbsGeqTwo // the enclosed region includes all points with absolute count greater or equal that two
    }
}
