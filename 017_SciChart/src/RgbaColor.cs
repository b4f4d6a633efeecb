/// <summary>
/// Holds a colour as four byte channels and converts it to and from other forms: 0-255 integers cut
/// to a byte, 0-1 doubles or FloatColor scaled by 255 and rounded, and packed ARGB or RGB integers.
/// It adds arithmetic that saturates at 0 and 255, two fixed-point blends, a gamma remap and named
/// opaque colours built once in the static constructor. It implements IColorValue, reaching the red
/// and blue channels through Red2 and Blue2.
/// </summary>
struct RgbaColor : IColorValue
{
	/// <summary>
	/// The shift of 8 and scale of 256 match the literal &gt;&gt; 8 used in BlendTowards and
	/// AddScaled.
	/// </summary>
	public const int ShiftBits = 8;
	public const int ScaleOne = 256;
	public const int ChannelMax = 255;
	public const int ShiftCount = 8;
	public const int ScaleFull = 256;
	public const int ChannelLimit = 255;

	/// <summary>
	/// With the default sequential struct layout the channels sit in memory as blue, green, red,
	/// alpha, and GetHashCode feeds them in that order.
	/// </summary>
	public byte ByteBlue;
	public byte ByteGreen;
	public byte ByteRed;
	public byte ByteAlpha;
	public static readonly RgbaColor White;
	public static readonly RgbaColor LightGray;
	public static readonly RgbaColor Gray;
	public static readonly RgbaColor Black;
	public static readonly RgbaColor Red;
	public static readonly RgbaColor Orange;
	public static readonly RgbaColor Lime;
	public static readonly RgbaColor Blue;
	public static readonly RgbaColor Indigo;
	public static readonly RgbaColor DarkViolet;
	public static readonly RgbaColor Aqua;
	public static readonly RgbaColor Magenta;
	public static readonly RgbaColor Yellow;
	public static readonly RgbaColor YellowGreen;

	/// <summary>
	/// The setter keeps only the low 8 bits in the default unchecked context, so 256 stores 0 and
	/// -1 stores 255; the other channel setters do the same.
	/// </summary>
	public int Red2
	{
		get
		{
			return ByteRed;
		}
		set
		{
			ByteRed = (byte)value;
		}
	}

	public int Green
	{
		get
		{
			return ByteGreen;
		}
		set
		{
			ByteGreen = (byte)value;
		}
	}

	public int Blue2
	{
		get
		{
			return ByteBlue;
		}
		set
		{
			ByteBlue = (byte)value;
		}
	}

	public int Alpha
	{
		get
		{
			return ByteAlpha;
		}
		set
		{
			ByteAlpha = (byte)value;
		}
	}

	// The static colours Red and Blue take the plain names, so the channels reach IColorValue
	// through these.
	int IColorValue.Red { get { return Red2; } set { Red2 = value; } }

	int IColorValue.Blue { get { return Blue2; } set { Blue2 = value; } }

	public RgbaColor(int red, int green, int blue)
		: this(red, green, blue, 255)
	{
	}

	/// <summary>
	/// Each int goes through the same byte cast as the setters, so out-of-range values wrap rather
	/// than clamp.
	/// </summary>
	public RgbaColor(int red, int green, int blue, int alpha)
	{
		ByteRed = (byte)red;
		ByteGreen = (byte)green;
		ByteAlpha = (byte)alpha;
		ByteBlue = (byte)blue;
	}

	/// <summary>
	/// Inputs are fractions of full intensity, so 1.0 becomes 255 and 0.0 becomes 0.
	/// </summary>
	public RgbaColor(double red, double green, double blue, double alpha)
	{
		ByteRed = (byte)ArrayOps.RoundToUInt(red * 255.0);
		ByteBlue = (byte)ArrayOps.RoundToUInt(blue * 255.0);
		ByteGreen = (byte)ArrayOps.RoundToUInt(green * 255.0);
		ByteAlpha = (byte)ArrayOps.RoundToUInt(alpha * 255.0);
	}

