/// <summary>
/// Records whether any reported coverage touches the column targetX. Cover values are ignored.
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
        // Length is exclusive: the range covers x up to x+length-1.
        if (targetX >= x && targetX < x + length) {
            hit = true;
        }
    }
    public int GetCount() {
        return 1;
    }
    public bool IsHit() {
        return hit;
    }
}
