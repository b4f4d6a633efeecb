namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORBandVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORBandVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper is passed to native code as a zero handle.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORBandVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORBandVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The native delete runs only while the ownership flag is set, and the flag is cleared first.
  /// Repeated or concurrent disposal therefore deletes once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORBandVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The native processor created here is owned by this wrapper and freed on Dispose or
  /// finalization.
  /// </summary>
  public BRATETORBandVertexProcessor() : this(NativeBindings.new_BRATETORBandVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the band vertices of the points from startIndex, with the Y and Y1 lines into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessBandVertex(double[] xValues, double[] yValues, double[] y1Values, IntPtr vertices, int startIndex, int beginRepeats, BRATETORBandVertexProcessorArgs args) {
    return new BRATETORVertexTransform(NativeBindings.BRATETORBandVertexProcessor_ProcessBandVertex(xValues, yValues, y1Values, vertices, startIndex, beginRepeats, BRATETORBandVertexProcessorArgs.GetCPtr(args)), true);
  }

  /// <summary>
  /// Writes the vertices of the area between the points from startIndex and the zero line; xStart and yStart carry the last point from one batch to the next into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessAreaVertex(double[] xValues, double[] yValues, double zeroLineY, IntPtr vertices, int startIndex, int beginRepeats, bool closeGaps, ref float xStart, ref float yStart, BRATETORBandVertexProcessorArgs args) {
    return new BRATETORVertexTransform(NativeBindings.BRATETORBandVertexProcessor_ProcessAreaVertex(xValues, yValues, zeroLineY, vertices, startIndex, beginRepeats, closeGaps, ref xStart, ref yStart, BRATETORBandVertexProcessorArgs.GetCPtr(args)), true);
  }

}

}

internal partial class NativeBindings
{
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORBandVertexProcessor_ProcessBandVertex")]
  public static extern System.IntPtr BRATETORBandVertexProcessor_ProcessBandVertex(double[] xValues, double[] yValues, double[] y1Values, System.IntPtr vertices, int startIndex, int beginRepeats, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORBandVertexProcessor_ProcessAreaVertex")]
  public static extern System.IntPtr BRATETORBandVertexProcessor_ProcessAreaVertex(double[] xValues, double[] yValues, double zeroLineY, System.IntPtr vertices, int startIndex, int beginRepeats, bool closeGaps, ref float xStart, ref float yStart, System.Runtime.InteropServices.HandleRef args);
}