	/// <summary>
	/// Alpha is set to 255, so the colour is fully opaque.
	/// </summary>
	public RgbaColor(double red, double green, double blue)
	{
		ByteRed = (byte)ArrayOps.RoundToUInt(red * 255.0);
		ByteBlue = (byte)ArrayOps.RoundToUInt(blue * 255.0);
		ByteGreen = (byte)ArrayOps.RoundToUInt(green * 255.0);
		ByteAlpha = byte.MaxValue;
	}

	/// <summary>
	/// The alpha argument replaces whatever alpha the FloatColor carries.
	/// </summary>
	public RgbaColor(FloatColor color, double alpha)
	{
		ByteRed = (byte)ArrayOps.RoundToUInt(color.RedChannel * 255.0);
		ByteAlpha = (byte)ArrayOps.RoundToUInt(alpha * 255.0);
		ByteBlue = (byte)ArrayOps.RoundToUInt(color.BlueChannel * 255.0);
		ByteGreen = (byte)ArrayOps.RoundToUInt(color.GreenChannel * 255.0);
	}

	public RgbaColor(RgbaColor other)
		: this(other, other.ByteAlpha)
	{
	}

	public RgbaColor(RgbaColor color, int alpha)
	{
		ByteRed = color.ByteRed;
		ByteGreen = color.ByteGreen;
		ByteAlpha = (byte)alpha;
		ByteBlue = color.ByteBlue;
	}

	/// <summary>
	/// Reads 0xAARRGGBB, so 0x80FF0000 gives alpha 128, red 255, green 0 and blue 0.
	/// </summary>
	public RgbaColor(uint argb)
	{
		ByteRed = (byte)((argb >> 16) & 0xFF);
		ByteGreen = (byte)((argb >> 8) & 0xFF);
		ByteBlue = (byte)(argb & 0xFF);
		ByteAlpha = (byte)((argb >> 24) & 0xFF);
	}

	public RgbaColor(FloatColor color)
	{
		ByteRed = (byte)ArrayOps.RoundToUInt(color.RedChannel * 255.0);
		ByteGreen = (byte)ArrayOps.RoundToUInt(color.GreenChannel * 255.0);
		ByteAlpha = (byte)ArrayOps.RoundToUInt(color.AlphaChannel * 255.0);
		ByteBlue = (byte)ArrayOps.RoundToUInt(color.BlueChannel * 255.0);
	}

	public static bool operator ==(RgbaColor a, RgbaColor b)
	{
		return a.ByteRed == b.ByteRed && a.ByteGreen == b.ByteGreen && a.ByteBlue == b.ByteBlue && a.ByteAlpha == b.ByteAlpha;
	}

	public static bool operator !=(RgbaColor a, RgbaColor b)
	{
		return a.ByteRed != b.ByteRed || a.ByteGreen != b.ByteGreen || a.ByteBlue != b.ByteBlue || a.ByteAlpha != b.ByteAlpha;
	}

