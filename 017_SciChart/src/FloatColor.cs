/*
 * Holds an RGBA colour as four float channels that are nominally 0 to 1, converts them to and from
 * 0–255 integers, and provides per-channel arithmetic, blending, alpha handling and a
 * visible-spectrum wavelength mapping. The factory methods build a straight colour and then
 * premultiply its RGB by alpha in place, while `Unpremultiply` divides it back out, so callers
 * must track which form a value is in. The instance methods that return `FloatColor` change the
 * struct itself and return a copy of the result. The integer properties feed `ToRgba`, and
 * `BlendTowards` goes through `RgbaColor` in the other direction.
 */
using System;
using SciChart.Data.Model;

internal struct FloatColor : IColorValue
{
    private const int ChannelBits = 8;
    private const int ChannelLevels = 256;
    private const int ChannelMax = 255;
    public float RedChannel;
    public float GreenChannel;
    public float BlueChannel;
    public float AlphaChannel;

    public int RedByte
    {
        get
        {
            // Scales the 0–1 float channel to 0–255 and rounds it; a channel of 0.5 gives 127.5
            // before rounding. Values outside 0–1 are not clamped here before the call.
            return ArrayOps.RoundToUInt(RedChannel * 255);
        }
        set
        {
            // The float cast keeps the fraction; 128 becomes about 0.50196, and reading it back
            // gives 128 again.
            RedChannel = (float)value / 255;
        }
    }

    public int GreenByte
    {
        get
        {
            return ArrayOps.RoundToUInt(GreenChannel * 255);
        }
        set
        {
            GreenChannel = (float)value / 255;
        }
    }

    public int BlueByte
    {
        get
        {
            return ArrayOps.RoundToUInt(BlueChannel * 255);
        }
        set
        {
            BlueChannel = (float)value / 255;
        }
    }

    public int AlphaByte
    {
        get
        {
            return ArrayOps.RoundToUInt(AlphaChannel * 255);
        }
        set
        {
            AlphaChannel = (float)value / 255;
        }
    }

    /// <summary>
    /// The explicit interface members route the integer channel view through the same byte
    /// properties, so both views share one conversion.
    /// </summary>
    int IColorValue.Red { get { return RedByte; } set { RedByte = value; } }

    int IColorValue.Green { get { return GreenByte; } set { GreenByte = value; } }

    int IColorValue.Blue { get { return BlueByte; } set { BlueByte = value; } }

    int IColorValue.Alpha { get { return AlphaByte; } set { AlphaByte = value; } }

    public static readonly FloatColor White;

    public static readonly FloatColor Black;

    public static readonly FloatColor Red;

    public static readonly FloatColor Green;

    public static readonly FloatColor Blue;

    public static readonly FloatColor Cyan;

    public static readonly FloatColor Magenta;

    public static readonly FloatColor Yellow;

    public FloatColor(double red, double green, double blue)
        : this(red, green, blue, 1.0)
    {
    }

    /// <summary>
    /// Each double is narrowed to float, so very small differences between double inputs can be
    /// lost.
    /// </summary>
    public FloatColor(double red, double green, double blue, double alpha)
    {
        this.RedChannel = (float)red;
        this.AlphaChannel = (float)alpha;
        this.GreenChannel = (float)green;
        this.BlueChannel = (float)blue;
    }

    public FloatColor(float red, float green, float blue)
        : this(red, green, blue, 1f)
    {
    }

    public FloatColor(float red, float green, float blue, float alpha)
    {
        this.RedChannel = red;
        this.AlphaChannel = alpha;
        this.GreenChannel = green;
        this.BlueChannel = blue;
    }

    public FloatColor(FloatColor color)
        : this(color, color.AlphaChannel)
    {
    }

    /// <summary>
    /// Copies RGB from `color` but takes `alpha` as given, without premultiplying or clamping.
    /// </summary>
    public FloatColor(FloatColor color, float alpha)
    {
        this.RedChannel = color.RedChannel;
        this.AlphaChannel = alpha;
        this.GreenChannel = color.GreenChannel;
        this.BlueChannel = color.BlueChannel;
    }

    public FloatColor(float wavelength)
        : this(wavelength, 1f)
    {
    }

