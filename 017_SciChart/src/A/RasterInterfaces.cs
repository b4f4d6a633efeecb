/*
 * Declares contracts for reading and blending pixels in byte and float buffers, for emitting path
 * vertices with a kind per vertex, for mapping one double to another, and for a counted indexed
 * color list; each sealed class declares a static readonly field D.
 */
namespace A {
  internal interface IByteBlender {
    int T {
      get;
    }

    RDC GetPixel(byte[] buffer, int offset);
    void BB(byte[] buffer, int offset, RDC item, int count);
    void CB(byte[] buffer, int offset, RDC item);
    /// <summary>
    /// The flags array carries its own offset, separate from the pixel buffer offset, so the two
    /// arrays are indexed independently.
    /// </summary>
    void DB(byte[] buffer, int offset, RDC[] items, int count, byte[] flags, int flagsOffset, bool enabled, int stride);
  }

  internal interface IFloatBlender {
    int I {
      get;
    }
    QDC GetPixel(float[] buffer, int offset);
    void M(float[] buffer, int offset, QDC item, int count);
    void O(float[] buffer, int offset, QDC item);
    void S(float[] buffer, int offset, QDC[] items, int count, byte[] flags, int flagsOffset, bool enabled, int stride);
  }

  internal sealed class UQC
  {
    internal static readonly UQC D;
  }

  internal interface IVertexGenerator {
    void Reset();
    void AddVertex(double x, double y, YCC.XCC kind);
    void EB(int value);
    /// <summary>
    /// Coordinates are passed by ref, so an implementation can read and overwrite the caller's
    /// values.
    /// </summary>
    YCC.XCC FB(ref double x, ref double y);
    DLC GB();
    ELC HB();
    FLC IB();
    /// <summary>
    /// GB, HB, IB, JB, KB, MB, NB, OB and PB each appear as a setter taking a value and a getter
    /// returning it; LB has only the setter.
    /// </summary>
    void GB(DLC value);
    void HB(ELC value);
    void IB(FLC value);
    void JB(double value);
    void KB(double value);
    void LB(double value);
    void MB(double value);
    void NB(double value);
    double JB();
    double KB();
    double MB();
    double NB();
    void OB(bool value);
    bool OB();
    void PB(double value);
    double PB();
  }

  internal sealed class VQC
  {
    internal static readonly VQC D;
  }

  internal interface IVertexSource {
    void Rewind(int pathId = 0);
    /// <summary>
    /// Coordinates come back through out parameters while the return value gives the vertex kind.
    /// </summary>
    YCC.XCC NextVertex(out double x, out double y);
  }

  internal sealed class WQC
  {
    internal static readonly WQC D;
  }

  internal interface XDC {
    double S(double value);
  }

  internal sealed class XQC
  {
    internal static readonly XQC D;
  }

  internal sealed class YQC
  {
    internal static readonly YQC D;
  }

  internal interface IColorList {
    int Count();

    /// <summary>
    /// IndexerName sets the indexer's metadata name to O instead of Item; C# callers still use
    /// brackets.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("O")]
    RDC this[int index] {
      get;
    }
  }

  internal sealed class ZQC
  {
    internal static readonly ZQC D;
  }
}
