/*
 * Provides a fixed set of solid-color WPF brushes as static get-only properties, each built from
 * one color value on DefaultColors. Every getter constructs a fresh SolidColorBrush on each read,
 * so nothing is cached, shared or kept as state. Six colors have their own property names:
 * Transparent, Black, Blue, CornflowerBlue, DarkBlue and Red. The other 135 colors are exposed as
 * PaletteBrush1 to PaletteBrush135, numbered in nearly alphabetical order of color name with the
 * six named colors skipped. No call order is needed; any property can be read at any time.
 */
using System.Windows.Media;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;

/// <summary>
/// Has no fields and no constructor: every member is a get-only property whose body is a single
/// constructor call, so no member depends on another having been read first.
/// </summary>
internal static class BrushCatalog
{
    /// <summary>
    /// Returns a real brush carrying the Transparent color rather than null, so a caller that
    /// checks a brush for null sees this one as set.
    /// </summary>
    internal static Brush Transparent
    {
        // A new brush is built on every read, so two reads give two distinct objects. Comparing
        // them by reference is false, and changing the Color or Opacity of one leaves the other
        // and every later read untouched.
        get { return new SolidColorBrush(DefaultColors.Transparent); }
    }

    /// <summary>
    /// Palette numbering starts at 1 with AliceBlue, the first numbered color alphabetically, and
    /// there is no PaletteBrush0.
    /// </summary>
    internal static Brush PaletteBrush1
    {
        // The brush comes back unfrozen, and as a WPF Freezable it stays bound to the thread that
        // read the property. A brush obtained on a background thread therefore cannot be handed to
        // an element owned by another thread unless the caller freezes it first.
        get { return new SolidColorBrush(DefaultColors.AliceBlue); }
    }

    internal static Brush PaletteBrush2
    {
        // The brush is made straight from the color value with its default Opacity of 1, so any
        // see-through effect comes only from the alpha channel of that color.
        get { return new SolidColorBrush(DefaultColors.AntiqueWhite); }
    }

    internal static Brush PaletteBrush3
    {
        get { return new SolidColorBrush(DefaultColors.Aqua); }
    }

    internal static Brush PaletteBrush4
    {
        get { return new SolidColorBrush(DefaultColors.Aquamarine); }
    }

    internal static Brush PaletteBrush5
    {
        get { return new SolidColorBrush(DefaultColors.Azure); }
    }

    internal static Brush PaletteBrush6
    {
        get { return new SolidColorBrush(DefaultColors.Beige); }
    }

    internal static Brush PaletteBrush7
    {
        get { return new SolidColorBrush(DefaultColors.Bisque); }
    }

    /// <summary>
    /// Black falls alphabetically between Bisque (PaletteBrush7) and BlanchedAlmond (PaletteBrush8)
    /// but has a name instead of a number, which is why the palette numbers run on from 7 to 8 with
    /// no gap.
    /// </summary>
    internal static Brush Black
    {
        get { return new SolidColorBrush(DefaultColors.Black); }
    }

    internal static Brush PaletteBrush8
    {
        get { return new SolidColorBrush(DefaultColors.BlanchedAlmond); }
    }

    /// <summary>
    /// Blue is likewise named rather than numbered: PaletteBrush8 (BlanchedAlmond) is followed
    /// directly by PaletteBrush9 (BlueViolet).
    /// </summary>
    internal static Brush Blue
    {
        get { return new SolidColorBrush(DefaultColors.Blue); }
    }

    internal static Brush PaletteBrush9
    {
        get { return new SolidColorBrush(DefaultColors.BlueViolet); }
    }

    internal static Brush PaletteBrush10
    {
        get { return new SolidColorBrush(DefaultColors.Brown); }
    }

    internal static Brush PaletteBrush11
    {
        get { return new SolidColorBrush(DefaultColors.BurlyWood); }
    }

    internal static Brush PaletteBrush12
    {
        get { return new SolidColorBrush(DefaultColors.CadetBlue); }
    }

    internal static Brush PaletteBrush13
    {
        get { return new SolidColorBrush(DefaultColors.Chartreuse); }
    }

    internal static Brush PaletteBrush14
    {
        get { return new SolidColorBrush(DefaultColors.Chocolate); }
    }

    internal static Brush PaletteBrush15
    {
        get { return new SolidColorBrush(DefaultColors.Coral); }
    }

    internal static Brush CornflowerBlue
    {
        get { return new SolidColorBrush(DefaultColors.CornflowerBlue); }
    }

