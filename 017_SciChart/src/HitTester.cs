/// <summary>
/// Records whether any single cell or run passed to it covers the one column given at construction.
/// The coverage values are ignored. Once the flag is set, nothing clears it, and IsHit reads it
/// back. The begin, end and reserve calls do nothing.
/// </summary>
internal class HitTester : Brush2 {
    private int targetX;
    private bool hit;
    public HitTester(int x) {
        targetX = x;
        hit = false;
    }
    public void Begin() {
    }
    public void End(int y) {
    }
    public void CheckValue(int x, int cover) {
        if (targetX == x) {
            hit = true;
        }
    }
    public void CheckRange(int x, int length, int cover) {
        // Runs are half-open: x up to, but not including, x + length.
        if (targetX >= x && targetX < x + length) {
            hit = true;
        }
    }
    public int GetCount() {
        return 1;
    }
    public void Reserve(int minX, int maxX) {
    }
    public int GetLength() {
        return 0;
    }
    // A hit test keeps no runs or coverages to read back.
    public IntVector3 GetDimensions() {
        throw new System.NotSupportedException();
    }
    public IntVector3 GetOffsets() {
        throw new System.NotSupportedException();
    }
    public byte[] ToArray() {
        throw new System.NotSupportedException();
    }
    public bool IsHit() {
        return hit;
    }
}