    /// <summary>
    /// Assigning to `this` lets the wavelength mapping in `FromWavelengthWithGamma` serve as a
    /// constructor body, with alpha left at 1.
    /// </summary>
    public FloatColor(float wavelength, float gamma)
    {
        this = FloatColor.FromWavelengthWithGamma(wavelength, gamma);
    }

    /// <summary>
    /// Channels are compared with exact float equality, so colours that differ only by rounding are
    /// unequal, and a channel holding NaN makes a colour unequal even to itself.
    /// </summary>
    public static bool operator ==(FloatColor a, FloatColor b)
    {
        if (a.RedChannel == b.RedChannel && a.GreenChannel == b.GreenChannel)
        {
            if (a.AlphaChannel == b.AlphaChannel)
            {
                return a.BlueChannel == b.BlueChannel;
            }
            return false;
        }
        return false;
    }

    public static bool operator !=(FloatColor a, FloatColor b)
    {
        // Gives exactly the negation of `==` for the same four channels.
        if (a.RedChannel == b.RedChannel && a.GreenChannel == b.GreenChannel && a.AlphaChannel == b.AlphaChannel)
        {
            return a.BlueChannel != b.BlueChannel;
        }
        return true;
    }

    public override bool Equals(object obj)
    {
        return obj is FloatColor && this == (FloatColor)obj;
    }

    public override int GetHashCode()
    {
        // Hashes the same four fields that `==` compares, so colours that differ in any channel's
        // value will usually hash differently.
        return new Quartet<float, float, float, float>(this.BlueChannel, this.GreenChannel, this.RedChannel, this.AlphaChannel).GetHashCode();
    }

    public RgbaColor ToRgba()
    {
        return new RgbaColor(this.RedByte, this.GreenByte, this.BlueByte, this.AlphaByte);
    }

    public FloatColor ToFloatColor()
    {
        return this;
    }

    /// <summary>
    /// This operator and the ones below work channel by channel, alpha included, with no clamping.
    /// A sum can exceed 1, and dividing by a zero channel yields an IEEE infinity or NaN rather
    /// than an exception.
    /// </summary>
    public static FloatColor operator +(FloatColor A, FloatColor B)
    {
        FloatColor result = default(FloatColor);
        result.AlphaChannel = A.AlphaChannel + B.AlphaChannel;
        result.GreenChannel = A.GreenChannel + B.GreenChannel;
        result.BlueChannel = A.BlueChannel + B.BlueChannel;
        result.RedChannel = A.RedChannel + B.RedChannel;
        return result;
    }

    public static FloatColor operator -(FloatColor A, FloatColor B)
    {
        FloatColor result = default(FloatColor);
        result.RedChannel = A.RedChannel - B.RedChannel;
        result.GreenChannel = A.GreenChannel - B.GreenChannel;
        result.BlueChannel = A.BlueChannel - B.BlueChannel;
        result.AlphaChannel = A.AlphaChannel - B.AlphaChannel;
        return result;
    }

    public static FloatColor operator *(FloatColor A, FloatColor B)
    {
        FloatColor result = default(FloatColor);
        result.RedChannel = A.RedChannel * B.RedChannel;
        result.AlphaChannel = A.AlphaChannel * B.AlphaChannel;
        result.BlueChannel = A.BlueChannel * B.BlueChannel;
        result.GreenChannel = A.GreenChannel * B.GreenChannel;
        return result;
    }

    public static FloatColor operator /(FloatColor A, FloatColor B)
    {
        FloatColor result = default(FloatColor);
        result.RedChannel = A.RedChannel / B.RedChannel;
        result.AlphaChannel = A.AlphaChannel / B.AlphaChannel;
        result.BlueChannel = A.BlueChannel / B.BlueChannel;
        result.GreenChannel = A.GreenChannel / B.GreenChannel;
        return result;
    }

    public static FloatColor operator /(FloatColor A, float B)
    {
        FloatColor result = default(FloatColor);
        result.BlueChannel = A.BlueChannel / B;
        result.GreenChannel = A.GreenChannel / B;
        result.RedChannel = A.RedChannel / B;
        result.AlphaChannel = A.AlphaChannel / B;
        return result;
    }

