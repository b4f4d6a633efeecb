/*
 * Wraps a native resampler object that takes int X values and uint Y values and returns doubles.
 * ResampleInternal resolves the mode, asks UpdateIndices for a point count, and sizes both output
 * buffers to that count. It then runs Execute and copies the resulting length from the index
 * vector. MergeXyyInternal merges two index runs and copies X, Y and Y1 values through the static
 * CopyValuesByIndices. The static constructor loads the core library before any native call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {
internal class ExtremeResamplerInt32UInt32 : ExtremeResamplerBase<int, uint>, IDisposable {
  /// <summary>
  /// Pointer to the native object. Because it is stored in a HandleRef with this wrapper, the
  /// wrapper stays reachable until any native call that uses it completes.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True if this wrapper owns the native object and must delete it. Dispose clears the flag before
  /// deleting, so the object is deleted only once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32UInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32UInt32 obj) {
    // A null wrapper gives a zero handle, which arrives in native code as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32UInt32() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps the finalizer and direct callers from disposing at the same moment. Clearing
    // ownership before the delete and zeroing the handle afterwards makes any further call a
    // no-op. A non-owning wrapper only discards its pointer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32UInt32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a native resampler that this wrapper owns. Native errors are held as pending and
  /// rethrown here as managed exceptions.
  /// </summary>
  public ExtremeResamplerInt32UInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32UInt32(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, int[] xInput, uint[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // fixed keeps both arrays in place so the garbage collector cannot move them while native code
    // reads through the pointers; a null or empty array becomes a null pointer. The count returned
    // here sizes the outputs in ResampleInternal.
    fixed (int* xInputPtr = xInput) {
      fixed (uint* yInputPtr = yInput) {
        int ret = SciChartCorePINVOKE.ExtremeResamplerInt32UInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }
  }

  /// <summary>
  /// Native code writes into xOut and yOut through raw pointers, and no lengths are supplied. The
  /// arrays must be sized beforehand, as ResampleInternal does by raising Capacity.
  /// </summary>
  public unsafe void Execute(int[] xInput, uint[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (int* xInputPtr = xInput) {
      fixed (uint* yInputPtr = yInput) {
        fixed (double* xOutPtr = xOut) {
          fixed (double* yOutPtr = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerInt32UInt32_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so no native resampler instance is used. All seven arrays are pinned and forwarded
  /// with count, inputSize, inputBaseIndex and isCategoryData; MergeXyyInternal provides the merged
  /// indices and output lists sized to count.
  /// </summary>
  public static unsafe void CopyValuesByIndices(int[] xInput, uint[] yInput, uint[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput) {
      fixed (uint* yInputPtr = yInput) {
        fixed (uint* y1InputPtr = y1Input) {
          fixed (int* indicesPtr = indices) {
            fixed (double* xOutPtr = xOut) {
              fixed (double* yOutPtr = yOut) {
                fixed (double* y1OutPtr = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerInt32UInt32_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
    /// Runs once before the type is first used, so the core library is loaded before any
    /// constructor or static native call.
    /// </summary>
    static ExtremeResamplerInt32UInt32()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        IntVector resampledIndices, int[] xValues, uint[] yValues, ResamplingArgs args)
    {
        // UpdateIndices and Execute share this resolved mode, so the size estimate matches the
        // run.
        var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

        // Items becomes a raw native buffer in Execute, so both capacities are raised first. If
        // UpdateIndices returns 300, both buffers are grown to 300 points before the write.
        resampledXValues.Capacity = count;
        resampledYValues.Capacity = count;

        Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices,
            actualResamplingMode, args);

        // The output counts mirror the index vector after Execute rather than count. For example,
        // if 290 indices remain, both series report 290 points.
        int newCount = resampledIndices.Count;
        resampledXValues.Count = newCount;
        resampledYValues.Count = newCount;
    }

    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
        int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, uint[] yValues, uint[] y1Values)
    {
        // Grows the index buffer to the incoming index count so that MergeIndices has room to
        // write into Items.
        resampledIndices.Capacity = indices.Count;

        int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

        // All four lists take the merged count before the copy, so the indices and the three value
        // series stay the same length.
        resampledIndices.Count = count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
        resampledY1Values.Count = count;

        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
            resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
