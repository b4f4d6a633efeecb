/*
 * Wraps a native resampler object that takes int X values and byte Y values and writes double
 * output. ResampleInternal resolves the resampling mode and asks UpdateIndices for a point count.
 * It then grows both output buffers to that count, runs Execute, and finally takes the output
 * counts from the index vector. MergeXyyInternal merges two index runs and copies X, Y and Y1
 * values through the static CopyValuesByIndices. The static constructor loads the core library
 * before the first native call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {
internal class ExtremeResamplerInt32Byte : ExtremeResamplerBase<int, byte>, IDisposable {
  /// <summary>
  /// Native object pointer. Pairing it with this wrapper in a HandleRef keeps the wrapper from
  /// being collected while a native call that uses it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Dispose clears it before deleting, so
  /// the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32Byte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32Byte obj) {
    // A null wrapper maps to a zero handle, which reaches native code as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32Byte() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock orders Dispose against the finalizer and other callers. Clearing ownership first
    // and zeroing the handle afterwards makes repeated calls no-ops. A wrapper that does not own
    // its pointer only forgets it.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32Byte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a native resampler that this wrapper owns. A native failure is recorded as pending and
  /// rethrown here as a managed exception.
  /// </summary>
  public ExtremeResamplerInt32Byte() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32Byte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, int[] xInput, byte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // fixed pins both arrays so the garbage collector cannot move them while native code reads
    // through the raw pointers; a null or empty array becomes a null pointer. The returned count
    // is what ResampleInternal uses to size the output buffers.
    fixed (int* xInputPtr = xInput) {
      fixed (byte* yInputPtr = yInput) {
        int ret = SciChartCorePINVOKE.ExtremeResamplerInt32Byte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }
  }

  /// <summary>
  /// Native code writes the resampled points straight into xOut and yOut, and no length is passed.
  /// Both arrays must therefore already be large enough; ResampleInternal ensures this by setting
  /// Capacity first.
  /// </summary>
  public unsafe void Execute(int[] xInput, byte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (int* xInputPtr = xInput) {
      fixed (byte* yInputPtr = yInput) {
        fixed (double* xOutPtr = xOut) {
          fixed (double* yOutPtr = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerInt32Byte_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so it needs no native resampler instance. It pins all seven arrays and forwards them
  /// with count, inputSize, inputBaseIndex and isCategoryData; MergeXyyInternal supplies the merged
  /// indices and the output lists sized to count.
  /// </summary>
  public static unsafe void CopyValuesByIndices(int[] xInput, byte[] yInput, byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput) {
      fixed (byte* yInputPtr = yInput) {
        fixed (byte* y1InputPtr = y1Input) {
          fixed (int* indicesPtr = indices) {
            fixed (double* xOutPtr = xOut) {
              fixed (double* yOutPtr = yOut) {
                fixed (double* y1OutPtr = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerInt32Byte_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
    static ExtremeResamplerInt32Byte()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        IntVector resampledIndices, int[] xValues, byte[] yValues, ResamplingArgs args)
    {
        // The same resolved mode goes to both UpdateIndices and Execute, so the size estimate and
        // the actual run agree on the mode.
        var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

        // Capacity must be set before Execute because Items is handed to native code as a raw
        // buffer. If UpdateIndices returns 200, both buffers are grown to take 200 points before
        // anything is written.
        resampledXValues.Capacity = count;
        resampledYValues.Capacity = count;

        Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices,
            actualResamplingMode, args);

        // The final counts come from the index vector after Execute, not from count. For example,
        // if Execute leaves 180 indices, both series report 180 points.
        int newCount = resampledIndices.Count;
        resampledXValues.Count = newCount;
        resampledYValues.Count = newCount;
    }

    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
        int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, byte[] yValues, byte[] y1Values)
    {
        // Sizes the index buffer to the incoming index count before MergeIndices writes the merged
        // indices into Items.
        resampledIndices.Capacity = indices.Count;

        int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

        // All four lists take the merged count before the copy, so the indices and the three value
        // series report the same length.
        resampledIndices.Count = count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
        resampledY1Values.Count = count;

        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
            resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
