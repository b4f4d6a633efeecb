/*
 * Wraps a native resampler object that takes int X values and short Y values and produces doubles.
 * In ResampleInternal, the resampling mode is resolved and UpdateIndices returns a point count.
 * Both output buffers are grown to that count, Execute fills them, and the output counts are then
 * taken from the index vector. MergeXyyInternal merges two index runs and copies X, Y and Y1
 * values with the static CopyValuesByIndices. The static constructor loads the core library before
 * any native call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {
internal class ExtremeResamplerInt32Int16 : ExtremeResamplerBase<int, short>, IDisposable {
  /// <summary>
  /// Pointer to the native object. The HandleRef links it to this wrapper, so the wrapper stays
  /// reachable until a native call using it returns.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper is responsible for deleting the native object. Dispose resets it before
  /// the delete, so the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32Int16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32Int16 obj) {
    // Passing null yields a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32Int16() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking keeps the finalizer and explicit callers from disposing at the same time. Ownership
    // is cleared before the delete and the handle is zeroed after it, so later calls do nothing. A
    // non-owning wrapper just drops the pointer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32Int16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates a native resampler owned by this wrapper. Errors raised natively are stored as
  /// pending and rethrown here as managed exceptions.
  /// </summary>
  public ExtremeResamplerInt32Int16() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32Int16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, int[] xInput, short[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // Pinning with fixed stops the garbage collector from moving either array while native code
    // reads through the raw pointers; a null or empty array is passed as a null pointer. The
    // returned count sizes the output buffers in ResampleInternal.
    fixed (int* xInputPtr = xInput) {
      fixed (short* yInputPtr = yInput) {
        int ret = SciChartCorePINVOKE.ExtremeResamplerInt32Int16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }
  }

  /// <summary>
  /// Native code writes into xOut and yOut through bare pointers, and no length is passed. Callers
  /// must size both arrays beforehand, as ResampleInternal does by setting Capacity.
  /// </summary>
  public unsafe void Execute(int[] xInput, short[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (int* xInputPtr = xInput) {
      fixed (short* yInputPtr = yInput) {
        fixed (double* xOutPtr = xOut) {
          fixed (double* yOutPtr = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerInt32Int16_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so no native resampler instance is involved. All seven arrays are pinned and forwarded
  /// with count, inputSize, inputBaseIndex and isCategoryData; MergeXyyInternal passes the merged
  /// indices and output lists sized to count.
  /// </summary>
  public static unsafe void CopyValuesByIndices(int[] xInput, short[] yInput, short[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput) {
      fixed (short* yInputPtr = yInput) {
        fixed (short* y1InputPtr = y1Input) {
          fixed (int* indicesPtr = indices) {
            fixed (double* xOutPtr = xOut) {
              fixed (double* yOutPtr = yOut) {
                fixed (double* y1OutPtr = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerInt32Int16_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }
              }
            }
          }
        }
      }
    }
  }

    /// <summary>
    /// Runs once before the type is first used, so the core library is loaded ahead of every
    /// constructor and static native call.
    /// </summary>
    static ExtremeResamplerInt32Int16()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        IntVector resampledIndices, int[] xValues, short[] yValues, ResamplingArgs args)
    {
        // Both UpdateIndices and Execute receive this one resolved mode, so the count and the run
        // are computed under the same mode.
        var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

        // Items is handed to native code as a raw buffer, so Capacity has to be raised before
        // Execute. If UpdateIndices returns 500, both buffers are grown to 500 points before the
        // write.
        resampledXValues.Capacity = count;
        resampledYValues.Capacity = count;

        Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices,
            actualResamplingMode, args);

        // Output counts follow the index vector as Execute leaves it, rather than the earlier
        // count. For example, if 480 indices remain, both series report 480 points.
        int newCount = resampledIndices.Count;
        resampledXValues.Count = newCount;
        resampledYValues.Count = newCount;
    }

    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
        int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, short[] yValues, short[] y1Values)
    {
        // Ensures the index buffer matches the incoming index count before MergeIndices writes
        // into Items.
        resampledIndices.Capacity = indices.Count;

        int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

        // The indices and the three value lists all take the merged count before the copy, so
        // their lengths agree.
        resampledIndices.Count = count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
        resampledY1Values.Count = count;

        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
            resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
