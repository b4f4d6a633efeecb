/*
 * Wraps a native extreme-value resampler for uint X values and sbyte Y values behind the managed
 * ExtremeResamplerBase, with every operation passing through SciChartCorePINVOKE. ResampleInternal
 * determines the actual resampling mode, has UpdateIndices fill the index vector and report a
 * size, grows the outputs to that size, and then runs Execute to write double X and Y values.
 * MergeXyyInternal merges two index sets and copies the matching values with the static
 * CopyValuesByIndices. After each native call, any pending native error is thrown as a managed
 * exception. The native object is deleted once at most, by Dispose or the finalizer, and only if
 * this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt32SByte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<uint, sbyte>, IDisposable {
  /// <summary>
  /// Holds the native resampler address; the HandleRef keeps this wrapper reachable during calls
  /// that use it. It is zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag for the native object. Dispose resets it before deleting so deletion happens
  /// only once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt32SByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, which native code receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt32SByte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases the native object if Dispose was never called.
  /// </summary>
  ~ExtremeResamplerUInt32SByte() {
    Dispose();
  }

  /// <summary>
  /// Because the handle is zeroed, later calls skip deletion; SuppressFinalize still runs each
  /// time.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt32SByte(swigCPtr);
        }
        // Cleared even for non-owned objects, so the wrapper keeps no address it does not manage.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates a native resampler owned by this wrapper and rethrows any native construction error.
  /// </summary>
  public ExtremeResamplerUInt32SByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32SByte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins both inputs so the garbage collector cannot relocate them during the native call; no
  /// lengths cross the boundary. The returned value becomes the output capacity in
  /// ResampleInternal.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, uint[] xInput, sbyte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (sbyte* __yInput = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerUInt32SByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr) __xInput, (IntPtr) __yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Writes through bare pointers, so xOut and yOut must be sized beforehand, which
  /// ResampleInternal does from UpdateIndices.
  /// </summary>
  public unsafe void Execute(uint[] xInput, sbyte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (sbyte* __yInput = yInput) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32SByte_Execute(swigCPtr, (IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __xOut, (IntPtr) __yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Runs before the type is first used, so the native library load is attempted before any entry
  /// point call.
  /// </summary>
  static ExtremeResamplerUInt32SByte() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  /// <summary>
  /// Static and instance-free. The seven arrays are pinned together, and each output array needs at
  /// least count slots.
  /// </summary>
  public static unsafe void CopyValuesByIndices(uint[] xInput, sbyte[] yInput, sbyte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (uint* __xInput = xInput) 
    fixed (sbyte* __yInput = yInput) 
    fixed (sbyte* __y1Input = y1Input) 
    fixed (int* __indices = indices) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) 
    fixed (double* __y1Out = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32SByte_CopyValuesByIndices((IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __y1Input, (IntPtr) __indices, (IntPtr) __xOut, (IntPtr) __yOut, (IntPtr) __y1Out, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, uint[] xValues, sbyte[] yValues, ResamplingArgs args)
     {
         // The mode derived from args is reused for both native steps so that they match.
         var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);
            // Sized ahead of Execute, which writes directly into the Items arrays.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;

         Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling,  args);

         // The reported counts come from the index vector after Execute, not from the earlier
         // size. For example, a size of 100 with 98 stored indices yields 98 values.
         var swigResamledCount = resampledIndices.Count;
         resampledXValues.Count = swigResamledCount;
         resampledYValues.Count = swigResamledCount;  
      }

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt32[] xValues, System.SByte[] yValues, System.SByte[] y1Values)
     {
         // Reserves space before MergeIndices fills the Items array.
         resampledIndices.Capacity = indices.Count;

        // Produces the merged index list from xySize and xy1Size and returns its length.
        int resampledCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

         resampledIndices.Count = resampledCount;

         // The three value collections share one count so that their entries line up by position.
         resampledXValues.Count = resampledCount;
         resampledYValues.Count = resampledCount;
          resampledY1Values.Count = resampledCount;

          // Copies input values at the merged indices, resampledCount of them, into each output
          // array.
          CopyValuesByIndices(xValues, yValues,  y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items,  resampledY1Values.Items,  resampledCount, inputSize, inputBaseIndex, isCategoryData);
      } 
}

}
