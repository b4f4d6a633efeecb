/*
 * Wraps a native line and impulse vertex processor. The four static methods each forward data
 * arrays, a caller-supplied vertex buffer and an argument block to native code, and each returns a
 * vertex transform that the caller owns. The uniform variants take Y values with an int index
 * array instead of X values. The impulse variants take the impulse argument type. The instance
 * part only manages a native object created by the public constructor, released once by Dispose or
 * the finalizer.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORXyColorVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Used with ownership false for pointers owned elsewhere, so Dispose then only clears the
  /// handle.
  /// </summary>
  internal BRATETORXyColorVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code sees a null pointer.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORXyColorVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXyColorVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The flag is reset before deletion, and the handle is zeroed after it, so a second
        // Dispose or a finalizer run does nothing.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORXyColorVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BRATETORXyColorVertexProcessor() : this(NativeBindings.new_BRATETORXyColorVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the line vertices of evenly spaced points into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessUniformXyColorVertex(double[] yValues, int[] indexes, IntPtr vertices, BRATETORXyColorVertexProcessorArgs args) {
    // The argument block is passed through its own GetNativeHandle, not GetCPtr. The transform
    // wraps the returned pointer with ownership true, so it must be disposed by the caller.
    return new BRATETORVertexTransform(NativeBindings.BRATETORXyColorVertexProcessor_ProcessUniformXyColorVertex(yValues, indexes, vertices, BRATETORXyColorVertexProcessorArgs.GetNativeHandle(args)), true);
  }

  /// <summary>
  /// Writes the line vertices of the points into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessXyColorVertex(double[] xValues, double[] yValues, IntPtr vertices, BRATETORXyColorVertexProcessorArgs args) {
    return new BRATETORVertexTransform(NativeBindings.BRATETORXyColorVertexProcessor_ProcessXyColorVertex(xValues, yValues, vertices, BRATETORXyColorVertexProcessorArgs.GetNativeHandle(args)), true);
  }

  /// <summary>
  /// Writes the impulse stems of evenly spaced points into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessImpulseUniformXyColorVertex(double[] yValues, int[] indexes, IntPtr vertices, BRATETORXyImpulseVertexProcessorArgs args) {
    // Same flow as the uniform line call, but with the impulse argument block, so stems are built
    // instead of a connected line.
    return new BRATETORVertexTransform(NativeBindings.BRATETORXyColorVertexProcessor_ProcessImpulseUniformXyColorVertex(yValues, indexes, vertices, BRATETORXyImpulseVertexProcessorArgs.GetNativeHandle(args)), true);
  }

  /// <summary>
  /// Writes the impulse stems of the points into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessImpulseXyColorVertex(double[] xValues, double[] yValues, IntPtr vertices, BRATETORXyImpulseVertexProcessorArgs args) {
    return new BRATETORVertexTransform(NativeBindings.BRATETORXyColorVertexProcessor_ProcessImpulseXyColorVertex(xValues, yValues, vertices, BRATETORXyImpulseVertexProcessorArgs.GetNativeHandle(args)), true);
  }

}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Each of these four imports maps one static method above to a named export of BrateZaEngine2D
  /// and returns a raw pointer that the caller wraps as an owned transform.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORXyColorVertexProcessor_ProcessUniformXyColorVertex")]
  public static extern System.IntPtr BRATETORXyColorVertexProcessor_ProcessUniformXyColorVertex(double[] yValues, int[] indexes, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORXyColorVertexProcessor_ProcessXyColorVertex")]
  public static extern System.IntPtr BRATETORXyColorVertexProcessor_ProcessXyColorVertex(double[] xValues, double[] yValues, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORXyColorVertexProcessor_ProcessImpulseUniformXyColorVertex")]
  public static extern System.IntPtr BRATETORXyColorVertexProcessor_ProcessImpulseUniformXyColorVertex(double[] yValues, int[] indexes, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORXyColorVertexProcessor_ProcessImpulseXyColorVertex")]
  public static extern System.IntPtr BRATETORXyColorVertexProcessor_ProcessImpulseXyColorVertex(double[] xValues, double[] yValues, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);
}
