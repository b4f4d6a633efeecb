/// <summary>
/// Offers the origin color as a FloatColor and the current color as an RgbaColor, along with
/// settable integer bounds.
/// </summary>
internal interface IColorValue
{
    FloatColor GetOrigin();

    RgbaColor GetCurrent();

    RgbaColor Blend(RgbaColor other, double amount);

    int Left { get; set; }

    int Top { get; set; }

    int Right { get; set; }

    int Bottom { get; set; }
}
