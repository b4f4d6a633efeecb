/// <summary>
/// Holds one cell's accumulated coverage: its position in MinX and MinY, the two sums, and a
/// MaxX/MaxY pair compared as a tag. Reset leaves an empty cell at position int.MaxValue.
/// </summary>
internal struct ScanState {
    public int MinX;
    public int MinY;
    public int WeightSum;
    public int WeightedSum;
    public int MaxX;
    public int MaxY;
    public void Reset() {
        MinX = int.MaxValue;
        MinY = int.MaxValue;
        WeightSum = 0;
        WeightedSum = 0;
        MaxX = -1;
        MaxY = -1;
    }
    public void CopyFrom(ScanState other) {
        MinX = other.MinX;
        MinY = other.MinY;
        WeightSum = other.WeightSum;
        WeightedSum = other.WeightedSum;
        MaxX = other.MaxX;
        MaxY = other.MaxY;
    }
    public void CopyMaxFrom(ScanState other) {
        MaxX = other.MaxX;
        MaxY = other.MaxY;
    }
    public bool DiffersFrom(int x, int y, ScanState other) {
        // The OR of the four differences is zero only when the position and the tag both match.
        return (x - MinX | y - MinY | MaxX - other.MaxX | MaxY - other.MaxY) != 0;
    }
}
