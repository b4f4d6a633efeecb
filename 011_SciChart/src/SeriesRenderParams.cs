/// <summary>
/// Fixed size of 112 bytes, a multiple of 16, with each Vector4 on a 16-byte boundary, so the
/// struct matches a graphics-card constant buffer byte for byte.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 112)]
internal struct SeriesRenderParams
{
    [FieldOffset(0)]
    public Vector4 Ambient;

    /// <summary>
    /// Eight floats pack offsets 16 to 47, two 16-byte rows, so Tint starts at 48.
    /// </summary>
    [FieldOffset(16)]
    public float Scalar0;

    [FieldOffset(20)]
    public float Scalar1;

    [FieldOffset(24)]
    public float Scalar2;

    [FieldOffset(28)]
    public float Scalar3;

    [FieldOffset(32)]
    public float Scalar4;

    [FieldOffset(36)]
    public float Scalar5;

    [FieldOffset(40)]
    public float Scalar6;

    [FieldOffset(44)]
    public float Scalar7;

    [FieldOffset(48)]
    public Vector4 Tint;

    [FieldOffset(64)]
    public Vector4 Highlight;

    [FieldOffset(80)]
    public Vector4 Outline;

    /// <summary>
    /// Opacity ends at 112, the declared size; adding a field needs both offsets and Size updated
    /// together.
    /// </summary>
    [FieldOffset(96)]
    public Vector4 Opacity;

    public bool IsEqualTo(SeriesRenderParams other)
    {
        return Ambient.Equals(other.Ambient)
            && Scalar0.Equals(other.Scalar0)
            && Scalar1.Equals(other.Scalar1)
            && Scalar2.Equals(other.Scalar2)
            && Scalar3.Equals(other.Scalar3)
            && Scalar4.Equals(other.Scalar4)
            && Scalar5.Equals(other.Scalar5)
            && Scalar6.Equals(other.Scalar6)
            && Scalar7.Equals(other.Scalar7)
            && Tint.Equals(other.Tint)
            && Highlight.Equals(other.Highlight)
            && Outline.Equals(other.Outline)
            && Opacity.Equals(other.Opacity);
    }

    /// <summary>
    /// The hash covers only Ambient and the scalars, so values differing only in the later vectors
    /// collide, though Equals still tells them apart.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = Ambient.GetHashCode();
            hash = hash * 397 ^ Scalar0.GetHashCode();
            hash = hash * 397 ^ Scalar1.GetHashCode();
            hash = hash * 397 ^ Scalar2.GetHashCode();
            hash = hash * 397 ^ Scalar3.GetHashCode();
            hash = hash * 397 ^ Scalar4.GetHashCode();
            hash = hash * 397 ^ Scalar5.GetHashCode();
            hash = hash * 397 ^ Scalar6.GetHashCode();
            hash = hash * 397 ^ Scalar7.GetHashCode();
            return hash;
        }
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        // Boxed values of any other type are never equal.
        return obj is SeriesRenderParams && IsEqualTo((SeriesRenderParams)obj);
    }
}
