/*
 * Supplies a fixed palette of named WPF colors as static properties, each built from explicit
 * alpha, red, green and blue bytes with Color.FromArgb. No state is shared and no call order
 * matters: every getter is independent and builds its value on demand, so callers can read any
 * member at any time without setup. After one fully transparent entry, the entries run
 * alphabetically by name.
 */
using System.Windows.Media;

/// <summary>
/// Holds only static members, so callers use it through the type name, as in
/// DefaultColors.CornflowerBlue. Being internal, it is visible only inside its own assembly.
/// </summary>
internal class DefaultColors
{
    /// <summary>
    /// Alpha is 0 but the color channels are white, so this is #00FFFFFF rather than all-zero. It
    /// still draws nothing on its own. It matters when colors are interpolated: halfway from this
    /// to Red is alpha about 127 with channels 255, 127, 127, a pale tint. A transparent black
    /// would instead give 127, 0, 0, which darkens. It also does not compare equal to a transparent
    /// color with other channel bytes.
    /// </summary>
    internal static Color Transparent => Color.FromArgb(0, 255, 255, 255);
    /// <summary>
    /// Every entry after Transparent uses alpha 255, so it is fully opaque. FromArgb takes its
    /// bytes in the order alpha, red, green, blue, so this entry reads as #FFF0F8FF in hexadecimal.
    /// </summary>
    internal static Color AliceBlue => Color.FromArgb(255, 240, 248, 255);
    internal static Color AntiqueWhite => Color.FromArgb(255, 250, 235, 215);
    /// <summary>
    /// Aqua and Cyan further down carry identical bytes 0, 255, 255, so the two properties compare
    /// equal as Color values and either name gives the same result.
    /// </summary>
    internal static Color Aqua => Color.FromArgb(255, 0, 255, 255);
    internal static Color Aquamarine => Color.FromArgb(255, 127, 255, 212);
    internal static Color Azure => Color.FromArgb(255, 240, 255, 255);
    internal static Color Beige => Color.FromArgb(255, 245, 245, 220);
    internal static Color Bisque => Color.FromArgb(255, 255, 228, 196);
    /// <summary>
    /// Black keeps alpha 255, so it paints solid black rather than nothing, unlike a color whose
    /// alpha byte is also 0.
    /// </summary>
    internal static Color Black => Color.FromArgb(255, 0, 0, 0);
    internal static Color BlanchedAlmond => Color.FromArgb(255, 255, 235, 205);
    internal static Color Blue => Color.FromArgb(255, 0, 0, 255);
    internal static Color BlueViolet => Color.FromArgb(255, 138, 43, 226);
    internal static Color Brown => Color.FromArgb(255, 165, 42, 42);
    internal static Color BurlyWood => Color.FromArgb(255, 222, 184, 135);
    internal static Color CadetBlue => Color.FromArgb(255, 95, 158, 160);
    internal static Color Chartreuse => Color.FromArgb(255, 127, 255, 0);
    internal static Color Chocolate => Color.FromArgb(255, 210, 105, 30);
    internal static Color Coral => Color.FromArgb(255, 255, 127, 80);
    /// <summary>
    /// As a worked conversion, the bytes 100, 149 and 237 are 64, 95 and ED in hexadecimal, so this
    /// value prints as #FF6495ED.
    /// </summary>
    internal static Color CornflowerBlue => Color.FromArgb(255, 100, 149, 237);
    internal static Color Cornsilk => Color.FromArgb(255, 255, 248, 220);
    internal static Color Crimson => Color.FromArgb(255, 220, 20, 60);
    internal static Color Cyan => Color.FromArgb(255, 0, 255, 255);
    internal static Color DarkBlue => Color.FromArgb(255, 0, 0, 139);
    internal static Color DarkCyan => Color.FromArgb(255, 0, 139, 139);
    internal static Color DarkGoldenrod => Color.FromArgb(255, 184, 134, 11);
    /// <summary>
    /// DarkGray at 169 per channel is lighter than Gray at 128 further down, so the Dark prefix
    /// does not order these grays by brightness. Choose by the byte values, not the name.
    /// </summary>
    internal static Color DarkGray => Color.FromArgb(255, 169, 169, 169);
    internal static Color DarkGreen => Color.FromArgb(255, 0, 100, 0);
    internal static Color DarkKhaki => Color.FromArgb(255, 189, 183, 107);
    internal static Color DarkMagenta => Color.FromArgb(255, 139, 0, 139);
    internal static Color DarkOliveGreen => Color.FromArgb(255, 85, 107, 47);
    /// <summary>
    /// DarkOrange has a green byte of 140 against 165 for Orange further down, so it is the deeper
    /// orange of the two; both keep red at 255 and blue at 0.
    /// </summary>
    internal static Color DarkOrange => Color.FromArgb(255, 255, 140, 0);
    internal static Color DarkOrchid => Color.FromArgb(255, 153, 50, 204);
    internal static Color DarkRed => Color.FromArgb(255, 139, 0, 0);
    internal static Color DarkSalmon => Color.FromArgb(255, 233, 150, 122);
    internal static Color DarkSeaGreen => Color.FromArgb(255, 143, 188, 139);
    internal static Color DarkSlateBlue => Color.FromArgb(255, 72, 61, 139);
    internal static Color DarkSlateGray => Color.FromArgb(255, 47, 79, 79);
    internal static Color DarkTurquoise => Color.FromArgb(255, 0, 206, 209);
    internal static Color DarkViolet => Color.FromArgb(255, 148, 0, 211);
    internal static Color DeepPink => Color.FromArgb(255, 255, 20, 147);
    internal static Color DeepSkyBlue => Color.FromArgb(255, 0, 191, 255);
    internal static Color DimGray => Color.FromArgb(255, 105, 105, 105);
    internal static Color DodgerBlue => Color.FromArgb(255, 30, 144, 255);
    internal static Color Firebrick => Color.FromArgb(255, 178, 34, 34);
    internal static Color FloralWhite => Color.FromArgb(255, 255, 250, 240);
    internal static Color ForestGreen => Color.FromArgb(255, 34, 139, 34);
    /// <summary>
    /// Fuchsia and Magenta further down both use 255, 0, 255, so, as with Aqua and Cyan, two
    /// properties return equal values.
    /// </summary>
    internal static Color Fuchsia => Color.FromArgb(255, 255, 0, 255);
    internal static Color Gainsboro => Color.FromArgb(255, 220, 220, 220);
    internal static Color GhostWhite => Color.FromArgb(255, 248, 248, 255);
    internal static Color Gold => Color.FromArgb(255, 255, 215, 0);
    internal static Color Goldenrod => Color.FromArgb(255, 218, 165, 32);
    /// <summary>
    /// Gray uses 128, about half of 255, in every channel. DimGray above is darker at 105 and
    /// Silver below is lighter at 192.
    /// </summary>
    internal static Color Gray => Color.FromArgb(255, 128, 128, 128);
    /// <summary>
    /// Green sets its green channel to only 128. The fully saturated 0, 255, 0 is the entry named
    /// Lime further down, so code wanting pure green should use that one.
    /// </summary>
    internal static Color Green => Color.FromArgb(255, 0, 128, 0);
    internal static Color GreenYellow => Color.FromArgb(255, 173, 255, 47);
    internal static Color Honeydew => Color.FromArgb(255, 240, 255, 240);
    internal static Color HotPink => Color.FromArgb(255, 255, 105, 180);
    internal static Color IndianRed => Color.FromArgb(255, 205, 92, 92);
    internal static Color Indigo => Color.FromArgb(255, 75, 0, 130);
    internal static Color Ivory => Color.FromArgb(255, 255, 255, 240);
    internal static Color Khaki => Color.FromArgb(255, 240, 230, 140);
    internal static Color Lavender => Color.FromArgb(255, 230, 230, 250);
    internal static Color LavenderBlush => Color.FromArgb(255, 255, 240, 245);
    internal static Color LawnGreen => Color.FromArgb(255, 124, 252, 0);
    internal static Color LemonChiffon => Color.FromArgb(255, 255, 250, 205);
    internal static Color LightBlue => Color.FromArgb(255, 173, 216, 230);
    internal static Color LightCoral => Color.FromArgb(255, 240, 128, 128);
    internal static Color LightCyan => Color.FromArgb(255, 224, 255, 255);
    internal static Color LightGoldenrodYellow => Color.FromArgb(255, 250, 250, 210);
    internal static Color LightGreen => Color.FromArgb(255, 144, 238, 144);
    internal static Color LightGray => Color.FromArgb(255, 211, 211, 211);
    internal static Color LightPink => Color.FromArgb(255, 255, 182, 193);
    internal static Color LightSalmon => Color.FromArgb(255, 255, 160, 122);
    internal static Color LightSeaGreen => Color.FromArgb(255, 32, 178, 170);
    internal static Color LightSkyBlue => Color.FromArgb(255, 135, 206, 250);
    internal static Color LightSlateGray => Color.FromArgb(255, 119, 136, 153);
    internal static Color LightSteelBlue => Color.FromArgb(255, 176, 196, 222);
    internal static Color LightYellow => Color.FromArgb(255, 255, 255, 224);
    internal static Color Lime => Color.FromArgb(255, 0, 255, 0);
    internal static Color LimeGreen => Color.FromArgb(255, 50, 205, 50);
    internal static Color Linen => Color.FromArgb(255, 250, 240, 230);
    internal static Color Magenta => Color.FromArgb(255, 255, 0, 255);
    internal static Color Maroon => Color.FromArgb(255, 128, 0, 0);
    internal static Color MediumAquamarine => Color.FromArgb(255, 102, 205, 170);
    internal static Color MediumBlue => Color.FromArgb(255, 0, 0, 205);
    internal static Color MediumOrchid => Color.FromArgb(255, 186, 85, 211);
    internal static Color MediumPurple => Color.FromArgb(255, 147, 112, 219);
    internal static Color MediumSeaGreen => Color.FromArgb(255, 60, 179, 113);
    internal static Color MediumSlateBlue => Color.FromArgb(255, 123, 104, 238);
    internal static Color MediumSpringGreen => Color.FromArgb(255, 0, 250, 154);
    internal static Color MediumTurquoise => Color.FromArgb(255, 72, 209, 204);
    internal static Color MediumVioletRed => Color.FromArgb(255, 199, 21, 133);
    internal static Color MidnightBlue => Color.FromArgb(255, 25, 25, 112);
    internal static Color MintCream => Color.FromArgb(255, 245, 255, 250);
    internal static Color MistyRose => Color.FromArgb(255, 255, 228, 225);
    internal static Color Moccasin => Color.FromArgb(255, 255, 228, 181);
    internal static Color NavajoWhite => Color.FromArgb(255, 255, 222, 173);
    internal static Color Navy => Color.FromArgb(255, 0, 0, 128);
    internal static Color OldLace => Color.FromArgb(255, 253, 245, 230);
    internal static Color Olive => Color.FromArgb(255, 128, 128, 0);
    internal static Color OliveDrab => Color.FromArgb(255, 107, 142, 35);
    internal static Color Orange => Color.FromArgb(255, 255, 165, 0);
    internal static Color OrangeRed => Color.FromArgb(255, 255, 69, 0);
    internal static Color Orchid => Color.FromArgb(255, 218, 112, 214);
    internal static Color PaleGoldenrod => Color.FromArgb(255, 238, 232, 170);
    internal static Color PaleGreen => Color.FromArgb(255, 152, 251, 152);
    internal static Color PaleTurquoise => Color.FromArgb(255, 175, 238, 238);
    internal static Color PaleVioletRed => Color.FromArgb(255, 219, 112, 147);
    internal static Color PapayaWhip => Color.FromArgb(255, 255, 239, 213);
    internal static Color PeachPuff => Color.FromArgb(255, 255, 218, 185);
    internal static Color Peru => Color.FromArgb(255, 205, 133, 63);
    internal static Color Pink => Color.FromArgb(255, 255, 192, 203);
    internal static Color Plum => Color.FromArgb(255, 221, 160, 221);
    internal static Color PowderBlue => Color.FromArgb(255, 176, 224, 230);
    internal static Color Purple => Color.FromArgb(255, 128, 0, 128);
    internal static Color Red => Color.FromArgb(255, 255, 0, 0);
    internal static Color RosyBrown => Color.FromArgb(255, 188, 143, 143);
    internal static Color RoyalBlue => Color.FromArgb(255, 65, 105, 225);
    internal static Color SaddleBrown => Color.FromArgb(255, 139, 69, 19);
    internal static Color Salmon => Color.FromArgb(255, 250, 128, 114);
    internal static Color SandyBrown => Color.FromArgb(255, 244, 164, 96);
    internal static Color SeaGreen => Color.FromArgb(255, 46, 139, 87);
    internal static Color SeaShell => Color.FromArgb(255, 255, 245, 238);
    internal static Color Sienna => Color.FromArgb(255, 160, 82, 45);
    internal static Color Silver => Color.FromArgb(255, 192, 192, 192);
    internal static Color SkyBlue => Color.FromArgb(255, 135, 206, 235);
    internal static Color SlateBlue => Color.FromArgb(255, 106, 90, 205);
    internal static Color SlateGray => Color.FromArgb(255, 112, 128, 144);
    internal static Color Snow => Color.FromArgb(255, 255, 250, 250);
    internal static Color SpringGreen => Color.FromArgb(255, 0, 255, 127);
    internal static Color SteelBlue => Color.FromArgb(255, 70, 130, 180);
    internal static Color Tan => Color.FromArgb(255, 210, 180, 140);
    internal static Color Teal => Color.FromArgb(255, 0, 128, 128);
    internal static Color Thistle => Color.FromArgb(255, 216, 191, 216);
    internal static Color Tomato => Color.FromArgb(255, 255, 99, 71);
    internal static Color Turquoise => Color.FromArgb(255, 64, 224, 208);
    internal static Color Violet => Color.FromArgb(255, 238, 130, 238);
    internal static Color Wheat => Color.FromArgb(255, 245, 222, 179);
    /// <summary>
    /// White sets all four bytes to 255, so compared with Transparent at the top, only the alpha
    /// byte differs.
    /// </summary>
    internal static Color White => Color.FromArgb(255, 255, 255, 255);
    internal static Color WhiteSmoke => Color.FromArgb(255, 245, 245, 245);
    internal static Color Yellow => Color.FromArgb(255, 255, 255, 0);
    /// <summary>
    /// Each getter calls FromArgb again on every access, and Color is a value type. A caller
    /// therefore gets its own struct, and changing it cannot alter the palette entry.
    /// </summary>
    internal static Color YellowGreen => Color.FromArgb(255, 154, 205, 50);
}
