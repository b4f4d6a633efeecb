/*
 * Wraps a native extreme-value resampler for uint X values and short Y values behind the managed
 * ExtremeResamplerBase, routing each operation through SciChartCorePINVOKE. ResampleInternal picks
 * the actual resampling mode, calls UpdateIndices to fill the index vector and get a size, grows
 * the output buffers to that size, and then lets Execute write double X and Y values.
 * MergeXyyInternal merges two index sets and copies the matching values through the static
 * CopyValuesByIndices. Every native call is followed by a check that rethrows any error recorded
 * by the native code. The native object is freed at most once, by Dispose or the finalizer, and
 * only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt32Int16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<uint, short>, IDisposable {
  /// <summary>
  /// Native resampler address, wrapped in a HandleRef so this object is not collected mid-call; it
  /// is zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object. It is cleared before deletion so a second
  /// Dispose cannot free the object again.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt32Int16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so native code sees a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt32Int16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Cleans up if the caller never disposed the wrapper.
  /// </summary>
  ~ExtremeResamplerUInt32Int16() {
    Dispose();
  }

  /// <summary>
  /// Repeat calls see a zero handle and do nothing more than suppress finalization again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt32Int16(swigCPtr);
        }
        // Zeroed whether or not the object was owned, so no stale native address remains.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates an owned native resampler and surfaces any error the native constructor recorded.
  /// </summary>
  public ExtremeResamplerUInt32Int16() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32Int16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The arrays are pinned so the garbage collector cannot move them while native code reads them.
  /// No lengths are passed. The returned int later becomes the output capacity in ResampleInternal.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, uint[] xInput, short[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (short* __yInput = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerUInt32Int16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr) __xInput, (IntPtr) __yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The output arrays are reached through bare pointers, so they must already be sized.
  /// ResampleInternal sizes them from UpdateIndices before calling this.
  /// </summary>
  public unsafe void Execute(uint[] xInput, short[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (short* __yInput = yInput) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32Int16_Execute(swigCPtr, (IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __xOut, (IntPtr) __yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Triggered before first use of the type, so the native library is loaded before any entry point
  /// is called.
  /// </summary>
  static ExtremeResamplerUInt32Int16() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  /// <summary>
  /// Static; no native instance is needed. All seven arrays stay pinned for the call, and each
  /// output array must hold count elements.
  /// </summary>
  public static unsafe void CopyValuesByIndices(uint[] xInput, short[] yInput, short[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (uint* __xInput = xInput) 
    fixed (short* __yInput = yInput) 
    fixed (short* __y1Input = y1Input) 
    fixed (int* __indices = indices) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) 
    fixed (double* __y1Out = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32Int16_CopyValuesByIndices((IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __y1Input, (IntPtr) __indices, (IntPtr) __xOut, (IntPtr) __yOut, (IntPtr) __y1Out, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, uint[] xValues, short[] yValues, ResamplingArgs args)
     {
         // The same derived mode feeds both UpdateIndices and Execute, so the two steps agree.
         var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);
            // Capacity must be in place before Execute, which writes directly into Items.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;

         Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling,  args);

         // Counts follow the index vector after Execute rather than the earlier size. For example,
         // a size of 100 with 98 indices left gives outputs of 98 values.
         var swigResamledCount = resampledIndices.Count;
         resampledXValues.Count = swigResamledCount;
         resampledYValues.Count = swigResamledCount;  
      }

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt32[] xValues, System.Int16[] yValues, System.Int16[] y1Values)
     {
         // Room is reserved before MergeIndices writes into the Items array.
         resampledIndices.Capacity = indices.Count;

        // Merges the indices using xySize and xy1Size and returns how many it produced.
        int resampledCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

         resampledIndices.Count = resampledCount;

         // Giving all three value collections the same count keeps X, Y and Y1 aligned by
         // position.
         resampledXValues.Count = resampledCount;
         resampledYValues.Count = resampledCount;
          resampledY1Values.Count = resampledCount;

          // Gathers input values at the merged indices into the three output arrays, copying
          // resampledCount values into each.
          CopyValuesByIndices(xValues, yValues,  y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items,  resampledY1Values.Items,  resampledCount, inputSize, inputBaseIndex, isCategoryData);
      } 
}

}
