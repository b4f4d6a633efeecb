/*
 * Wraps a native extreme-value resampler for uint X values and ushort Y values behind the managed
 * ExtremeResamplerBase, sending all work through SciChartCorePINVOKE. ResampleInternal selects the
 * actual resampling mode, calls UpdateIndices to fill the index vector and obtain a size, grows
 * the output buffers to that size, and then calls Execute to write double X and Y values.
 * MergeXyyInternal merges two index sets and copies the matching values through the static
 * CopyValuesByIndices. Any error recorded by the native code is rethrown right after the call that
 * caused it. The native object is released at most once, by Dispose or the finalizer, and only
 * when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt32UInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<uint, ushort>, IDisposable {
  /// <summary>
  /// Native resampler address. Wrapping it in a HandleRef keeps this object alive across native
  /// calls; it becomes zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object. It is reset first so that deletion cannot run
  /// twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt32UInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so the native side gets a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt32UInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees native memory for wrappers that were not disposed explicitly.
  /// </summary>
  ~ExtremeResamplerUInt32UInt16() {
    Dispose();
  }

  /// <summary>
  /// After the first call the handle is zero, so later calls only repeat SuppressFinalize.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt32UInt16(swigCPtr);
        }
        // Reset regardless of ownership, leaving no native address in the wrapper.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates an owned native resampler and throws if the native constructor reported an error.
  /// </summary>
  public ExtremeResamplerUInt32UInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32UInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins the inputs so the garbage collector cannot move them while native code reads them.
  /// Lengths are not passed. The returned int becomes the output capacity in ResampleInternal.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, uint[] xInput, ushort[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (ushort* __yInput = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerUInt32UInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr) __xInput, (IntPtr) __yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Native code writes through raw pointers here, so both output arrays must be big enough first;
  /// ResampleInternal ensures this via UpdateIndices.
  /// </summary>
  public unsafe void Execute(uint[] xInput, ushort[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (ushort* __yInput = yInput) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32UInt16_Execute(swigCPtr, (IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __xOut, (IntPtr) __yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Executes before the first use of the type, so the native library load is attempted before any
  /// entry point call.
  /// </summary>
  static ExtremeResamplerUInt32UInt16() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  /// <summary>
  /// Needs no native instance. All seven arrays are pinned for the call, and each output array must
  /// hold count elements.
  /// </summary>
  public static unsafe void CopyValuesByIndices(uint[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (uint* __xInput = xInput) 
    fixed (ushort* __yInput = yInput) 
    fixed (ushort* __y1Input = y1Input) 
    fixed (int* __indices = indices) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) 
    fixed (double* __y1Out = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32UInt16_CopyValuesByIndices((IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __y1Input, (IntPtr) __indices, (IntPtr) __xOut, (IntPtr) __yOut, (IntPtr) __y1Out, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, uint[] xValues, ushort[] yValues, ResamplingArgs args)
     {
         // One derived mode drives both UpdateIndices and Execute, keeping them consistent.
         var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);
            // Must happen before Execute, which writes into the Items arrays directly.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;

         Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling,  args);

         // Counts come from the index vector after Execute, not from the earlier size. For
         // example, a size of 100 with 98 stored indices gives 98 output values.
         var swigResamledCount = resampledIndices.Count;
         resampledXValues.Count = swigResamledCount;
         resampledYValues.Count = swigResamledCount;  
      }

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt32[] xValues, System.UInt16[] yValues, System.UInt16[] y1Values)
     {
         // Space is reserved before MergeIndices writes into Items.
         resampledIndices.Capacity = indices.Count;

        // Merges the indices using xySize and xy1Size and returns the merged length.
        int resampledCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

         resampledIndices.Count = resampledCount;

         // Using one count for X, Y and Y1 keeps their entries aligned position by position.
         resampledXValues.Count = resampledCount;
         resampledYValues.Count = resampledCount;
          resampledY1Values.Count = resampledCount;

          // Fills each output array with resampledCount input values taken at the merged indices.
          CopyValuesByIndices(xValues, yValues,  y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items,  resampledY1Values.Items,  resampledCount, inputSize, inputBaseIndex, isCategoryData);
      } 
}

}