    internal static Brush PaletteBrush16
    {
        get { return new SolidColorBrush(DefaultColors.Cornsilk); }
    }

    internal static Brush PaletteBrush17
    {
        get { return new SolidColorBrush(DefaultColors.Crimson); }
    }

    /// <summary>
    /// Neighbouring numbers are alphabetical neighbours, not similar hues: PaletteBrush17 is
    /// Crimson, PaletteBrush18 is Cyan and PaletteBrush19 is DarkCyan.
    /// </summary>
    internal static Brush PaletteBrush18
    {
        get { return new SolidColorBrush(DefaultColors.Cyan); }
    }

    /// <summary>
    /// DarkBlue is the only Dark-prefixed color with its own name. Every other one, from DarkCyan
    /// to DarkViolet, is numbered in one unbroken run from 19 to 34.
    /// </summary>
    internal static Brush DarkBlue
    {
        get { return new SolidColorBrush(DefaultColors.DarkBlue); }
    }

    internal static Brush PaletteBrush19
    {
        get { return new SolidColorBrush(DefaultColors.DarkCyan); }
    }

    internal static Brush PaletteBrush20
    {
        get { return new SolidColorBrush(DefaultColors.DarkGoldenrod); }
    }

    internal static Brush PaletteBrush21
    {
        get { return new SolidColorBrush(DefaultColors.DarkGray); }
    }

    internal static Brush PaletteBrush22
    {
        get { return new SolidColorBrush(DefaultColors.DarkGreen); }
    }

    internal static Brush PaletteBrush23
    {
        get { return new SolidColorBrush(DefaultColors.DarkKhaki); }
    }

    internal static Brush PaletteBrush24
    {
        get { return new SolidColorBrush(DefaultColors.DarkMagenta); }
    }

    internal static Brush PaletteBrush25
    {
        get { return new SolidColorBrush(DefaultColors.DarkOliveGreen); }
    }

    internal static Brush PaletteBrush26
    {
        get { return new SolidColorBrush(DefaultColors.DarkOrange); }
    }

    internal static Brush PaletteBrush27
    {
        get { return new SolidColorBrush(DefaultColors.DarkOrchid); }
    }

    internal static Brush PaletteBrush28
    {
        get { return new SolidColorBrush(DefaultColors.DarkRed); }
    }

    internal static Brush PaletteBrush29
    {
        get { return new SolidColorBrush(DefaultColors.DarkSalmon); }
    }

    internal static Brush PaletteBrush30
    {
        get { return new SolidColorBrush(DefaultColors.DarkSeaGreen); }
    }

    internal static Brush PaletteBrush31
    {
        get { return new SolidColorBrush(DefaultColors.DarkSlateBlue); }
    }

    internal static Brush PaletteBrush32
    {
        get { return new SolidColorBrush(DefaultColors.DarkSlateGray); }
    }

    internal static Brush PaletteBrush33
    {
        get { return new SolidColorBrush(DefaultColors.DarkTurquoise); }
    }

    internal static Brush PaletteBrush34
    {
        get { return new SolidColorBrush(DefaultColors.DarkViolet); }
    }

    internal static Brush PaletteBrush35
    {
        get { return new SolidColorBrush(DefaultColors.DeepPink); }
    }

    internal static Brush PaletteBrush36
    {
        get { return new SolidColorBrush(DefaultColors.DeepSkyBlue); }
    }

    internal static Brush PaletteBrush37
    {
        get { return new SolidColorBrush(DefaultColors.DimGray); }
    }

    internal static Brush PaletteBrush38
    {
        get { return new SolidColorBrush(DefaultColors.DodgerBlue); }
    }

    internal static Brush PaletteBrush39
    {
        get { return new SolidColorBrush(DefaultColors.Firebrick); }
    }

    internal static Brush PaletteBrush40
    {
        get { return new SolidColorBrush(DefaultColors.FloralWhite); }
    }

    internal static Brush PaletteBrush41
    {
        get { return new SolidColorBrush(DefaultColors.ForestGreen); }
    }

    internal static Brush PaletteBrush42
    {
        get { return new SolidColorBrush(DefaultColors.Fuchsia); }
    }

    internal static Brush PaletteBrush43
    {
        get { return new SolidColorBrush(DefaultColors.Gainsboro); }
    }

    internal static Brush PaletteBrush44
    {
        get { return new SolidColorBrush(DefaultColors.GhostWhite); }
    }

