/// <summary>
/// Packs one vector, eight floats and four more vectors into an explicit 112-byte layout and
/// compares the result by value. IsEqualTo checks all thirteen fields, and Equals(object) calls it
/// after a null and type check. GetHashCode mixes only a leading subset of those fields.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 112)]
internal struct SeriesRenderParams
{
    [FieldOffset(0)]
    public Vector4 Ambient;

    /// <summary>
    /// The eight floats take 4-byte slots from 16 to 47, so Tint starts on a 16-byte boundary at
    /// 48.
    /// </summary>
    [FieldOffset(16)]
    public float Scalar0;

    [FieldOffset(20)]
    public float Scalar1;

    [FieldOffset(24)]
    public float ViewportWidth;

    [FieldOffset(28)]
    public float ViewportHeight;

    [FieldOffset(32)]
    public float Width;

    [FieldOffset(36)]
    public float Height;

    [FieldOffset(40)]
    public float X;

    [FieldOffset(44)]
    public float Y;

    [FieldOffset(48)]
    public Vector4 Tint;

    [FieldOffset(64)]
    public Vector4 Highlight;

    [FieldOffset(80)]
    public Vector4 Outline;

    /// <summary>
    /// TextureSize ends at 112, the declared size; adding a field needs both offsets and Size updated
    /// together.
    /// </summary>
    [FieldOffset(96)]
    public Vector4 TextureSize;

    public bool IsEqualTo(SeriesRenderParams other)
    {
        // Calling Equals rather than == on the float fields makes a NaN field equal to another
        // NaN.
        return Ambient.Equals(other.Ambient)
            && Scalar0.Equals(other.Scalar0)
            && Scalar1.Equals(other.Scalar1)
            && ViewportWidth.Equals(other.ViewportWidth)
            && ViewportHeight.Equals(other.ViewportHeight)
            && Width.Equals(other.Width)
            && Height.Equals(other.Height)
            && X.Equals(other.X)
            && Y.Equals(other.Y)
            && Tint.Equals(other.Tint)
            && Highlight.Equals(other.Highlight)
            && Outline.Equals(other.Outline)
            && TextureSize.Equals(other.TextureSize);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Only Ambient through Y feed the hash. Equal values still hash alike because
            // IsEqualTo checks a superset of these fields, but values that differ only in Tint,
            // Highlight, Outline or TextureSize get the same hash.
            int hash = Ambient.GetHashCode();
            hash = hash * 397 ^ Scalar0.GetHashCode();
            hash = hash * 397 ^ Scalar1.GetHashCode();
            hash = hash * 397 ^ ViewportWidth.GetHashCode();
            hash = hash * 397 ^ ViewportHeight.GetHashCode();
            hash = hash * 397 ^ Width.GetHashCode();
            hash = hash * 397 ^ Height.GetHashCode();
            hash = hash * 397 ^ X.GetHashCode();
            hash = hash * 397 ^ Y.GetHashCode();
            return hash;
        }
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        return obj is SeriesRenderParams && IsEqualTo((SeriesRenderParams)obj);
    }
}
