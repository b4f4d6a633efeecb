/*
 * Wraps a native extreme-value resampler for uint X values and uint Y values behind the managed
 * ExtremeResamplerBase, calling into SciChartCorePINVOKE for every operation. ResampleInternal
 * works out the actual resampling mode, lets UpdateIndices fill the index vector and return a
 * size, grows the outputs to that size, and then has Execute write double X and Y values.
 * MergeXyyInternal merges two index sets and copies the matching values using the static
 * CopyValuesByIndices. Each native call is followed by a check that rethrows any pending native
 * error. The native object is deleted once at most, through Dispose or the finalizer, and only
 * when owned by this wrapper.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt32UInt32 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<uint, uint>, IDisposable {
  /// <summary>
  /// Address of the native resampler, kept in a HandleRef so this wrapper stays reachable during
  /// native calls; it is zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Controls whether Dispose frees the native object. It is cleared before the delete call so that
  /// no second delete can happen.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt32UInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, which native code sees as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt32UInt32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Last-chance cleanup when Dispose was not called.
  /// </summary>
  ~ExtremeResamplerUInt32UInt32() {
    Dispose();
  }

  /// <summary>
  /// The zeroed handle makes later calls skip deletion; SuppressFinalize is called every time.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt32UInt32(swigCPtr);
        }
        // Zeroed whether or not the object was owned, so no native address lingers.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a native resampler owned by this wrapper and throws any native construction error.
  /// </summary>
  public ExtremeResamplerUInt32UInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32UInt32(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins both uint arrays so the garbage collector cannot move them during the call; only
  /// pointers, not lengths, are passed. The result becomes the output capacity in ResampleInternal.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, uint[] xInput, uint[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (uint* __yInput = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerUInt32UInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr) __xInput, (IntPtr) __yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The outputs are written through raw pointers and must already be large enough;
  /// ResampleInternal sizes them from UpdateIndices.
  /// </summary>
  public unsafe void Execute(uint[] xInput, uint[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (uint* __yInput = yInput) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32UInt32_Execute(swigCPtr, (IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __xOut, (IntPtr) __yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Runs before first use of the type, so the native library load is attempted before any entry
  /// point is called.
  /// </summary>
  static ExtremeResamplerUInt32UInt32() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  /// <summary>
  /// Static, with no native instance involved. Seven arrays are pinned together, and each output
  /// array must hold count values.
  /// </summary>
  public static unsafe void CopyValuesByIndices(uint[] xInput, uint[] yInput, uint[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (uint* __xInput = xInput) 
    fixed (uint* __yInput = yInput) 
    fixed (uint* __y1Input = y1Input) 
    fixed (int* __indices = indices) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) 
    fixed (double* __y1Out = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32UInt32_CopyValuesByIndices((IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __y1Input, (IntPtr) __indices, (IntPtr) __xOut, (IntPtr) __yOut, (IntPtr) __y1Out, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, uint[] xValues, uint[] yValues, ResamplingArgs args)
     {
         // The mode derived from args is shared by both native steps so they stay consistent.
         var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);
            // Set before Execute, because Execute writes directly into Items.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;

         Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling,  args);

         // Counts come from the index vector after Execute, not from the earlier size. For
         // example, a size of 100 with 98 indices stored leaves 98 values.
         var swigResamledCount = resampledIndices.Count;
         resampledXValues.Count = swigResamledCount;
         resampledYValues.Count = swigResamledCount;  
      }

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt32[] xValues, System.UInt32[] yValues, System.UInt32[] y1Values)
     {
         // Space must exist before MergeIndices writes into the Items array.
         resampledIndices.Capacity = indices.Count;

        // Merges the index vector using xySize and xy1Size and returns the number of merged
        // indices.
        int resampledCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

         resampledIndices.Count = resampledCount;

         // A shared count for X, Y and Y1 keeps their entries lined up by position.
         resampledXValues.Count = resampledCount;
         resampledYValues.Count = resampledCount;
          resampledY1Values.Count = resampledCount;

          // Copies resampledCount input values from the merged indices into each output array.
          CopyValuesByIndices(xValues, yValues,  y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items,  resampledY1Values.Items,  resampledCount, inputSize, inputBaseIndex, isCategoryData);
      } 
}

}