    public static FloatColor operator /(FloatColor A, double doubleB)
    {
        FloatColor result = default(FloatColor);
        float B = (float)doubleB;
        result.BlueChannel = A.BlueChannel / B;
        result.GreenChannel = A.GreenChannel / B;
        result.AlphaChannel = A.AlphaChannel / B;
        result.RedChannel = A.RedChannel / B;
        return result;
    }

    public static FloatColor operator *(FloatColor A, float B)
    {
        FloatColor result = default(FloatColor);
        result.AlphaChannel = A.AlphaChannel * B;
        result.GreenChannel = A.GreenChannel * B;
        result.RedChannel = A.RedChannel * B;
        result.BlueChannel = A.BlueChannel * B;
        return result;
    }

    public static FloatColor operator *(FloatColor A, double doubleB)
    {
        FloatColor result = default(FloatColor);
        float B = (float)doubleB;
        result.RedChannel = A.RedChannel * B;
        result.BlueChannel = A.BlueChannel * B;
        result.GreenChannel = A.GreenChannel * B;
        result.AlphaChannel = A.AlphaChannel * B;
        return result;
    }

    /// <summary>
    /// Mutates the struct, so calling this on a copy, such as a readonly static field, leaves the
    /// original unchanged.
    /// </summary>
    public void SetZero()
    {
        this.RedChannel = (this.GreenChannel = (this.BlueChannel = (this.AlphaChannel = 0f)));
    }

    public FloatColor ZeroAlpha()
    {
        this.AlphaChannel = 0f;
        return this;
    }

    /// <summary>
    /// Clamps to the 0–1 range before storing: -0.2 becomes 0 and 1.5 becomes 1. NaN fails both
    /// tests and is stored unchanged.
    /// </summary>
    public FloatColor SetAlpha(float alpha)
    {
        if ((double)alpha < 0.0)
        {
            alpha = 0f;
        }
        else if ((double)alpha > 1.0)
        {
            alpha = 1f;
        }

        this.AlphaChannel = alpha;
        return this;
    }

    public float GetAlpha()
    {
        return this.AlphaChannel;
    }

    /// <summary>
    /// Multiplies RGB by alpha and leaves alpha itself alone. For example, (1, 0.5, 0, 0.5) becomes
    /// (0.5, 0.25, 0, 0.5). Calling it twice multiplies by alpha twice.
    /// </summary>
    public FloatColor Premultiply()
    {
        this.RedChannel *= this.AlphaChannel;
        this.GreenChannel *= this.AlphaChannel;
        this.BlueChannel *= this.AlphaChannel;
        return this;
    }

    /// <summary>
    /// A non-positive alpha or scale zeroes all four channels.
    /// </summary>
    public FloatColor ScaleRgb(float scale)
    {
        if (this.AlphaChannel <= 0.0 || (double)scale <= 0.0)
        {
            this.AlphaChannel = 0f;
            this.BlueChannel = 0f;
            this.GreenChannel = 0f;
            this.RedChannel = 0f;
        }
        else
        {
            // Trace for RGB (0.2, 0.4, 0.6), alpha 0.5 and scale 1: the factor is 2, so RGB
            // becomes (0.4, 0.8, 1.2) and alpha is set to 2.
            scale /= this.AlphaChannel;
            this.BlueChannel *= scale;
            this.GreenChannel *= scale;
            this.RedChannel *= scale;
            this.AlphaChannel = scale;
        }
        return this;
    }

    public FloatColor Unpremultiply()
    {
        // Alpha 0 would divide by zero, so RGB is forced to black instead; this keeps the result
        // finite.
        if (this.AlphaChannel == 0f)
        {
            this.BlueChannel = 0f;
            this.GreenChannel = 0f;
            this.RedChannel = 0f;
        }
        else
        {
            // Multiplying by a single reciprocal reverses `Premultiply`. For example, (0.5, 0.25,
            // 0, 0.5) goes back to (1, 0.5, 0, 0.5).
            float factor = 1f / this.AlphaChannel;
            this.GreenChannel *= factor;
            this.RedChannel *= factor;
            this.BlueChannel *= factor;
        }
        return this;
    }