    internal static Brush PaletteBrush45
    {
        get { return new SolidColorBrush(DefaultColors.Gold); }
    }

    internal static Brush PaletteBrush46
    {
        get { return new SolidColorBrush(DefaultColors.Goldenrod); }
    }

    /// <summary>
    /// Shades of gray are spread across the palette because the order follows names, not hue or
    /// lightness: DarkGray is 21, DarkSlateGray 32, DimGray 37, Gray 47, LightGray 65,
    /// LightSlateGray 70, Silver 118 and SlateGray 121.
    /// </summary>
    internal static Brush PaletteBrush47
    {
        get { return new SolidColorBrush(DefaultColors.Gray); }
    }

    internal static Brush PaletteBrush48
    {
        get { return new SolidColorBrush(DefaultColors.Green); }
    }

    internal static Brush PaletteBrush49
    {
        get { return new SolidColorBrush(DefaultColors.GreenYellow); }
    }

    internal static Brush PaletteBrush50
    {
        get { return new SolidColorBrush(DefaultColors.Honeydew); }
    }

    internal static Brush PaletteBrush51
    {
        get { return new SolidColorBrush(DefaultColors.HotPink); }
    }

    internal static Brush PaletteBrush52
    {
        get { return new SolidColorBrush(DefaultColors.IndianRed); }
    }

    internal static Brush PaletteBrush53
    {
        get { return new SolidColorBrush(DefaultColors.Indigo); }
    }

    internal static Brush PaletteBrush54
    {
        get { return new SolidColorBrush(DefaultColors.Ivory); }
    }

    internal static Brush PaletteBrush55
    {
        get { return new SolidColorBrush(DefaultColors.Khaki); }
    }

    internal static Brush PaletteBrush56
    {
        get { return new SolidColorBrush(DefaultColors.Lavender); }
    }

    internal static Brush PaletteBrush57
    {
        get { return new SolidColorBrush(DefaultColors.LavenderBlush); }
    }

    internal static Brush PaletteBrush58
    {
        get { return new SolidColorBrush(DefaultColors.LawnGreen); }
    }

    internal static Brush PaletteBrush59
    {
        get { return new SolidColorBrush(DefaultColors.LemonChiffon); }
    }

    /// <summary>
    /// The Light-prefixed colors form one block, from LightBlue at 60 to LightYellow at 72, with no
    /// named color inside it.
    /// </summary>
    internal static Brush PaletteBrush60
    {
        get { return new SolidColorBrush(DefaultColors.LightBlue); }
    }

    internal static Brush PaletteBrush61
    {
        get { return new SolidColorBrush(DefaultColors.LightCoral); }
    }

    internal static Brush PaletteBrush62
    {
        get { return new SolidColorBrush(DefaultColors.LightCyan); }
    }

    internal static Brush PaletteBrush63
    {
        get { return new SolidColorBrush(DefaultColors.LightGoldenrodYellow); }
    }

    /// <summary>
    /// LightGreen is numbered 64 and LightGray 65. This is the one pair among the numbered entries
    /// that does not follow strict alphabetical order, so a number cannot be worked out from the
    /// color name alone.
    /// </summary>
    internal static Brush PaletteBrush64
    {
        get { return new SolidColorBrush(DefaultColors.LightGreen); }
    }

    internal static Brush PaletteBrush65
    {
        get { return new SolidColorBrush(DefaultColors.LightGray); }
    }

    internal static Brush PaletteBrush66
    {
        get { return new SolidColorBrush(DefaultColors.LightPink); }
    }

    internal static Brush PaletteBrush67
    {
        get { return new SolidColorBrush(DefaultColors.LightSalmon); }
    }

    internal static Brush PaletteBrush68
    {
        get { return new SolidColorBrush(DefaultColors.LightSeaGreen); }
    }

    internal static Brush PaletteBrush69
    {
        get { return new SolidColorBrush(DefaultColors.LightSkyBlue); }
    }

    internal static Brush PaletteBrush70
    {
        get { return new SolidColorBrush(DefaultColors.LightSlateGray); }
    }

    internal static Brush PaletteBrush71
    {
        get { return new SolidColorBrush(DefaultColors.LightSteelBlue); }
    }

    internal static Brush PaletteBrush72
    {
        get { return new SolidColorBrush(DefaultColors.LightYellow); }
    }

    internal static Brush PaletteBrush73
    {
        get { return new SolidColorBrush(DefaultColors.Lime); }
    }

