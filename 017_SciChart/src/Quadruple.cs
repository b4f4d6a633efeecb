/*
 * Defines three sealed, immutable generic records of four values each, which differ only in member
 * names, hash seed and the resource id of their display format. Each constructor stores its values
 * once, and read-only properties expose them. Equality and hashing both compare each field through
 * EqualityComparer<T>.Default, so instances that are equal always hash alike and can serve as
 * composite dictionary or set keys. ToString formats the four values' text with a format string
 * looked up by number from ResourceStore.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class Quadruple<TFirst, TSecond, TThird, TFourth>
{
    /// <summary>
    /// Fields are hidden from debugger variable windows, so the debugger shows the public
    /// properties instead of listing each value twice.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TFirst first;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TSecond second;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TThird third;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TFourth fourth;

    /// <summary>
    /// There are no setters, so values are fixed after construction; if an element is a mutable
    /// object, changing it can still change Equals and GetHashCode results.
    /// </summary>
    public TFirst First { get { return this.first; } }
    public TSecond Second { get { return this.second; } }
    public TThird Third { get { return this.third; } }
    public TFourth Fourth { get { return this.fourth; } }

    [DebuggerHidden]
    public Quadruple(TFirst first, TSecond second, TThird third, TFourth fourth)
    {
        this.first = first;
        this.second = second;
        this.third = third;
        this.fourth = fourth;
    }

    [DebuggerHidden]
    public override bool Equals(object value)
    {
        // The as cast yields null for a null argument and for any other type, including a
        // Quadruple with different type arguments, so all of these end up returning false below.
        Quadruple<TFirst, TSecond, TThird, TFourth> other = value as Quadruple<TFirst, TSecond, TThird, TFourth>;
        // Casting to object forces a reference comparison, so comparing an instance with itself
        // returns true without visiting any field.
        if ((object)this == (object)other)
        {
            return true;
        }
        if (other == null)
        {
            return false;
        }
        // Fields are compared in order and stop at the first mismatch; the default comparer treats
        // two nulls as equal and uses IEquatable<T> when the type implements it.
        return EqualityComparer<TFirst>.Default.Equals(this.first, other.first)
            && EqualityComparer<TSecond>.Default.Equals(this.second, other.second)
            && EqualityComparer<TThird>.Default.Equals(this.third, other.third)
            && EqualityComparer<TFourth>.Default.Equals(this.fourth, other.fourth);
    }

    /// <summary>
    /// Starts from a fixed seed times the multiplier, then for each field in order adds its hash
    /// and multiplies again, so field order matters: swapping two unequal values usually changes
    /// the hash. A null field adds 0.
    /// </summary>
    [DebuggerHidden]
    public override int GetHashCode() =>
        (((unchecked(1859903886 * -1521134295) + EqualityComparer<TFirst>.Default.GetHashCode(this.first)) * -1521134295 + EqualityComparer<TSecond>.Default.GetHashCode(this.second)) * -1521134295 + EqualityComparer<TThird>.Default.GetHashCode(this.third)) * -1521134295 + EqualityComparer<TFourth>.Default.GetHashCode(this.fourth);

    [DebuggerHidden]
    public override string ToString()
    {
        // string.Format throws a FormatException if the looked-up format refers to an argument
        // index above 3.
        string format = ResourceStore.GetString(22778);
        object[] args = new object[4];
        // A null field stays null in the argument array, and string.Format writes a null argument
        // as empty text rather than failing.
        args[0] = this.first != null ? this.first.ToString() : null;
        args[1] = this.second != null ? this.second.ToString() : null;
        args[2] = this.third != null ? this.third.ToString() : null;
        args[3] = this.fourth != null ? this.fourth.ToString() : null;
        // A null provider makes formatting use the current culture.
        return string.Format((IFormatProvider)null, format, args);
    }
}

/// <summary>
/// Same shape and behaviour as Quadruple; only the names, the hash seed and the format resource id
/// differ, so Quartet and Quadruple instances never compare equal to each other.
/// </summary>
internal sealed class Quartet<TAlpha, TBeta, TGamma, TDelta>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TAlpha alpha;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TBeta beta;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TGamma gamma;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TDelta delta;

    public TAlpha Alpha { get { return this.alpha; } }
    public TBeta Beta { get { return this.beta; } }
    public TGamma Gamma { get { return this.gamma; } }
    public TDelta Delta { get { return this.delta; } }

    [DebuggerHidden]
    public Quartet(TAlpha alpha, TBeta beta, TGamma gamma, TDelta delta)
    {
        this.alpha = alpha;
        this.beta = beta;
        this.gamma = gamma;
        this.delta = delta;
    }

    [DebuggerHidden]
    public override bool Equals(object value)
    {
        // A value of any type other than this exact Quartet gives null here and so compares
        // unequal.
        Quartet<TAlpha, TBeta, TGamma, TDelta> other = value as Quartet<TAlpha, TBeta, TGamma, TDelta>;
        if ((object)this == (object)other)
        {
            return true;
        }
        if (other == null)
        {
            return false;
        }
        return EqualityComparer<TAlpha>.Default.Equals(this.alpha, other.alpha)
            && EqualityComparer<TBeta>.Default.Equals(this.beta, other.beta)
            && EqualityComparer<TGamma>.Default.Equals(this.gamma, other.gamma)
            && EqualityComparer<TDelta>.Default.Equals(this.delta, other.delta);
    }

    [DebuggerHidden]
    public override int GetHashCode() =>
        (((unchecked(-1818759728 * -1521134295) + EqualityComparer<TAlpha>.Default.GetHashCode(this.alpha)) * -1521134295 + EqualityComparer<TBeta>.Default.GetHashCode(this.beta)) * -1521134295 + EqualityComparer<TGamma>.Default.GetHashCode(this.gamma)) * -1521134295 + EqualityComparer<TDelta>.Default.GetHashCode(this.delta);

    [DebuggerHidden]
    public override string ToString()
    {
        // The format comes from a different resource id than Quadruple's, so the two can display
        // differently.
        string format = ResourceStore.GetString(22697);
        object[] args = new object[4];
        args[0] = this.alpha != null ? this.alpha.ToString() : null;
        args[1] = this.beta != null ? this.beta.ToString() : null;
        args[2] = this.gamma != null ? this.gamma.ToString() : null;
        args[3] = this.delta != null ? this.delta.ToString() : null;
        return string.Format((IFormatProvider)null, format, args);
    }
}

/// <summary>
/// Same shape and behaviour as Quadruple and Quartet, with its own names, hash seed and format
/// resource id.
/// </summary>
internal sealed class Tetrad<TPrimary, TSecondary, TTertiary, TQuaternary>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TPrimary primary;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TSecondary secondary;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TTertiary tertiary;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TQuaternary quaternary;

    public TPrimary Primary { get { return this.primary; } }
    public TSecondary Secondary { get { return this.secondary; } }
    public TTertiary Tertiary { get { return this.tertiary; } }
    public TQuaternary Quaternary { get { return this.quaternary; } }

    [DebuggerHidden]
    public Tetrad(TPrimary primary, TSecondary secondary, TTertiary tertiary, TQuaternary quaternary)
    {
        this.primary = primary;
        this.secondary = secondary;
        this.tertiary = tertiary;
        this.quaternary = quaternary;
    }

    [DebuggerHidden]
    public override bool Equals(object value)
    {
        Tetrad<TPrimary, TSecondary, TTertiary, TQuaternary> other = value as Tetrad<TPrimary, TSecondary, TTertiary, TQuaternary>;
        if ((object)this == (object)other)
        {
            return true;
        }
        if (other == null)
        {
            return false;
        }
        // Null elements compare equal to each other here, as in the other two classes.
        return EqualityComparer<TPrimary>.Default.Equals(this.primary, other.primary)
            && EqualityComparer<TSecondary>.Default.Equals(this.secondary, other.secondary)
            && EqualityComparer<TTertiary>.Default.Equals(this.tertiary, other.tertiary)
            && EqualityComparer<TQuaternary>.Default.Equals(this.quaternary, other.quaternary);
    }

    [DebuggerHidden]
    public override int GetHashCode() =>
        (((unchecked(-2086423742 * -1521134295) + EqualityComparer<TPrimary>.Default.GetHashCode(this.primary)) * -1521134295 + EqualityComparer<TSecondary>.Default.GetHashCode(this.secondary)) * -1521134295 + EqualityComparer<TTertiary>.Default.GetHashCode(this.tertiary)) * -1521134295 + EqualityComparer<TQuaternary>.Default.GetHashCode(this.quaternary);

    [DebuggerHidden]
    public override string ToString()
    {
        // Any null element is passed to the format below as null and shows as empty text.
        string format = ResourceStore.GetString(22687);
        object[] args = new object[4];
        args[0] = this.primary != null ? this.primary.ToString() : null;
        args[1] = this.secondary != null ? this.secondary.ToString() : null;
        args[2] = this.tertiary != null ? this.tertiary.ToString() : null;
        args[3] = this.quaternary != null ? this.quaternary.ToString() : null;
        return string.Format((IFormatProvider)null, format, args);
    }
}