    public RgbaColor BlendTowards(RgbaColor target, double fraction)
    {
        FloatColor result = default(FloatColor);
        FloatColor end = target.ToFloatColor();
        // Linear interpolation on all four channels, with `fraction` not clamped. With red 0.2, a
        // target red of 0.6 and fraction 0.25, red becomes 0.2 + 0.4 × 0.25 = 0.3. Values above 1
        // or below 0 then go through the byte conversion as they are.
        result.AlphaChannel = (float)(this.AlphaChannel + (double)(end.AlphaChannel - this.AlphaChannel) * fraction);
        result.RedChannel = (float)(this.RedChannel + (double)(end.RedChannel - this.RedChannel) * fraction);
        result.BlueChannel = (float)(this.BlueChannel + (double)(end.BlueChannel - this.BlueChannel) * fraction);
        result.GreenChannel = (float)(this.GreenChannel + (double)(end.GreenChannel - this.GreenChannel) * fraction);
        return result.ToRgba();
    }

    public static IColorValue Transparent()
    {
        // Returns the colour boxed as the interface type, with all channels zero.
        return new FloatColor(0f, 0f, 0f, 0f);
    }

    public static FloatColor FromWavelength(float wavelength)
    {
        return FloatColor.FromWavelengthWithGamma(wavelength, 1f);
    }

    /// <summary>
    /// Builds a colour from a wavelength. Below 380 and above 780, every branch is skipped and the
    /// colour stays black with alpha 1.
    /// </summary>
    public static FloatColor FromWavelengthWithGamma(float wavelength, float gamma)
    {
        var result = new FloatColor(0f, 0f, 0f);
        if (wavelength < 380.0)
        {
        }
        else if (wavelength < 440.0)
        {
            // In the 380–440 band, red falls from 1 to 0 while blue stays full. At 400, red is 40
            // / 60 ≈ 0.667.
            result.RedChannel = (float)(1.0 * (440.0 - wavelength) / 60.0);
            result.BlueChannel = 1f;
        }
        else if (wavelength < 490.0)
        {
            result.GreenChannel = (float)(1.0 * (wavelength - 440.0) / 50.0);
            result.BlueChannel = 1f;
        }
        else if (wavelength <= 510.0)
        {
            result.GreenChannel = 1f;
            // The upper bound is inclusive, so at exactly 510 this branch gives green 1 and blue
            // 0.
            result.BlueChannel = (float)(1.0 * (-wavelength + 510.0) / 20.0);
        }
        else if (wavelength <= 580.0)
        {
            result.RedChannel = (float)(1.0 * (wavelength - 510.0) / 70.0);
            result.GreenChannel = 1f;
        }
        else if (wavelength <= 645.0)
        {
            result.RedChannel = 1f;
            // At 600, green is (645 − 600) / 65 ≈ 0.692 and red is 1, which gives an orange.
            result.GreenChannel = (float)(1.0 * (-wavelength + 645.0) / 65.0);
        }
        else if (wavelength <= 780.0)
        {
            result.RedChannel = 1f;
        }

        // Intensity tapers to 0.3 at each end of the visible range. At 750 it is 0.3 + 0.7 × 30 /
        // 80 ≈ 0.5625, and at 400 it is 0.65. Between 420 and 700 it stays at 1.
        float intensity = 1f;
        if (wavelength > 700.0)
        {
            intensity = (float)(0.3 + 0.7 * (780.0 - wavelength) / 80.0);
        }
        else if (wavelength < 420.0)
        {
            intensity = (float)(0.3 + 0.7 * (wavelength - 380.0) / 40.0);
        }
        // With gamma 1 the channels are only scaled by intensity; with other gammas each scaled
        // channel is raised to that power. Alpha keeps the 1 it got from the constructor.
        result.RedChannel = (float)Math.Pow(result.RedChannel * intensity, gamma);
        result.BlueChannel = (float)Math.Pow(result.BlueChannel * intensity, gamma);
        result.GreenChannel = (float)Math.Pow(result.GreenChannel * intensity, gamma);
        return result;
    }

    public static FloatColor FromRgbDouble(double red, double green, double blue)
    {
        return FloatColor.FromRgba((float)red, (float)green, (float)blue, 1f);
    }

