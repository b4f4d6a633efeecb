/*
 * Adapts a native extreme-value resampler to series with double X values and ushort Y values,
 * moving data by pinning arrays and passing their addresses. ResampleInternal runs a fixed
 * sequence: resolve the mode, get indices and a size from UpdateIndices, set buffer capacity, then
 * let Execute fill X and Y. MergeXyyInternal merges indices into a managed buffer and copies the
 * matching X, Y and Y1 values through the static CopyValuesByIndices. Native errors are reported
 * as pending and rethrown after each call. The wrapper deletes its native instance once, and only
 * when it owns it.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop
{

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleUInt16 : ExtremeResamplerBase<double, ushort>, System.IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper so the wrapper stays reachable while a call using
  /// it runs.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ExtremeResamplerDoubleUInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other interop code pass this wrapper natively; null becomes a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleUInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs when the wrapper is collected undisposed, so an owned native instance is not leaked.
  /// </summary>
  ~ExtremeResamplerDoubleUInt16() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the native delete, so no later call repeats it.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleUInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a native instance owned by this wrapper, so Dispose or the finalizer will delete it.
  /// </summary>
  public ExtremeResamplerDoubleUInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleUInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public int UpdateIndices(IntVector indices, double[] xInput, ushort[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // Pins xInput and yInput so their addresses stay valid for the native call; null or empty
      // arrays pass a null pointer.
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (ushort* swig_ptrTo_yInput = yInput) {
          {
            int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleUInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
          }
        }}}
  }

  /// <summary>
  /// Only addresses are passed, so xOut and yOut must already hold as many elements as native code
  /// writes.
  /// </summary>
  public void Execute(double[] xInput, ushort[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (ushort* swig_ptrTo_yInput = yInput) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerDoubleUInt16_Execute(swigCPtr, (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }}}}}
  }

  /// <summary>
  /// ushort Y and Y1 inputs are gathered by index into double outputs, so no managed conversion is
  /// needed.
  /// </summary>
  public static void CopyValuesByIndices(double[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (ushort* swig_ptrTo_yInput = yInput) { fixed (ushort* swig_ptrTo_y1Input = y1Input) { fixed (int* swig_ptrTo_indices = indices) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) { fixed (double* swig_ptrTo_y1Out = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerDoubleUInt16_CopyValuesByIndices((global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_y1Input, (global::System.IntPtr)swig_ptrTo_indices, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, (global::System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }}}}}}}}
  }

    static ExtremeResamplerDoubleUInt16()
    {
        // Runs before the first access to this type, so every P/Invoke here comes after a load
        // attempt.
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, ushort[] yValues,
        ResamplingArgs args)
    {
        // The same resolved mode feeds UpdateIndices and Execute, keeping both steps consistent.
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int size = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        // Capacity comes from UpdateIndices, so it must be set between that call and Execute.
        resampledXValues.Capacity = size;
        resampledYValues.Capacity = size;

        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // Final lengths are read from the vector Execute filled, the same for X and Y.
        int count = resampledIndices.Count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
    }

    protected override void MergeXyyInternal(
        Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values,
        Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
        double[] xValues, ushort[] yValues, ushort[] y1Values)
    {
        resampledIndices.Capacity = indices.Count;
        // Writes merged indices into the buffer sized just before, and returns how many it wrote.
        var size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
        // All four outputs get this count before the copy, so they stay aligned entry by entry.
        resampledIndices.Count = size;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
        resampledY1Values.Count = size;
        CopyValuesByIndices(
            xValues, yValues, y1Values, resampledIndices.Items,
            resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
