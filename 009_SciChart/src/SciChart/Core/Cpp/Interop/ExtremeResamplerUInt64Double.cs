/*
 * Wraps a native resampler for series with UInt64 X values and Double Y values, passing pinned
 * managed arrays to native entry points that write Double X and Y output. ResampleInternal makes
 * two calls on one instance in order: UpdateIndices fills an index vector and returns a size, then
 * Execute writes the resampled values. MergeXyyInternal merges two index sets and gathers X, Y and
 * Y1 through the static CopyValuesByIndices. A native error raised during any call is rethrown
 * here as a managed exception.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop {
class ExtremeResamplerUInt64Double : ExtremeResamplerBase<System.UInt64, System.Double>, IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while an interop call uses the native pointer; it is
  /// reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; it is cleared before deletion, so
  /// a second Dispose cannot free it twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt64Double(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerUInt64Double obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt64Double() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises Dispose calls, including the one from the finalizer, so the native
    // delete runs at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt64Double(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerUInt64Double() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64Double(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills indices natively and returns a size, which ResampleInternal uses as the output capacity
  /// before calling Execute.
  /// </summary>
  public int UpdateIndices(IntVector indices, System.UInt64[] xInput, System.Double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    int ret;
    unsafe {
      // Pinning stops the garbage collector from moving the arrays while native code reads them; a
      // null or empty array pins as a null pointer.
      fixed (System.UInt64* xInputPtr = xInput) {
        fixed (System.Double* yInputPtr = yInput) {
          {
            ret = SciChartCorePINVOKE.ExtremeResamplerUInt64Double_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            // Native errors are stored rather than thrown across the boundary, so every call
            // checks for one and rethrows it here.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
    return ret;
  }

  public void Execute(System.UInt64[] xInput, System.Double[] yInput, System.Double[] xOut, System.Double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (System.UInt64* xInputPtr = xInput) {
        fixed (System.Double* yInputPtr = yInput) {
          fixed (System.Double* xOutPtr = xOut) {
            fixed (System.Double* yOutPtr = yOut) {
              {
                SciChartCorePINVOKE.ExtremeResamplerUInt64Double_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static gather with no native instance: all seven arrays are pinned and count, inputSize,
  /// inputBaseIndex and isCategoryData go to native code unchecked.
  /// </summary>
  public static void CopyValuesByIndices(System.UInt64[] xInput, System.Double[] yInput, System.Double[] y1Input, Int32[] indices, System.Double[] xOut, System.Double[] yOut, System.Double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (System.UInt64* xInputPtr = xInput) {
        fixed (System.Double* yInputPtr = yInput) {
          fixed (System.Double* y1InputPtr = y1Input) {
            fixed (Int32* indicesPtr = indices) {
              fixed (System.Double* xOutPtr = xOut) {
                fixed (System.Double* yOutPtr = yOut) {
                  fixed (System.Double* y1OutPtr = y1Out) {
                    {
                      SciChartCorePINVOKE.ExtremeResamplerUInt64Double_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Runs before the first instance or static member is used, so the core native library is given a
  /// chance to load before any entry point is called.
  /// </summary>
  static ExtremeResamplerUInt64Double() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(Values<System.Double> resampledXValues, Values<System.Double> resampledYValues, IntVector resampledIndices, System.UInt64[] xValues, System.Double[] yValues, ResamplingArgs args) {
    var resamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    
    int size = UpdateIndices(resampledIndices, xValues, yValues, resamplingMode, args);
    // Example: if UpdateIndices returns 500, both buffers get room for 500 before Execute writes
    // into their Items arrays.
    resampledXValues.Capacity = size;
    resampledYValues.Capacity = size;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, resamplingMode, args);
    // The visible length comes from the index vector after Execute, not from size, so the counts
    // match the indices actually produced.
    var resampledIndicesCount = resampledIndices.Count;
    resampledXValues.Count = resampledIndicesCount;
    resampledYValues.Count = resampledIndicesCount;
  }

  protected override void MergeXyyInternal(Values<System.Double> resampledXValues, Values<System.Double> resampledYValues, Values<System.Double> resampledY1Values,
    Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt64[] xValues, System.Double[] yValues, System.Double[] y1Values) {
    // Sized to the incoming index count so that MergeIndices has room in Items for the merged
    // list.
    resampledIndices.Capacity = indices.Count;
    var resampledSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = resampledSize;

    resampledXValues.Count = resampledSize;
    resampledYValues.Count = resampledSize;
    resampledY1Values.Count = resampledSize;
    // Copies resampledSize entries after all three counts are set, keeping X, Y and Y1 the same
    // length as the merged index list.
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resampledSize, inputSize, inputBaseIndex, isCategoryData);
  }
}

}