    public static FloatColor FromRgb(float red, float green, float blue)
    {
        return FloatColor.FromRgba(red, green, blue, 1f);
    }

    public static FloatColor FromRgba(float red, float green, float blue, float alpha)
    {
        // Premultiplies at creation. With alpha 1 the RGB is unchanged, but FromRgba(1, 0, 0, 0.5)
        // gives (0.5, 0, 0, 0.5).
        return new FloatColor(red, green, blue, alpha).Premultiply();
    }

    public static FloatColor FromRgbaDouble(double red, double green, double blue, double alpha)
    {
        return new FloatColor((float)red, (float)green, (float)blue, (float)alpha).Premultiply();
    }

    public static FloatColor Normalized(FloatColor color)
    {
        // Copies the colour including its alpha and premultiplies that copy, which leaves the
        // argument itself unchanged.
        return new FloatColor(color).Premultiply();
    }

    public static FloatColor FromColorAndAlpha(FloatColor color, float alpha)
    {
        return new FloatColor(color, alpha).Premultiply();
    }

    /// <summary>
    /// Fractions at or outside the ends return copies of `start` or `end` with their own alpha.
    /// </summary>
    public static FloatColor Lerp(FloatColor start, FloatColor end, double fraction)
    {
        if (fraction <= 0.0)
        {
            return new FloatColor(start);
        }
        if (fraction >= 1.0)
        {
            return new FloatColor(end);
        }
        // Between the ends, the three-argument constructor sets alpha to 1 whatever the inputs'
        // alpha. Halfway from red to blue gives (0.5, 0, 0.5, 1).
        double startWeight = 1.0 - fraction;
        return new FloatColor(start.RedChannel * startWeight + end.RedChannel * fraction, start.GreenChannel * startWeight + end.GreenChannel * fraction, start.BlueChannel * startWeight + end.BlueChannel * fraction);
    }

    public FloatColor BlendWith(FloatColor other, double fraction)
    {
        // Unlike `Lerp`, this blends alpha too and does not clamp `fraction`, so 1.5 extrapolates
        // past `other`.
        return this * (1.0 - fraction) + other * fraction;
    }

    public double DistanceTo(FloatColor other)
    {
        // Manhattan distance over RGB only, ignoring alpha. For channels within 0–1 it ranges from
        // 0 to 3, and red versus green gives 2.
        return (double)Math.Abs(this.RedChannel - other.RedChannel) + (double)Math.Abs(this.GreenChannel - other.GreenChannel) + (double)Math.Abs(this.BlueChannel - other.BlueChannel);
    }

    /// <summary>
    /// Limits one channel to 0–1 through a ref, so the field is changed in place. NaN passes
    /// through unchanged.
    /// </summary>
    private void ClampChannel(ref float value)
    {
        if ((double)value < 0.0)
        {
            value = 0f;
        }
        else if ((double)value > 1.0)
        {
            value = 1f;
        }
    }

    public void ClampChannels()
    {
        // Clamps alpha as well as RGB. A premultiplied colour whose RGB exceeded its alpha may no
        // longer be consistent after this.
        this.ClampChannel(ref this.RedChannel);
        this.ClampChannel(ref this.GreenChannel);
        this.ClampChannel(ref this.AlphaChannel);
        this.ClampChannel(ref this.BlueChannel);
    }

    /// <summary>
    /// Runs once before the first use of any static member of the type. White passes alpha
    /// explicitly, and the others get 1 from the three-argument constructor.
    /// </summary>
    static FloatColor()
    {
        FloatColor.White = new FloatColor(1f, 1f, 1f, 1f);
        FloatColor.Black = new FloatColor(0f, 0f, 0f);
        FloatColor.Red = new FloatColor(1f, 0f, 0f);
        FloatColor.Green = new FloatColor(0f, 1f, 0f);
        FloatColor.Blue = new FloatColor(0f, 0f, 1f);
        FloatColor.Cyan = new FloatColor(0f, 1f, 1f);
        FloatColor.Magenta = new FloatColor(1f, 0f, 1f);
        FloatColor.Yellow = new FloatColor(1f, 1f, 0f);
    }
}
