/// <summary>
/// Immutable options a pen is built with: the render engine's init version, if any, and whether
/// the DirectX9c path is used.
/// </summary>
internal class PenOptions
{
    private readonly uint? _initVersion;
    private readonly bool _useDirectX;

    internal PenOptions(uint? initVersion, bool useDirectX)
    {
        _initVersion = initVersion;
        _useDirectX = useDirectX;
    }

    internal uint? InitVersion
    {
        get { return _initVersion; }
    }

    internal bool UseDirectX
    {
        get { return _useDirectX; }
    }
}
