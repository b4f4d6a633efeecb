/*
 * Defines a colour value type with four float channels (red, green, blue, alpha) that are
 * nominally 0 to 1. It converts to and from 0–255 byte channels and to RDC through TCC.BB. It also
 * provides channel-wise arithmetic, blending and interpolation, premultiplied-alpha conversion,
 * and a colour built from a light wavelength. Most mutating helpers change the struct in place and
 * then return a copy of it, so a caller sees the change both in the variable and in the returned
 * value. Arithmetic never clamps channels, and Clamp must be called explicitly to pull them back
 * into 0 to 1.
 */
using System;
using System.Linq;

namespace A
{
    internal struct Color4F : FIC
    {
        private const int BitsPerChannel = 8;
        private const int ChannelLevels = 256;
        private const int MaxChannelValue = 255;

        /// <summary>
        /// Public mutable channel fields; nothing outside SetAlpha and Clamp keeps them inside 0 to
        /// 1.
        /// </summary>
        public float R;
        public float G;
        public float B;
        public float A;
        public static readonly Color4F White = new Color4F(1.0f, 1.0f, 1.0f, 1.0f);
        public static readonly Color4F Black = new Color4F(0.0f, 0.0f, 0.0f, 1.0f);
        public static readonly Color4F Red = new Color4F(1.0f, 0.0f, 0.0f, 1.0f);
        public static readonly Color4F Green = new Color4F(0.0f, 1.0f, 0.0f, 1.0f);
        public static readonly Color4F Blue = new Color4F(0.0f, 0.0f, 1.0f, 1.0f);
        public static readonly Color4F Cyan = new Color4F(0.0f, 1.0f, 1.0f, 1.0f);
        public static readonly Color4F Magenta = new Color4F(1.0f, 0.0f, 1.0f, 1.0f);
        public static readonly Color4F Yellow = new Color4F(1.0f, 1.0f, 0.0f, 1.0f);

        public Color4F(double r, double g, double b)
            : this(r, g, b, 1.0)
        {


        }
        /// <summary>
        /// Double arguments are narrowed to float, so precision beyond float is lost on
        /// construction.
        /// </summary>
        public Color4F(double r, double g, double b, double a)
        {
            this.R = (float)r;
            this.G = (float)g;
            this.B = (float)b;
            this.A = (float)a;
        }

        public Color4F(float r, float g, float b)
            : this(r, g, b, 1.0f)
        {


        }

        public Color4F(float r, float g, float b, float a)
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }
        /// <summary>
        /// Copies every channel by chaining to the colour-plus-alpha constructor with the source's
        /// own alpha.
        /// </summary>
        public Color4F(Color4F color)
            : this(color, color.A)
        {
        }
        public Color4F(Color4F color, float alpha)
        {
            this.R = color.R;
            this.G = color.G;
            this.B = color.B;
            this.A = alpha;
        }
        public Color4F(float wavelength)
            : this(wavelength, 1.0f)
        {
        }
        /// <summary>
        /// Assigning to this is allowed in a struct constructor, so the whole value is taken from
        /// FromWavelength, including its alpha of 1.
        /// </summary>
        public Color4F(float wavelength, float gamma)
        {
            this = Color4F.FromWavelength(wavelength, gamma);
        }



        /// <summary>
        /// The getter scales the channel to 0–255 before passing it to TCC.BB. The setter divides
        /// by 255, so writing 128 stores about 0.502.
        /// </summary>
        public int RedByte
        {
            get
            {
                return TCC.BB(this.R * 255.0f);
            }
            set
            {
                this.R = (float)value / 255.0f;
            }
        }
        public int GreenByte
        {
            get
            {
                return TCC.BB(this.G * 255.0f);
            }
            set
            {
                this.G = (float)value / 255.0f;
            }
        }
        public int BlueByte
        {
            get
            {
                return TCC.BB(this.B * 255.0f);
            }
            set
            {
                this.B = (float)value / 255.0f;
            }
        }
        public int AlphaByte
        {
            get
            {
                return TCC.BB(this.A * 255.0f);
            }
            set
            {
                this.A = (float)value / 255.0f;
            }
        }