    internal static Brush PaletteBrush74
    {
        get { return new SolidColorBrush(DefaultColors.LimeGreen); }
    }

    internal static Brush PaletteBrush75
    {
        get { return new SolidColorBrush(DefaultColors.Linen); }
    }

    internal static Brush PaletteBrush76
    {
        get { return new SolidColorBrush(DefaultColors.Magenta); }
    }

    internal static Brush PaletteBrush77
    {
        get { return new SolidColorBrush(DefaultColors.Maroon); }
    }

    internal static Brush PaletteBrush78
    {
        get { return new SolidColorBrush(DefaultColors.MediumAquamarine); }
    }

    internal static Brush PaletteBrush79
    {
        get { return new SolidColorBrush(DefaultColors.MediumBlue); }
    }

    internal static Brush PaletteBrush80
    {
        get { return new SolidColorBrush(DefaultColors.MediumOrchid); }
    }

    internal static Brush PaletteBrush81
    {
        get { return new SolidColorBrush(DefaultColors.MediumPurple); }
    }

    internal static Brush PaletteBrush82
    {
        get { return new SolidColorBrush(DefaultColors.MediumSeaGreen); }
    }

    internal static Brush PaletteBrush83
    {
        get { return new SolidColorBrush(DefaultColors.MediumSlateBlue); }
    }

    internal static Brush PaletteBrush84
    {
        get { return new SolidColorBrush(DefaultColors.MediumSpringGreen); }
    }

    internal static Brush PaletteBrush85
    {
        get { return new SolidColorBrush(DefaultColors.MediumTurquoise); }
    }

    internal static Brush PaletteBrush86
    {
        get { return new SolidColorBrush(DefaultColors.MediumVioletRed); }
    }

    internal static Brush PaletteBrush87
    {
        get { return new SolidColorBrush(DefaultColors.MidnightBlue); }
    }

    internal static Brush PaletteBrush88
    {
        get { return new SolidColorBrush(DefaultColors.MintCream); }
    }

    internal static Brush PaletteBrush89
    {
        get { return new SolidColorBrush(DefaultColors.MistyRose); }
    }

    internal static Brush PaletteBrush90
    {
        get { return new SolidColorBrush(DefaultColors.Moccasin); }
    }

    internal static Brush PaletteBrush91
    {
        get { return new SolidColorBrush(DefaultColors.NavajoWhite); }
    }

    internal static Brush PaletteBrush92
    {
        get { return new SolidColorBrush(DefaultColors.Navy); }
    }

    internal static Brush PaletteBrush93
    {
        get { return new SolidColorBrush(DefaultColors.OldLace); }
    }

    internal static Brush PaletteBrush94
    {
        get { return new SolidColorBrush(DefaultColors.Olive); }
    }

    internal static Brush PaletteBrush95
    {
        get { return new SolidColorBrush(DefaultColors.OliveDrab); }
    }

    internal static Brush PaletteBrush96
    {
        get { return new SolidColorBrush(DefaultColors.Orange); }
    }

    internal static Brush PaletteBrush97
    {
        get { return new SolidColorBrush(DefaultColors.OrangeRed); }
    }

    internal static Brush PaletteBrush98
    {
        get { return new SolidColorBrush(DefaultColors.Orchid); }
    }

    internal static Brush PaletteBrush99
    {
        get { return new SolidColorBrush(DefaultColors.PaleGoldenrod); }
    }

    internal static Brush PaletteBrush100
    {
        get { return new SolidColorBrush(DefaultColors.PaleGreen); }
    }

    internal static Brush PaletteBrush101
    {
        get { return new SolidColorBrush(DefaultColors.PaleTurquoise); }
    }

    internal static Brush PaletteBrush102
    {
        get { return new SolidColorBrush(DefaultColors.PaleVioletRed); }
    }

    internal static Brush PaletteBrush103
    {
        get { return new SolidColorBrush(DefaultColors.PapayaWhip); }
    }

    internal static Brush PaletteBrush104
    {
        get { return new SolidColorBrush(DefaultColors.PeachPuff); }
    }

    internal static Brush PaletteBrush105
    {
        get { return new SolidColorBrush(DefaultColors.Peru); }
    }

    internal static Brush PaletteBrush106
    {
        get { return new SolidColorBrush(DefaultColors.Pink); }
    }

    internal static Brush PaletteBrush107
    {
        get { return new SolidColorBrush(DefaultColors.Plum); }
    }

