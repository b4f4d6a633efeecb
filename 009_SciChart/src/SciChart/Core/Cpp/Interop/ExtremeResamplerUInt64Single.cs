/*
 * Wraps a native resampler for series with UInt64 X values and Single Y values, pinning the
 * managed arrays for native entry points that write Double X and Y output. ResampleInternal calls
 * UpdateIndices, which fills an index vector and returns a size, then calls Execute on the same
 * instance to produce the values. MergeXyyInternal merges two index sets and gathers X, Y and Y1
 * through the static CopyValuesByIndices. Pending native errors are rethrown after each call, and
 * the native object is deleted when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop {
class ExtremeResamplerUInt64Single : ExtremeResamplerBase<System.UInt64, System.Single>, IDisposable {
  /// <summary>
  /// HandleRef keeps the wrapper alive through each interop call that uses the pointer; Dispose
  /// resets the pointer to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Marks native memory this wrapper must free; it is cleared before the delete so the memory is
  /// freed only once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt64Single(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerUInt64Single obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt64Single() {
    Dispose();
  }
  
  public virtual void Dispose() {
    // Locking lets the finalizer and explicit Dispose calls take turns, so the native delete
    // cannot run twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt64Single(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerUInt64Single() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64Single(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills indices natively and returns the size that ResampleInternal uses to reserve output
  /// capacity.
  /// </summary>
  public int UpdateIndices(IntVector indices, System.UInt64[] xInput, System.Single[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    int ret;
    unsafe {
      // Pins the inputs against garbage collector moves during the call; a null or empty array
      // gives a null pointer.
      fixed (System.UInt64* xInputPtr = xInput) {
        fixed (System.Single* yInputPtr = yInput) {
          {
            ret = SciChartCorePINVOKE.ExtremeResamplerUInt64Single_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            // Native errors are held rather than thrown across the boundary, so each call checks
            // for one and rethrows it.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
    return ret;
  }

  public void Execute(System.UInt64[] xInput, System.Single[] yInput, System.Double[] xOut, System.Double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (System.UInt64* xInputPtr = xInput) {
        fixed (System.Single* yInputPtr = yInput) {
          fixed (System.Double* xOutPtr = xOut) {
            fixed (System.Double* yOutPtr = yOut) {
              {
                SciChartCorePINVOKE.ExtremeResamplerUInt64Single_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static gather from Single Y and Y1 inputs into Double outputs, with lengths and the category
  /// flag passed through unchecked.
  /// </summary>
  public static void CopyValuesByIndices(System.UInt64[] xInput, System.Single[] yInput, System.Single[] y1Input, Int32[] indices, System.Double[] xOut, System.Double[] yOut, System.Double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (System.UInt64* xInputPtr = xInput) {
        fixed (System.Single* yInputPtr = yInput) {
          fixed (System.Single* y1InputPtr = y1Input) {
            fixed (Int32* indicesPtr = indices) {
              fixed (System.Double* xOutPtr = xOut) {
                fixed (System.Double* yOutPtr = yOut) {
                  fixed (System.Double* y1OutPtr = y1Out) {
                    {
                      SciChartCorePINVOKE.ExtremeResamplerUInt64Single_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
  /// A static constructor runs before the type's first use, so the core native library is loaded
  /// ahead of any entry point.
  /// </summary>
  static ExtremeResamplerUInt64Single() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(Values<System.Double> resampledXValues, Values<System.Double> resampledYValues, IntVector resampledIndices, System.UInt64[] xValues, System.Single[] yValues, ResamplingArgs args) {
    var resamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    
    int size = UpdateIndices(resampledIndices, xValues, yValues, resamplingMode, args);
    // Example: a returned size of 200 reserves 200 slots in each buffer before Execute writes into
    // Items.
    resampledXValues.Capacity = size;
    resampledYValues.Capacity = size;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, resamplingMode, args);
    // Counts come from the index vector after Execute, so the visible length matches the points
    // actually produced.
    var resampledIndicesCount = resampledIndices.Count;
    resampledXValues.Count = resampledIndicesCount;
    resampledYValues.Count = resampledIndicesCount;
  }

  protected override void MergeXyyInternal(Values<System.Double> resampledXValues, Values<System.Double> resampledYValues, Values<System.Double> resampledY1Values,
    Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, System.UInt64[] xValues, System.Single[] yValues, System.Single[] y1Values) {
    // Reserves as many slots as there are incoming indices, so the merged indices written into
    // Items fit.
    resampledIndices.Capacity = indices.Count;
    var resampledSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = resampledSize;

    resampledXValues.Count = resampledSize;
    resampledYValues.Count = resampledSize;
    resampledY1Values.Count = resampledSize;
    // After all three counts are set to resampledSize, the gather fills X, Y and Y1 in step with
    // the merged indices.
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resampledSize, inputSize, inputBaseIndex, isCategoryData);
  }
}

}