        /// <summary>
        /// Comparison is exact per channel, so colours that differ only by float rounding compare
        /// unequal.
        /// </summary>
        public static bool operator ==(Color4F left, Color4F right)
        {
            if ((left.R == right.R) && (left.G == right.G) && (left.B == right.B) && (left.A == right.A))
            {
                return true;
            }
            return false;
        }

        public static bool operator !=(Color4F left, Color4F right)
        {
            if ((left.R != right.R) || (left.G != right.G) || (left.B != right.B) || (left.A != right.A))
            {
                return true;
            }
            return false;
        }
        public override bool Equals(object obj)
        {
            if (obj is Color4F)
            {
                return this == (Color4F)obj;
            }
            return false;
        }
        /// <summary>
        /// Hashes the same four fields that equality compares, so equal colours give equal hashes
        /// even though the order differs.
        /// </summary>
        public override int GetHashCode()
        {
            return new ACC<float, float, float, float>(this.B, this.G, this.R, this.A).GetHashCode();
        }
        public RDC ToColor()
        {
            return new RDC(this.RedByte, this.GreenByte, this.BlueByte, this.AlphaByte);
        }
        public Color4F ToColor4F()
        {
            return this;
        }
        public static Color4F operator +(Color4F left, Color4F right)
        {
            return new Color4F { R = left.R + right.R, G = left.G + right.G, B = left.B + right.B, A = left.A + right.A };
        }
        public static Color4F operator -(Color4F left, Color4F right)
        {
            return new Color4F { R = left.R - right.R, G = left.G - right.G, B = left.B - right.B, A = left.A - right.A };
        }
        public static Color4F operator *(Color4F left, Color4F right)
        {
            return new Color4F { R = left.R * right.R, G = left.G * right.G, B = left.B * right.B, A = left.A * right.A };
        }
        /// <summary>
        /// Divides each channel by the matching channel of the right operand, alpha included.
        /// </summary>
        public static Color4F operator /(Color4F left, Color4F right)
        {
            return new Color4F { R = left.R / right.R, G = left.G / right.G, B = left.B / right.B, A = left.A / right.A };
        }

        /// <summary>
        /// Alpha is scaled along with the colour channels, so halving a colour also halves its
        /// opacity.
        /// </summary>
        public static Color4F operator /(Color4F color, float divisor)
        {
            return new Color4F { R = color.R / divisor, G = color.G / divisor, B = color.B / divisor, A = color.A / divisor };
        }
        public static Color4F operator /(Color4F color, double divisor)
        {
            float value = (float)divisor;
            return new Color4F { R = color.R / value, G = color.G / value, B = color.B / value, A = color.A / value };
        }
        public static Color4F operator *(Color4F color, float factor)
        {
            return new Color4F { R = color.R * factor, G = color.G * factor, B = color.B * factor, A = color.A * factor };
        }
        public static Color4F operator *(Color4F color, double factor)
        {
            float value = (float)factor;
            return new Color4F { R = color.R * value, G = color.G * value, B = color.B * value, A = color.A * value };
        }