    internal static Brush PaletteBrush108
    {
        get { return new SolidColorBrush(DefaultColors.PowderBlue); }
    }

    internal static Brush PaletteBrush109
    {
        get { return new SolidColorBrush(DefaultColors.Purple); }
    }

    /// <summary>
    /// Red is the last color with its own name in alphabetical order, coming after PaletteBrush109
    /// (Purple). The next entry, RosyBrown, is numbered 110.
    /// </summary>
    internal static Brush Red
    {
        get { return new SolidColorBrush(DefaultColors.Red); }
    }

    internal static Brush PaletteBrush110
    {
        get { return new SolidColorBrush(DefaultColors.RosyBrown); }
    }

    internal static Brush PaletteBrush111
    {
        get { return new SolidColorBrush(DefaultColors.RoyalBlue); }
    }

    internal static Brush PaletteBrush112
    {
        get { return new SolidColorBrush(DefaultColors.SaddleBrown); }
    }

    internal static Brush PaletteBrush113
    {
        get { return new SolidColorBrush(DefaultColors.Salmon); }
    }

    internal static Brush PaletteBrush114
    {
        get { return new SolidColorBrush(DefaultColors.SandyBrown); }
    }

    internal static Brush PaletteBrush115
    {
        get { return new SolidColorBrush(DefaultColors.SeaGreen); }
    }

    internal static Brush PaletteBrush116
    {
        get { return new SolidColorBrush(DefaultColors.SeaShell); }
    }

    internal static Brush PaletteBrush117
    {
        get { return new SolidColorBrush(DefaultColors.Sienna); }
    }

    internal static Brush PaletteBrush118
    {
        get { return new SolidColorBrush(DefaultColors.Silver); }
    }

    internal static Brush PaletteBrush119
    {
        get { return new SolidColorBrush(DefaultColors.SkyBlue); }
    }

    internal static Brush PaletteBrush120
    {
        get { return new SolidColorBrush(DefaultColors.SlateBlue); }
    }

    internal static Brush PaletteBrush121
    {
        get { return new SolidColorBrush(DefaultColors.SlateGray); }
    }

    internal static Brush PaletteBrush122
    {
        get { return new SolidColorBrush(DefaultColors.Snow); }
    }

    internal static Brush PaletteBrush123
    {
        get { return new SolidColorBrush(DefaultColors.SpringGreen); }
    }

    internal static Brush PaletteBrush124
    {
        get { return new SolidColorBrush(DefaultColors.SteelBlue); }
    }

    internal static Brush PaletteBrush125
    {
        get { return new SolidColorBrush(DefaultColors.Tan); }
    }

    internal static Brush PaletteBrush126
    {
        get { return new SolidColorBrush(DefaultColors.Teal); }
    }

    internal static Brush PaletteBrush127
    {
        get { return new SolidColorBrush(DefaultColors.Thistle); }
    }

    internal static Brush PaletteBrush128
    {
        get { return new SolidColorBrush(DefaultColors.Tomato); }
    }

    /// <summary>
    /// Transparent falls alphabetically between Tomato (PaletteBrush128) and Turquoise, but it is
    /// named and listed first in the class. Turquoise therefore takes 129 directly after Tomato.
    /// </summary>
    internal static Brush PaletteBrush129
    {
        get { return new SolidColorBrush(DefaultColors.Turquoise); }
    }

    internal static Brush PaletteBrush130
    {
        get { return new SolidColorBrush(DefaultColors.Violet); }
    }

    internal static Brush PaletteBrush131
    {
        get { return new SolidColorBrush(DefaultColors.Wheat); }
    }

    /// <summary>
    /// White and WhiteSmoke are numbered entries, 132 and 133, even though Black has a named
    /// property. A white brush is reached only through PaletteBrush132.
    /// </summary>
    internal static Brush PaletteBrush132
    {
        get { return new SolidColorBrush(DefaultColors.White); }
    }

    internal static Brush PaletteBrush133
    {
        get { return new SolidColorBrush(DefaultColors.WhiteSmoke); }
    }

    internal static Brush PaletteBrush134
    {
        get { return new SolidColorBrush(DefaultColors.Yellow); }
    }

    /// <summary>
    /// YellowGreen is the last of 141 colors in name order. Taking away the six named colors gives
    /// 141 - 6 = 135, so 135 is the highest palette number.
    /// </summary>
    internal static Brush PaletteBrush135
    {
        get { return new SolidColorBrush(DefaultColors.YellowGreen); }
    }
}
