/// <summary>
/// Represents margins
/// </summary>
internal struct Padding
{
    // *****************************************************************************
    // internal fields

    public double Left;
    public double Top;
    public double Right;
    public double Bottom;

    // *****************************************************************************
    // constructor

    public Padding(double uniform)
    {
        // Sets all four margins to one value.
        this.Left = uniform;
        this.Top = uniform;
        this.Right = uniform;
        this.Bottom = uniform;
    }

    public Padding(double horizontal, double vertical)
    {
        // Horizontal goes to Left and Right, vertical to Top and Bottom; e.g. Padding(4, 2) gives
        // 4, 2, 4, 2.
        this.Left = horizontal;
        this.Right = horizontal;
        this.Top = vertical;
        this.Bottom = vertical;
    }

    public Padding(double left, double top, double right, double bottom)
    {
        this.Left = left;
        Bottom = bottom;
        Top = top;
        Right = right;
    }

    // *****************************************************************************
    // operators

    public static bool operator ==(Padding a, Padding b)
    {
        // Exact floating-point comparison, so values that differ only by rounding are unequal, and
        // a NaN side makes a padding unequal to itself.
        return (a.Left == b.Left && a.Right == b.Right && a.Top == b.Top && a.Bottom == b.Bottom);
    }

    public static bool operator !=(Padding a, Padding b)
    {
        // Written out as the negation of ==; both must change together if fields are added.
        return (a.Left != b.Left || a.Top != b.Top || a.Right != b.Right || a.Bottom != b.Bottom);
    }

    public static Padding operator *(Padding a, double b)
    {
        // Scales every side; e.g. Padding(2, 3) * 1.5 gives 3 and 4.5.
        return new Padding(a.Left * b, a.Top * b, a.Right * b, a.Bottom * b);
    }

    public static Padding operator *(double b, Padding a)
    {
        return new Padding(a.Left * b, a.Top * b, a.Right * b, a.Bottom * b);
    }


    // *****************************************************************************
    // Equals , GetHashCode

    public override int GetHashCode()
    {
        // Built from all four sides in the order Left, Right, Top, Bottom.
        return new Quadruple<double, double, double, double>(Left, Right, Top, Bottom).GetHashCode();
    }

    public override bool Equals(object obj)
    {
        // Requires the exact runtime type Padding, then unboxes and compares with ==.
        return obj.GetType() == typeof(Padding) && this == (Padding)obj;
    }


    public double HorizontalTotal
    {
        // Sum of the side margins; e.g. Left 4 and Right 6 give 10.
        get { return Left + Right; }
    }

    public double VerticalTotal
    {
        get { return Top + Bottom; }
    }
}
