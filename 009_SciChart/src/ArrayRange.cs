/// <summary>
/// Carries two independent boolean flags, locked and hidden, each a read-write property over its
/// own private field and both false by default.
/// </summary>
internal struct ArrayRange {
    private bool isLocked;
    private bool isHidden;
    public bool IsLocked {
        [Flag]
        get {
            return isLocked;
        }
        set {
            isLocked = value;
        }
    }
    public bool IsHidden {
        [Flag]
        get {
            return isHidden;
        }
        set {
            isHidden = value;
        }
    }
}
