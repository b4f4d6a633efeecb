/// <summary>
/// Holds five 4x4 matrices and four four-component vectors in a fixed 384-byte explicit layout and
/// compares them by value. IsEqualTo checks all nine fields in turn, and Equals(object) calls it
/// after a null and type check. GetHashCode mixes the same nine fields, so equal values always give
/// equal hashes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 384)]
internal struct SceneTransformBuffer
{
    [FieldOffset(0)]
    public Matrix World;

    [FieldOffset(64)]
    public Matrix View;

    [FieldOffset(128)]
    public Matrix Projection;

    [FieldOffset(192)]
    public Matrix WorldView;

    [FieldOffset(256)]
    public Matrix ViewProjection;

    /// <summary>
    /// The five 64-byte matrices fill bytes 0 to 319, so the four 16-byte vectors start at 320 and
    /// end exactly at 384.
    /// </summary>
    [FieldOffset(320)]
    public Vector4 ClipOffset;

    [FieldOffset(336)]
    public Vector4 ClipScale;

    [FieldOffset(352)]
    public Vector4 ViewportRect;

    [FieldOffset(368)]
    public Vector4 DepthRange;

    public bool IsEqualTo(SceneTransformBuffer other)
    {
        return World.Equals(other.World)
            && View.Equals(other.View)
            && Projection.Equals(other.Projection)
            && WorldView.Equals(other.WorldView)
            && ViewProjection.Equals(other.ViewProjection)
            && ClipOffset.Equals(other.ClipOffset)
            && ClipScale.Equals(other.ClipScale)
            && ViewportRect.Equals(other.ViewportRect)
            && DepthRange.Equals(other.DepthRange);
    }

    public override int GetHashCode()
    {
        // Each step multiplies the running hash by 397 before the XOR, and unchecked lets that
        // product wrap on overflow instead of throwing.
        unchecked
        {
            int hash = World.GetHashCode();
            hash = hash * 397 ^ View.GetHashCode();
            hash = hash * 397 ^ Projection.GetHashCode();
            hash = hash * 397 ^ WorldView.GetHashCode();
            hash = hash * 397 ^ ViewProjection.GetHashCode();
            hash = hash * 397 ^ ClipOffset.GetHashCode();
            hash = hash * 397 ^ ClipScale.GetHashCode();
            hash = hash * 397 ^ ViewportRect.GetHashCode();
            hash = hash * 397 ^ DepthRange.GetHashCode();
            return hash;
        }
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        return obj is SceneTransformBuffer && IsEqualTo((SceneTransformBuffer)obj);
    }
}