        public void Clear()
        {
            this.R = this.G = this.B = this.A = 0.0f;
        }
        /// <summary>
        /// Mutates this instance and then returns the modified copy, so a call on a temporary still
        /// yields the transparent result.
        /// </summary>
        public Color4F MakeTransparent()
        {
            this.A = 0.0f;
            return this;
        }
        /// <summary>
        /// Out-of-range input is clamped first, so SetAlpha(1.5) stores 1 and SetAlpha(-2) stores
        /// 0.
        /// </summary>
        public Color4F SetAlpha(float alpha)
        {
            if (alpha < 0.0)
            {
                alpha = 0.0f;
            }
            if (alpha > 1.0)
            {
                alpha = 1.0f;
            }
            this.A = alpha;
            return this;
        }
        public float GetAlpha()
        {
            return this.A;
        }
        /// <summary>
        /// Multiplies the colour channels by the current alpha and leaves alpha unchanged. For
        /// example, (0.8, 0.4, 0, 0.5) becomes (0.4, 0.2, 0, 0.5).
        /// </summary>
        public Color4F Premultiply()
        {
            this.R = this.R * this.A;
            this.G = this.G * this.A;
            this.B = this.B * this.A;
            return this;
        }
        /// <summary>
        /// Scales the channels by alpha divided by the current A and stores that ratio as the new
        /// A. With A 0.5 and alpha 0.25 the factor is 0.5, so R 0.8 becomes 0.4 and A becomes 0.5.
        /// A non-positive A or alpha zeroes every channel, which also avoids dividing by zero.
        /// </summary>
        public Color4F Premultiply(float alpha)
        {
            if (this.A <= 0.0 || alpha <= 0.0)
            {
                this.R = this.G = this.B = this.A = 0.0f;
                return this;
            }
            alpha /= this.A;
            this.R = this.R * alpha;
            this.G = this.G * alpha;
            this.B = this.B * alpha;
            this.A = alpha;
            return this;
        }
        /// <summary>
        /// Reverses Premultiply by dividing the channels by alpha. A zero alpha yields black,
        /// because no colour can be recovered.
        /// </summary>
        public Color4F Unpremultiply()
        {
            if (this.A == 0.0f)
            {
                this.R = this.G = this.B = 0.0f;
                return this;
            }
            float inverseAlpha = 1.0f / this.A;
            this.R = this.R * inverseAlpha;
            this.G = this.G * inverseAlpha;
            this.B = this.B * inverseAlpha;
            return this;
        }
        /// <summary>
        /// Converts the target through WB and moves each channel, alpha included, linearly towards
        /// it. The amount is not clamped, so values outside 0 to 1 extrapolate. For example, R 0.2
        /// towards 0.6 at 0.25 gives 0.3.
        /// </summary>
        public RDC Interpolate(RDC target, double amount)
        {
            var other = target.WB();
            Color4F result = default(Color4F);
            result.R = (float)(this.R + (other.R - this.R) * amount);
            result.G = (float)(this.G + (other.G - this.G) * amount);
            result.B = (float)(this.B + (other.B - this.B) * amount);
            result.A = (float)(this.A + (other.A - this.A) * amount);
            return result.ToColor();
        }

        /// <summary>
        /// Returned through the FIC interface, so the struct is boxed.
        /// </summary>
        public static FIC CreateTransparent()
        {
            return new Color4F(0.0f, 0.0f, 0.0f, 0.0f);
        }

        public static Color4F FromWavelength(float wavelength)
        {
            return FromWavelength(wavelength, 1.0f);
        }

        /// <summary>
        /// Maps a wavelength in nanometres to RGB with a piecewise-linear ramp. Anything outside
        /// 380–780 stays black with alpha 1. Boundaries such as 440 match two ranges, but the
        /// else-if chain takes the first range, and both ranges give the same value there.
        /// </summary>
        public static Color4F FromWavelength(float wavelength, float gamma)
        {
            Color4F color = new Color4F(0.0f, 0.0f, 0.0f);
            if ((wavelength >= 380.0) && (wavelength <= 440.0))
            {
                color.R = (float)(-1.0 * (wavelength - 440.0) / (440.0 - 380.0));
                color.B = 1.0f;
            }
            else if ((wavelength >= 440.0) && (wavelength <= 490.0))
            {
                color.G = (float)((wavelength - 440.0) / (490.0 - 440.0));
                color.B = 1.0f;
            }
            else if ((wavelength >= 490.0) && (wavelength <= 510.0))
            {
                color.G = 1.0f;
                color.B = (float)(-1.0 * (wavelength - 510.0) / (510.0 - 490.0));
            }
            else if ((wavelength >= 510.0) && (wavelength <= 580.0))
            {
                color.R = (float)((wavelength - 510.0) / (580.0 - 510.0));
                color.G = 1.0f;
            }
            else if ((wavelength >= 580.0) && (wavelength <= 645.0))
            {
                // For 600 nm, G is (645 − 600) / 65 ≈ 0.692 while R stays 1.
                color.R = 1.0f;
                color.G = (float)(-1.0 * (wavelength - 645.0) / (645.0 - 580.0));
            }
            else if ((wavelength >= 645.0) && (wavelength <= 780.0))
            {
                color.R = 1.0f;
            }
            // Brightness fades towards the ends of the visible range. At 750 nm the intensity is
            // 0.3 + 0.7 × 30 / 80 = 0.5625, and at 400 nm it is 0.3 + 0.7 × 20 / 40 = 0.65.
            float intensity = 1.0f;
            if (wavelength > 700.0)
            {
                intensity = (float)(0.3 + 0.7 * (780.0 - wavelength) / (780.0 - 700.0));
            }
            else
            {
                if (wavelength < 420.0)
                {
                    intensity = (float)(0.3 + 0.7 * (wavelength - 380.0) / (420.0 - 380.0));
                }
            }
            // Intensity is applied before the gamma exponent. A gamma of 1 leaves the scaled
            // channel unchanged, and alpha is never touched.
            color.R = (float)Math.Pow(color.R * intensity, gamma);
            color.G = (float)Math.Pow(color.G * intensity, gamma);
            color.B = (float)Math.Pow(color.B * intensity, gamma);
            return color;
        }

