/*
 * Builds two 256-entry byte tables for one gamma exponent: the forward table raises each channel
 * value, scaled to 0..1, to gamma, and the inverse table raises it to 1/gamma, so a value mapped
 * forward can be mapped back. After SetGamma, lookups are plain array reads.
 */
using System;

/// <summary>
/// Lookup tables that apply a gamma curve to 8-bit channel values and undo it again.
/// </summary>
internal class GammaCurve
{
    private double _gamma;
    private byte[] _forward;
    private byte[] _inverse;

    public GammaCurve()
    {
        _gamma = 1d;
        _forward = new byte[256];
        _inverse = new byte[256];
        SetGamma(_gamma);
    }

    public GammaCurve(double gamma)
    {
        _gamma = gamma;
        _forward = new byte[256];
        _inverse = new byte[256];
        SetGamma(_gamma);
    }

    public void SetGamma(double gamma)
    {
        _gamma = gamma;

        for (uint i = 0; i < 256u; i++)
        {
            // Each entry is (i/255)^gamma scaled back to 0..255 and passed through
            // ArrayOps.RoundToUInt; with gamma 2, i = 128 gives about 64.25 before that call.
            _forward[i] = (byte)ArrayOps.RoundToUInt(Math.Pow(i / 255d, _gamma) * 255d);
        }

        double inverseGamma = 1d / gamma;
        for (uint i = 0; i < 256u; i++)
        {
            _inverse[i] = (byte)ArrayOps.RoundToUInt(Math.Pow(i / 255d, inverseGamma) * 255d);
        }
    }

    public double GetGamma()
    {
        return _gamma;
    }

    /// <summary>
    /// value must be 0..255, otherwise the array index throws.
    /// </summary>
    public byte GetForward(int value)
    {
        return _forward[value];
    }

    public byte GetInverse(int value)
    {
        return _inverse[value];
    }

    private enum GammaConstants : int
    {
        BitsPerChannel = 8,
        TableSize = 256,
        MaxValue = 255,
    }
}
