/// <summary>
/// Immutable options a pen is built with: an optional colour and whether the DirectX9c path is
/// used.
/// </summary>
internal class PenOptions
{
    private readonly uint? _optionalColor;
    private readonly bool _useDirectX;

    internal PenOptions(uint? optionalColor, bool useDirectX)
    {
        _optionalColor = optionalColor;
        _useDirectX = useDirectX;
    }

    internal uint? OptionalColor
    {
        get { return _optionalColor; }
    }

    internal bool UseDirectX
    {
        get { return _useDirectX; }
    }
}
