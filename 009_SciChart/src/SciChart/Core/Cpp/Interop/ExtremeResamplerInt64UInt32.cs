/*
 * Five wrapper classes pair Int64 X values with one Y element type each (UInt32, Int16, UInt16,
 * Byte or SByte), and each owns a native resampler object that it reaches through
 * SciChartCorePINVOKE. ResampleInternal first calls UpdateIndices, which returns how many points
 * resampling will produce, sizes the output Values to that count, and then lets Execute write X
 * and Y doubles into them. MergeXyyInternal merges two index sets into one and copies X, Y and Y1
 * values at the merged indices. Every native call pins its managed arrays with fixed and
 * afterwards rethrows any exception left pending by the native side.
 */
using SciChart.Core.Cpp.Interop;
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {

 /// <summary>
 /// Resampler for Int64 X with UInt32 Y that holds a handle to a native instance and frees it on
 /// Dispose or finalization when it owns that instance.
 /// </summary>
 internal class ExtremeResamplerInt64UInt32 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<Int64, UInt32>, IDisposable {
  /// <summary>
  /// Handle to the native resampler; Dispose replaces it with a zero handle, so any later call
  /// passes a null object pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; it is cleared before the delete so
  /// the delete can run at most once.
  /// </summary>
  protected bool swigCMemOwn;

  public virtual void Dispose() {
    // The lock serialises concurrent Dispose calls, so two threads cannot both reach the native
    // delete.
    lock(this) {
      // A zero handle means the wrapper is already disposed or never held an object, so a repeated
      // Dispose only suppresses finalization.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so a re-entrant Dispose sees the object as
          // no longer owned.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64UInt32(swigCPtr);
        }
        // The handle is reset even when the object was not owned, so this wrapper never reuses a
        // pointer it no longer controls.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is skipped once resources are released, so the finalizer cannot call Dispose
      // a second time.
      GC.SuppressFinalize(this);
    }
  }
  /// <summary>
  /// Wraps an existing native pointer; when cMemoryOwn is false, the object belongs to another
  /// owner and Dispose only drops the handle. HandleRef holding this keeps the wrapper reachable
  /// for the length of each P/Invoke call, so the finalizer cannot delete the object mid-call.
  /// </summary>
  internal ExtremeResamplerInt64UInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64UInt32 obj) {
    // A null wrapper maps to a zero handle, so callers pass a null native pointer instead of
    // hitting a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called; it frees an owned native object on the finalizer
  /// thread.
  /// </summary>
  ~ExtremeResamplerInt64UInt32() {
    Dispose();
  }

  /// <summary>
  /// Creates a new native resampler and takes ownership, so Dispose or the finalizer deletes it.
  /// </summary>
  public ExtremeResamplerInt64UInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64UInt32(), true) {
    // Errors raised during native construction are stored rather than thrown across the boundary;
    // this check turns them into a managed exception.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Asks the native resampler to fill indices for the chosen mode and returns a point count, which
  /// ResampleInternal uses as the output capacity.
  /// </summary>
  public int UpdateIndices(IntVector indices, Int64[] xInput, UInt32[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // fixed pins each array so the garbage collector cannot move it while native code reads it;
      // a null or empty array yields a null pointer.
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (UInt32* swig_ptrTo_yInput = yInput) {
          // The mode enum crosses the boundary as its int value, so enum values must match the
          // native side one to one.
          int retVal = SciChartCorePINVOKE.ExtremeResamplerInt64UInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          // The result is returned only after the pending-exception check, so a native failure
          // never yields a count.
          return retVal;
        }
      }
    }
  }

  /// <summary>
  /// Writes resampled X and Y as doubles into xOut and yOut through raw pointers with no length
  /// check on this side, so both arrays must already be large enough for what the native side
  /// writes.
  /// </summary>
  public void Execute(Int64[] xInput, UInt32[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (UInt32* swig_ptrTo_yInput = yInput) {
          // Output arrays are pinned as well, because native code writes into them during the
          // call.
          fixed (double* swig_ptrTo_xOut = xOut) {
            fixed (double* swig_ptrTo_yOut = yOut) {
              SciChartCorePINVOKE.ExtremeResamplerInt64UInt32_Execute(swigCPtr, (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static helper with no native instance: for the first count entries of indices it fills xOut,
  /// yOut and y1Out from the three inputs. inputSize, inputBaseIndex and isCategoryData pass
  /// through unchanged, and all seven arrays stay pinned only for the duration of the call.
  /// </summary>
  public static void CopyValuesByIndices(Int64[] xInput, UInt32[] yInput, UInt32[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (UInt32* swig_ptrTo_yInput = yInput) {
          fixed (UInt32* swig_ptrTo_y1Input = y1Input) {
            fixed (int* swig_ptrTo_indices = indices) {
              fixed (double* swig_ptrTo_xOut = xOut) {
                fixed (double* swig_ptrTo_yOut = yOut) {
                  fixed (double* swig_ptrTo_y1Out = y1Out) {
                    // Every pointer is valid only inside the nested fixed blocks, so native code
                    // must not keep them after it returns.
                    SciChartCorePINVOKE.ExtremeResamplerInt64UInt32_CopyValuesByIndices((System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_y1Input, (System.IntPtr)swig_ptrTo_indices, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, (System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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

 /// <summary>
 /// Runs once, before the first instance is created or any static member is used, so the attempt to
 /// load the core library precedes the first native call made through this type.
 /// </summary>
 static ExtremeResamplerInt64UInt32()
 {
  CoreDllLoader.TryLoadCoreLibrary();
 }

 /// <summary>
 /// Resamples in two native passes: UpdateIndices sizes the result, then Execute fills it. For
 /// example, if UpdateIndices returns 200, both outputs get capacity 200; if Execute leaves 198
 /// entries in resampledIndices, both Counts become 198.
 /// </summary>
 protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, Int64[] xValues, UInt32[] yValues, ResamplingArgs args) {
  // The mode actually used comes from args and is passed to both passes, so sizing and filling
  // follow the same mode.
  ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
  int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
  // Capacity is raised before Items is read, so the arrays handed to Execute have room for count
  // values.
  resampledXValues.Capacity = count;
  resampledYValues.Capacity = count;
  Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
  // The final Count comes from resampledIndices after Execute rather than from count, because the
  // number of points written may differ from the size estimate.
  int resampledCount = resampledIndices.Count;
  resampledXValues.Count = resampledCount;
  resampledYValues.Count = resampledCount;
 }

 /// <summary>
 /// Merges two index sets into resampledIndices and then copies X, Y and Y1 values at those
 /// indices. For example, with indices.Count 500 and MergeIndices returning 480, capacity becomes
 /// 500 and all four outputs end with Count 480.
 /// </summary>
 protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, Int64[] xValues, UInt32[] yValues, UInt32[] y1Values) {
  // Capacity is set to the full input index count before MergeIndices writes into Items, because
  // the merged result cannot be longer than that count.
  resampledIndices.Capacity = indices.Count;
  // xySize and xy1Size tell MergeIndices where the two index groups split inside indices; the
  // return value is the number of merged entries.
  int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
  resampledIndices.Count = count;
  // All three value collections get the merged count before their Items are passed on, so
  // CopyValuesByIndices writes into arrays of matching logical length.
  resampledXValues.Count = count;
  resampledYValues.Count = count;
  resampledY1Values.Count = count;
  CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
 }

}

/// <summary>
/// Same wrapper pattern as ExtremeResamplerInt64UInt32, for Int64 X with Int16 Y.
/// </summary>
internal class ExtremeResamplerInt64Int16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<Int64,Int16>, IDisposable {
  /// <summary>
  /// Zero after Dispose; only non-zero handles trigger the native delete.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Deletes the native object at most once under the lock and always suppresses finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64Int16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
  /// <summary>
  /// Wraps an existing pointer; ownership decides whether Dispose deletes it.
  /// </summary>
  internal ExtremeResamplerInt64Int16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64Int16 obj) {
    // Maps a null wrapper to a zero handle for native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64Int16() {
    Dispose();
  }

  /// <summary>
  /// Creates and owns a new native Int16 resampler; a stored native error is rethrown immediately.
  /// </summary>
  public ExtremeResamplerInt64Int16() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64Int16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the point count that ResampleInternal uses to size its outputs before Execute.
  /// </summary>
  public int UpdateIndices(IntVector indices, Int64[] xInput, Int16[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (Int16* swig_ptrTo_yInput = yInput) {
          int retVal = SciChartCorePINVOKE.ExtremeResamplerInt64Int16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return retVal;
        }
      }
    }
  }

  /// <summary>
  /// Native code fills xOut and yOut with doubles; the caller must size both arrays first.
  /// </summary>
  public void Execute(Int64[] xInput, Int16[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (Int16* swig_ptrTo_yInput = yInput) {
          fixed (double* swig_ptrTo_xOut = xOut) {
            fixed (double* swig_ptrTo_yOut = yOut) {
              SciChartCorePINVOKE.ExtremeResamplerInt64Int16_Execute(swigCPtr, (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Instance-free copy of X, Y and Y1 values at the given indices into the three double outputs,
  /// limited to count entries.
  /// </summary>
  public static void CopyValuesByIndices(Int64[] xInput, Int16[] yInput, Int16[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (Int16* swig_ptrTo_yInput = yInput) {
          fixed (Int16* swig_ptrTo_y1Input = y1Input) {
            fixed (int* swig_ptrTo_indices = indices) {
              fixed (double* swig_ptrTo_xOut = xOut) {
                fixed (double* swig_ptrTo_yOut = yOut) {
                  fixed (double* swig_ptrTo_y1Out = y1Out) {
                    SciChartCorePINVOKE.ExtremeResamplerInt64Int16_CopyValuesByIndices((System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_y1Input, (System.IntPtr)swig_ptrTo_indices, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, (System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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

 /// <summary>
 /// Attempts the core library load once per type, before first use.
 /// </summary>
 static ExtremeResamplerInt64Int16()
 {
  CoreDllLoader.TryLoadCoreLibrary();
 }

 /// <summary>
 /// Sizes outputs from UpdateIndices, fills them with Execute, then trims Count to
 /// resampledIndices.Count.
 /// </summary>
 protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, Int64[] xValues, Int16[] yValues, ResamplingArgs args) {
  ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
  int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
  resampledXValues.Capacity = count;
  resampledYValues.Capacity = count;
  Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
  // The count written by Execute, not the estimate, sets the final Count.
  int resampledCount = resampledIndices.Count;
  resampledXValues.Count = resampledCount;
  resampledYValues.Count = resampledCount;
 }

 /// <summary>
 /// Merges indices, sets every output Count to the merged count, then copies values through the
 /// static helper.
 /// </summary>
 protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, Int64[] xValues, Int16[] yValues, Int16[] y1Values) {
  // Capacity must cover indices.Count before MergeIndices writes into Items.
  resampledIndices.Capacity = indices.Count;
  int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
  resampledIndices.Count = count;
  resampledXValues.Count = count;
  resampledYValues.Count = count;
  resampledY1Values.Count = count;
  CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
 }

}

/// <summary>
/// Same wrapper pattern, for Int64 X with UInt16 Y.
/// </summary>
internal class ExtremeResamplerInt64UInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<Int64,UInt16>, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Guarded by the lock and the zero-handle check, so later calls release nothing again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64UInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
  /// <summary>
  /// Wraps a native pointer with the given ownership; the HandleRef keeps this wrapper alive during
  /// calls.
  /// </summary>
  internal ExtremeResamplerInt64UInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64UInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64UInt16() {
    Dispose();
  }

  /// <summary>
  /// Owns the native UInt16 resampler it creates.
  /// </summary>
  public ExtremeResamplerInt64UInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64UInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins both inputs and returns the native point count for output sizing.
  /// </summary>
  public int UpdateIndices(IntVector indices, Int64[] xInput, UInt16[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (UInt16* swig_ptrTo_yInput = yInput) {
          int retVal = SciChartCorePINVOKE.ExtremeResamplerInt64UInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return retVal;
        }
      }
    }
  }

  /// <summary>
  /// Writes resampled doubles into pinned output arrays sized beforehand by ResampleInternal.
  /// </summary>
  public void Execute(Int64[] xInput, UInt16[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (UInt16* swig_ptrTo_yInput = yInput) {
          fixed (double* swig_ptrTo_xOut = xOut) {
            fixed (double* swig_ptrTo_yOut = yOut) {
              SciChartCorePINVOKE.ExtremeResamplerInt64UInt16_Execute(swigCPtr, (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Copies values at count indices into double outputs; the native code receives inputSize,
  /// inputBaseIndex and isCategoryData as given.
  /// </summary>
  public static void CopyValuesByIndices(Int64[] xInput, UInt16[] yInput, UInt16[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (UInt16* swig_ptrTo_yInput = yInput) {
          fixed (UInt16* swig_ptrTo_y1Input = y1Input) {
            fixed (int* swig_ptrTo_indices = indices) {
              fixed (double* swig_ptrTo_xOut = xOut) {
                fixed (double* swig_ptrTo_yOut = yOut) {
                  fixed (double* swig_ptrTo_y1Out = y1Out) {
                    SciChartCorePINVOKE.ExtremeResamplerInt64UInt16_CopyValuesByIndices((System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_y1Input, (System.IntPtr)swig_ptrTo_indices, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, (System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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

 /// <summary>
 /// The load attempt runs before this type is first used.
 /// </summary>
 static ExtremeResamplerInt64UInt16()
 {
  CoreDllLoader.TryLoadCoreLibrary();
 }

 /// <summary>
 /// Two-pass resample: UpdateIndices for size, Execute for data.
 /// </summary>
 protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, Int64[] xValues, UInt16[] yValues, ResamplingArgs args) {
  ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
  int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
  resampledXValues.Capacity = count;
  resampledYValues.Capacity = count;
  Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
  // Count follows the indices actually produced, so it may be lower than the capacity.
  int resampledCount = resampledIndices.Count;
  resampledXValues.Count = resampledCount;
  resampledYValues.Count = resampledCount;
 }

 /// <summary>
 /// Merges the two index groups and copies X, Y and Y1 at the merged positions.
 /// </summary>
 protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, Int64[] xValues, UInt16[] yValues, UInt16[] y1Values) {
  resampledIndices.Capacity = indices.Count;
  int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
  // Counts are set before the copy so that all outputs agree on length.
  resampledIndices.Count = count;
  resampledXValues.Count = count;
  resampledYValues.Count = count;
  resampledY1Values.Count = count;
  CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
 }

}

/// <summary>
/// Same wrapper pattern, for Int64 X with Byte Y.
/// </summary>
internal class ExtremeResamplerInt64Byte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<Int64,Byte>, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Releases an owned native object once; later calls only suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64Byte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
  /// <summary>
  /// Stores the pointer and the ownership flag; with no ownership, Dispose never deletes.
  /// </summary>
  internal ExtremeResamplerInt64Byte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64Byte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64Byte() {
    Dispose();
  }

  /// <summary>
  /// Owns the native Byte resampler and rethrows any pending native error.
  /// </summary>
  public ExtremeResamplerInt64Byte() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64Byte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills indices and returns the number of resampled points.
  /// </summary>
  public int UpdateIndices(IntVector indices, Int64[] xInput, Byte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (Byte* swig_ptrTo_yInput = yInput) {
          int retVal = SciChartCorePINVOKE.ExtremeResamplerInt64Byte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return retVal;
        }
      }
    }
  }

  /// <summary>
  /// Byte Y values come back as doubles in yOut; X values come back as doubles in xOut.
  /// </summary>
  public void Execute(Int64[] xInput, Byte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (Byte* swig_ptrTo_yInput = yInput) {
          fixed (double* swig_ptrTo_xOut = xOut) {
            fixed (double* swig_ptrTo_yOut = yOut) {
              SciChartCorePINVOKE.ExtremeResamplerInt64Byte_Execute(swigCPtr, (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Byte inputs are read at count merged indices and written as doubles.
  /// </summary>
  public static void CopyValuesByIndices(Int64[] xInput, Byte[] yInput, Byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (Byte* swig_ptrTo_yInput = yInput) {
          fixed (Byte* swig_ptrTo_y1Input = y1Input) {
            fixed (int* swig_ptrTo_indices = indices) {
              fixed (double* swig_ptrTo_xOut = xOut) {
                fixed (double* swig_ptrTo_yOut = yOut) {
                  fixed (double* swig_ptrTo_y1Out = y1Out) {
                    SciChartCorePINVOKE.ExtremeResamplerInt64Byte_CopyValuesByIndices((System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_y1Input, (System.IntPtr)swig_ptrTo_indices, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, (System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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

 /// <summary>
 /// Runs once before any use of this type.
 /// </summary>
 static ExtremeResamplerInt64Byte()
 {
  CoreDllLoader.TryLoadCoreLibrary();
 }

 /// <summary>
 /// The mode chosen here is shared by UpdateIndices and Execute.
 /// </summary>
 protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, Int64[] xValues, Byte[] yValues, ResamplingArgs args) {
  ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
  int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
  // Outputs are sized to the UpdateIndices count before Execute writes into them.
  resampledXValues.Capacity = count;
  resampledYValues.Capacity = count;
  Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
  int resampledCount = resampledIndices.Count;
  resampledXValues.Count = resampledCount;
  resampledYValues.Count = resampledCount;
 }

 /// <summary>
 /// Builds merged indices, then copies Byte Y and Y1 values as doubles.
 /// </summary>
 protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, Int64[] xValues, Byte[] yValues, Byte[] y1Values) {
  // The output index buffer needs room for every input index before the merge.
  resampledIndices.Capacity = indices.Count;
  int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
  resampledIndices.Count = count;
  resampledXValues.Count = count;
  resampledYValues.Count = count;
  resampledY1Values.Count = count;
  CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
 }

}

/// <summary>
/// Same wrapper pattern, for Int64 X with SByte Y.
/// </summary>
internal class ExtremeResamplerInt64SByte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<Int64,SByte>, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Single native delete under the lock, followed by suppression of finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64SByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
  /// <summary>
  /// Wraps an existing native SByte resampler without creating a new one.
  /// </summary>
  internal ExtremeResamplerInt64SByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64SByte obj) {
    // A null wrapper yields a zero handle rather than an exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64SByte() {
    Dispose();
  }

  /// <summary>
  /// Creates and owns a native SByte resampler.
  /// </summary>
  public ExtremeResamplerInt64SByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64SByte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the point count that sizes both output Values.
  /// </summary>
  public int UpdateIndices(IntVector indices, Int64[] xInput, SByte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (SByte* swig_ptrTo_yInput = yInput) {
          int retVal = SciChartCorePINVOKE.ExtremeResamplerInt64SByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return retVal;
        }
      }
    }
  }

  /// <summary>
  /// Signed byte Y values come back as doubles; output arrays must be sized first.
  /// </summary>
  public void Execute(Int64[] xInput, SByte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (SByte* swig_ptrTo_yInput = yInput) {
          fixed (double* swig_ptrTo_xOut = xOut) {
            fixed (double* swig_ptrTo_yOut = yOut) {
              SciChartCorePINVOKE.ExtremeResamplerInt64SByte_Execute(swigCPtr, (System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Copies SByte Y and Y1 values and Int64 X values at count indices into double outputs.
  /// </summary>
  public static void CopyValuesByIndices(Int64[] xInput, SByte[] yInput, SByte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (Int64* swig_ptrTo_xInput = xInput) {
        fixed (SByte* swig_ptrTo_yInput = yInput) {
          fixed (SByte* swig_ptrTo_y1Input = y1Input) {
            fixed (int* swig_ptrTo_indices = indices) {
              fixed (double* swig_ptrTo_xOut = xOut) {
                fixed (double* swig_ptrTo_yOut = yOut) {
                  fixed (double* swig_ptrTo_y1Out = y1Out) {
                    SciChartCorePINVOKE.ExtremeResamplerInt64SByte_CopyValuesByIndices((System.IntPtr)swig_ptrTo_xInput, (System.IntPtr)swig_ptrTo_yInput, (System.IntPtr)swig_ptrTo_y1Input, (System.IntPtr)swig_ptrTo_indices, (System.IntPtr)swig_ptrTo_xOut, (System.IntPtr)swig_ptrTo_yOut, (System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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

 /// <summary>
 /// The core library load attempt comes before the first native call made through this type.
 /// </summary>
 static ExtremeResamplerInt64SByte()
 {
  CoreDllLoader.TryLoadCoreLibrary();
 }

 /// <summary>
 /// Resamples SByte data using the same size-then-fill order as the other wrappers.
 /// </summary>
 protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, Int64[] xValues, SByte[] yValues, ResamplingArgs args) {
  ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
  int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
  resampledXValues.Capacity = count;
  resampledYValues.Capacity = count;
  Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
  // The final length comes from the indices that Execute produced.
  int resampledCount = resampledIndices.Count;
  resampledXValues.Count = resampledCount;
  resampledYValues.Count = resampledCount;
 }

 /// <summary>
 /// Merges indices and copies the matching X, Y and Y1 values.
 /// </summary>
 protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, Int64[] xValues, SByte[] yValues, SByte[] y1Values) {
  resampledIndices.Capacity = indices.Count;
  int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
  resampledIndices.Count = count;
  resampledXValues.Count = count;
  resampledYValues.Count = count;
  // Y1 gets the same Count as X and Y, so the three outputs stay parallel.
  resampledY1Values.Count = count;
  CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
 }

}
}