        public static Color4F CreatePremultiplied(double r, double g, double b)
        {
            return CreatePremultiplied((float)r, (float)g, (float)b, 1.0f);
        }

        public static Color4F CreatePremultiplied(float r, float g, float b)
        {
            return CreatePremultiplied(r, g, b, 1.0f);
        }

        /// <summary>
        /// Builds the colour and premultiplies it, so the stored channels are r×a, g×a and b×a. The
        /// overloads without alpha use 1 and so keep the channels as given.
        /// </summary>
        public static Color4F CreatePremultiplied(float r, float g, float b, float a)
        {
            return (new Color4F(r, g, b, a)).Premultiply();
        }

        public static Color4F CreatePremultiplied(double r, double g, double b, double a)
        {
            return (new Color4F((float)r, (float)g, (float)b, (float)a)).Premultiply();
        }

        public static Color4F CreatePremultiplied(Color4F color)
        {
            return (new Color4F(color)).Premultiply();
        }

        public static Color4F CreatePremultiplied(Color4F color, float alpha)
        {
            return (new Color4F(color, alpha)).Premultiply();
        }

        /// <summary>
        /// Amounts at or beyond the ends return a copy of from or to, each with its own alpha. For
        /// amounts in between, only RGB is mixed and alpha is always 1 from the three-argument
        /// constructor. For example, R 0 to 1 at 0.25 gives 0.25.
        /// </summary>
        public static Color4F Blend(Color4F from, Color4F to, double amount)
        {
            if (amount <= 0.0)
            {
                return new Color4F(from);
            }
            if (amount >= 1.0)
            {
                return new Color4F(to);
            }
            double remainder = 1.0 - amount;
            return new Color4F(from.R * remainder + to.R * amount, from.G * remainder + to.G * amount, from.B * remainder + to.B * amount);
        }
        /// <summary>
        /// Unlike Blend, this mixes alpha too and does not clamp the amount. It relies on the
        /// double overloads of * and on + for colours.
        /// </summary>
        public Color4F Lerp(Color4F target, double amount)
        {
            return this * (1.0 - amount) + target * amount;
        }

        /// <summary>
        /// Sums the absolute channel differences and ignores alpha, so for in-range channels the
        /// result lies between 0 and 3.
        /// </summary>
        public double Distance(Color4F other)
        {
            return Math.Abs(this.R - other.R) + Math.Abs(this.G - other.G) + Math.Abs(this.B - other.B);
        }
        /// <summary>
        /// A value below 0 returns early after being set to 0, so only values that were not low are
        /// checked against the upper bound.
        /// </summary>
        private void Clamp(ref float value)
        {
            if (value < 0.0)
            {
                value = 0.0f;
                return;
            }
            if (value > 1.0)
            {
                value = 1.0f;
            }
        }
        /// <summary>
        /// Clamps each of the four fields in place through ref, which restores the 0 to 1 range
        /// after unclamped arithmetic.
        /// </summary>
        public void Clamp()
        {
            this.Clamp(ref this.R);
            this.Clamp(ref this.G);
            this.Clamp(ref this.B);
            this.Clamp(ref this.A);
        }
    }
}
