/// <summary>
/// Walks a run of pixels and gives for each the source image position it samples, in 1/256
/// pixel steps. BuildCells starts a run, GetFirstPair reads the current position and Flush steps
/// to the next pixel.
/// </summary>
internal interface IPathSink
{
    ElementList Tile();

    void Tile(ElementList list);

    void BuildCells(double x, double y, int length);

    /// <summary>
    /// Ends the current run at (x, y) after length more pixels, from the current position.
    /// </summary>
    void BuildCellsInverse(double x, double y, int length);

    void Flush();

    void GetFirstPair(out int x, out int y);

    /// <summary>
    /// The scale of a pixel of the run in the source image, in 1/256 steps, along x and y.
    /// </summary>
    void GetSecondPair(out int first, out int second);
}