	/// <summary>
	/// Only a boxed RgbaColor can compare equal; any other IColorValue returns false even with the
	/// same channels.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null || !(obj.GetType() == typeof(RgbaColor)))
		{
			return false;
		}
		return this == (RgbaColor)obj;
	}

	public override int GetHashCode()
	{
		return new Quartet<byte, byte, byte, byte>(ByteBlue, ByteGreen, ByteRed, ByteAlpha).GetHashCode();
	}

	public FloatColor ToFloatColor()
	{
		return new FloatColor(ByteRed / 255f, ByteGreen / 255f, ByteBlue / 255f, ByteAlpha / 255f);
	}

	public RgbaColor ToRgba()
	{
		return this;
	}

	/// <summary>
	/// amount is turned into a weight out of 256, and each channel moves by its difference times
	/// that weight, shifted right 8. Red 100 toward 200 at 0.5: weight 128, 100 * 128 &gt;&gt; 8 =
	/// 50, giving 150. An amount of 1.0 gives weight 256 and lands exactly on the target.
	/// </summary>
	public RgbaColor BlendTowards(RgbaColor target, double amount)
	{
		RgbaColor blended = default(RgbaColor);
		int weight = ArrayOps.RoundToUInt(amount * 256.0);
		blended.Red2 = (byte)(Red2 + ((target.Red2 - Red2) * weight >> 8));
		blended.Green = (byte)(Green + ((target.Green - Green) * weight >> 8));
		blended.Blue2 = (byte)(Blue2 + ((target.Blue2 - Blue2) * weight >> 8));
		blended.Alpha = (byte)(Alpha + ((target.Alpha - Alpha) * weight >> 8));
		return blended;
	}

	/// <summary>
	/// Each sum saturates at 255, so 200 + 100 gives 255.
	/// </summary>
	public static RgbaColor operator +(RgbaColor A, RgbaColor B)
	{
		RgbaColor result = default(RgbaColor);
		result.ByteRed = (byte)((A.ByteRed + B.ByteRed <= 255) ? (A.ByteRed + B.ByteRed) : 255);
		result.ByteGreen = (byte)((A.ByteGreen + B.ByteGreen <= 255) ? (A.ByteGreen + B.ByteGreen) : 255);
		result.ByteBlue = (byte)((A.ByteBlue + B.ByteBlue <= 255) ? (A.ByteBlue + B.ByteBlue) : 255);
		result.ByteAlpha = (byte)((A.ByteAlpha + B.ByteAlpha <= 255) ? (A.ByteAlpha + B.ByteAlpha) : 255);
		return result;
	}

	/// <summary>
	/// Each colour channel stops at 0, and alpha is set to 255 rather than subtracted.
	/// </summary>
	public static RgbaColor operator -(RgbaColor A, RgbaColor B)
	{
		RgbaColor result = default(RgbaColor);
		result.ByteRed = (byte)((A.ByteRed - B.ByteRed >= 0) ? (A.ByteRed - B.ByteRed) : 0);
		result.ByteGreen = (byte)((A.ByteGreen - B.ByteGreen >= 0) ? (A.ByteGreen - B.ByteGreen) : 0);
		result.ByteBlue = (byte)((A.ByteBlue - B.ByteBlue >= 0) ? (A.ByteBlue - B.ByteBlue) : 0);
		result.ByteAlpha = byte.MaxValue;
		return result;
	}

	/// <summary>
	/// Alpha is scaled along with the colour channels, and the product is rounded back through the
	/// FloatColor constructor.
	/// </summary>
	public static RgbaColor operator *(RgbaColor A, double doubleB)
	{
		FloatColor color = default(FloatColor);
		float floatB = (float)doubleB;
		color.RedChannel = A.ByteRed / 255f * floatB;
		color.GreenChannel = A.ByteGreen / 255f * floatB;
		color.BlueChannel = A.ByteBlue / 255f * floatB;
		color.AlphaChannel = A.ByteAlpha / 255f * floatB;
		return new RgbaColor(color);
	}

	/// <summary>
	/// Below full cover, each source channel is scaled by cover / 256 with +127 for rounding before
	/// a saturating add. Source red 200 at cover 128: (25600 + 127) &gt;&gt; 8 = 100, and a
	/// destination red of 180 becomes 280, capped at 255. At cover 255 an opaque source replaces
	/// this colour outright, and a translucent one is added unscaled.
	/// </summary>
	public void AddScaled(RgbaColor source, int cover)
	{
		int red;
		int green;
		int blue;
		if (cover != 255)
		{
			red = ByteRed + (source.ByteRed * cover + 127 >> 8);
			if (red > 255)
			{
				red = 255;
			}
			ByteRed = (byte)red;
			green = ByteGreen + (source.ByteGreen * cover + 127 >> 8);
			if (green > 255)
			{
				green = 255;
			}
			ByteGreen = (byte)green;
			blue = ByteBlue + (source.ByteBlue * cover + 127 >> 8);
			if (blue > 255)
			{
				blue = 255;
			}
			ByteBlue = (byte)blue;
			int alpha = ByteAlpha + (source.ByteAlpha * cover + 127 >> 8);
			if (alpha > 255)
			{
				alpha = 255;
			}
			ByteAlpha = (byte)alpha;
			return;
		}
		if (source.ByteAlpha == 255)
		{
			this = source;
			return;
		}
		red = ByteRed + source.ByteRed;
		if (red > 255)
		{
			red = 255;
		}
		ByteRed = (byte)red;
		green = ByteGreen + source.ByteGreen;
		if (green > 255)
		{
			green = 255;
		}
		ByteGreen = (byte)green;
		blue = ByteBlue + source.ByteBlue;
		if (blue > 255)
		{
			blue = 255;
		}
		ByteBlue = (byte)blue;
		// The blue variable is reused here to hold the alpha sum.
		blue = ByteAlpha + source.ByteAlpha;
		if (blue > 255)
		{
			blue = 255;
		}
		ByteAlpha = (byte)blue;
	}

	/// <summary>
	/// Only red, green and blue pass through the curve; alpha is left as it was.
	/// </summary>
	public void MapChannels(GammaCurve gammaCurve)
	{
		Red2 = gammaCurve.GetForward(ByteRed);
		Blue2 = gammaCurve.GetForward(ByteBlue);
		Green = gammaCurve.GetForward(ByteGreen);
	}

	/// <summary>
	/// Returns transparent black boxed as an IColorValue.
	/// </summary>
	public static IColorValue Empty()
	{
		return new RgbaColor(0, 0, 0, 0);
	}

	/// <summary>
	/// Reads 0xRRGGBB and ignores the top byte, so 0x336699 gives 51, 102 and 153 with alpha 255.
	/// </summary>
	public static RgbaColor FromRgb(int rgb)
	{
		return new RgbaColor((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
	}

	/// <summary>
	/// Both sides are scaled by the float operator, so alpha is mixed too, and the two parts are
	/// joined with the saturating + operator.
	/// </summary>
	public RgbaColor Lerp(RgbaColor other, double amount)
	{
		return new RgbaColor(this) * (1.0 - amount) + other * amount;
	}

	/// <summary>
	/// Every named colour is built with alpha 255.
	/// </summary>
	static RgbaColor()
	{
		White = new RgbaColor(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
		LightGray = new RgbaColor(225, 225, 225, byte.MaxValue);
		Gray = new RgbaColor(125, 125, 125, byte.MaxValue);
		Black = new RgbaColor(0, 0, 0, byte.MaxValue);
		Red = new RgbaColor(byte.MaxValue, 0, 0, byte.MaxValue);
		Orange = new RgbaColor(byte.MaxValue, 127, 0, byte.MaxValue);
		Lime = new RgbaColor(0, byte.MaxValue, 0, byte.MaxValue);
		Blue = new RgbaColor(0, 0, byte.MaxValue, byte.MaxValue);
		Indigo = new RgbaColor(75, 0, 130, byte.MaxValue);
		DarkViolet = new RgbaColor(143, 0, byte.MaxValue, byte.MaxValue);
		Aqua = new RgbaColor(0, byte.MaxValue, byte.MaxValue, byte.MaxValue);
		Magenta = new RgbaColor(byte.MaxValue, 0, byte.MaxValue, byte.MaxValue);
		Yellow = new RgbaColor(byte.MaxValue, byte.MaxValue, 0, byte.MaxValue);
		YellowGreen = new RgbaColor(154, 205, 50, byte.MaxValue);
	}
}
