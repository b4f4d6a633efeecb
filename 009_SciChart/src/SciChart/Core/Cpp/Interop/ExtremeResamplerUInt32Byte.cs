/*
 * Wraps a native extreme-value resampler for uint X values and byte Y values behind the managed
 * ExtremeResamplerBase, routing every operation through SciChartCorePINVOKE. ResampleInternal
 * chooses the actual resampling mode, has UpdateIndices fill the index vector and report a size,
 * grows the output buffers to that size, and then lets Execute write double X and Y values.
 * MergeXyyInternal merges two index sets and copies the matching values through the static
 * CopyValuesByIndices. After each native call, any error raised by the native code is rethrown as
 * a managed exception. The native object is released once, by Dispose or the finalizer, and only
 * when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt32Byte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<uint, byte>, IDisposable {
  /// <summary>
  /// Address of the native resampler. HandleRef keeps this wrapper alive for the duration of a call
  /// that passes it; it becomes zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Dispose clears it before deleting so a
  /// later call cannot delete twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt32Byte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native side receives a null pointer instead of a
  /// managed exception being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt32Byte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Fallback cleanup for a wrapper that was never disposed.
  /// </summary>
  ~ExtremeResamplerUInt32Byte() {
    Dispose();
  }

  /// <summary>
  /// A repeated call finds the handle already zero and skips deletion. SuppressFinalize runs on
  /// every call.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt32Byte(swigCPtr);
        }
        // The handle is zeroed even when the object is not owned, so the wrapper stops referring
        // to native memory it does not manage.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native resampler that this wrapper owns, and throws any error the native
  /// constructor reported.
  /// </summary>
  public ExtremeResamplerUInt32Byte() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32Byte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both arrays are pinned so the garbage collector cannot move them while native code reads them.
  /// Only pointers cross the boundary, with no array lengths. The returned int is what
  /// ResampleInternal uses to size its output buffers.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, uint[] xInput, byte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (byte* __yInput = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerUInt32Byte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr) __xInput, (IntPtr) __yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// xOut and yOut must already be large enough before this call, because the native side gets raw
  /// pointers only. ResampleInternal guarantees this by running UpdateIndices first.
  /// </summary>
  public unsafe void Execute(uint[] xInput, byte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (uint* __xInput = xInput) 
    fixed (byte* __yInput = yInput) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32Byte_Execute(swigCPtr, (IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __xOut, (IntPtr) __yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Runs before the first instance or static member is used, so the native entry points can
  /// resolve.
  /// </summary>
  static ExtremeResamplerUInt32Byte() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  /// <summary>
  /// Static, so no native resampler instance is involved. Seven arrays are pinned together, and
  /// each output array must hold at least count elements.
  /// </summary>
  public static unsafe void CopyValuesByIndices(uint[] xInput, byte[] yInput, byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (uint* __xInput = xInput) 
    fixed (byte* __yInput = yInput) 
    fixed (byte* __y1Input = y1Input) 
    fixed (int* __indices = indices) 
    fixed (double* __xOut = xOut) 
    fixed (double* __yOut = yOut) 
    fixed (double* __y1Out = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerUInt32Byte_CopyValuesByIndices((IntPtr) __xInput, (IntPtr) __yInput, (IntPtr) __y1Input, (IntPtr) __indices, (IntPtr) __xOut, (IntPtr) __yOut, (IntPtr) __y1Out, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, uint[] xValues, byte[] yValues, ResamplingArgs args)
     {
         // The mode is derived from args and is then passed to both native steps, so both steps
         // use the same mode.
         var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);
            // Capacity is set before Execute because Execute writes straight into the Items
            // arrays.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;

         Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling,  args);

         // The final Count comes from the index vector after Execute, not from the earlier size.
         // For example, if UpdateIndices returned 100 but the vector holds 98 entries, both
         // outputs report 98.
         var swigResamledCount = resampledIndices.Count;
         resampledXValues.Count = swigResamledCount;
         resampledYValues.Count = swigResamledCount;  
      }

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt32[] xValues, System.Byte[] yValues, System.Byte[] y1Values)
     {
         // The Items array must have room before MergeIndices writes merged indices into it.
         resampledIndices.Capacity = indices.Count;

        // Combines the index vector using xySize and xy1Size, and returns how many merged indices
        // it wrote.
        int resampledCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

         resampledIndices.Count = resampledCount;

         // All four collections share resampledCount, so X, Y and Y1 stay aligned index by index.
         resampledXValues.Count = resampledCount;
         resampledYValues.Count = resampledCount;
          resampledY1Values.Count = resampledCount;

          // Reads the inputs at the merged indices and writes exactly resampledCount values into
          // each output array.
          CopyValuesByIndices(xValues, yValues,  y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items,  resampledY1Values.Items,  resampledCount, inputSize, inputBaseIndex, isCategoryData);
      } 
}

}
