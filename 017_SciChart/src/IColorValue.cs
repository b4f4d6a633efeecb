/// <summary>
/// Offers the colour as a FloatColor and as an RgbaColor, along with settable integer
/// channels.
/// </summary>
internal interface IColorValue
{
    FloatColor ToFloatColor();

    RgbaColor ToRgba();

    RgbaColor BlendTowards(RgbaColor other, double amount);

    int Red { get; set; }

    int Green { get; set; }

    int Blue { get; set; }

    int Alpha { get; set; }
}
