/*
 * Holds the font family, size, DPI scaling, colors and alignment for a piece of text, with value
 * equality over all six fields so two separately built styles compare and hash alike.
 */
using System.Windows.Media;

namespace SciChart.Charting3D.Primitives
{
    public class TextStyle : ITextStyle
    {
        public string FontFamily { get; set; }
        public float FontSize { get; set; }
        public float DpiScaling { get; set; }
        public Color Foreground { get; set; }
        public Color BackgroundColor { get; set; }
        public TextAlignment Alignment { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A non-null object of another type becomes null through the as cast and so compares
            // unequal.
            return Equals(obj as TextStyle);
        }

        protected bool Equals(TextStyle other)
        {
            if (other == null)
            {
                return false;
            }

            // The float fields are compared with Equals, so NaN equals NaN here, which is not the
            // case with ==.
            return string.Equals(FontFamily, other.FontFamily) 
                && FontSize.Equals(other.FontSize) 
                && DpiScaling.Equals(other.DpiScaling) 
                && Foreground.Equals(other.Foreground) 
                && BackgroundColor.Equals(other.BackgroundColor) 
                && Alignment == other.Alignment; 
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the fields in the same order Equals checks them, multiplying by 397 before
                // each XOR; unchecked lets the multiply wrap instead of throwing on overflow, and
                // a null FontFamily adds 0.
                var hashCode = (FontFamily != null ? FontFamily.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ FontSize.GetHashCode();
                hashCode = (hashCode * 397) ^ DpiScaling.GetHashCode();
                hashCode = (hashCode * 397) ^ Foreground.GetHashCode();
                hashCode = (hashCode * 397) ^ BackgroundColor.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)Alignment;
                return hashCode;
            }
        }

        public override string ToString()
        {
            return $"TextStyle: FontFamily={FontFamily}, Alignment={Alignment}, FontSize={FontSize}, DpiScaling={DpiScaling}, Foreground={Foreground}, BackgroundColor={BackgroundColor}";
        }
    }
}
