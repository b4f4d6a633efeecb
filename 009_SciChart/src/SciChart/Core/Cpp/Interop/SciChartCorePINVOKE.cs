/*
 * Declares the P/Invoke entry points into SciChartCore, grouped by native family: eight
 * ArrayOperations exports for each of ten element types, three ExtremeResampler exports for each
 * of 118 pairs of element types, the IntVector, MinMaxPointSearchResult and resampling-helper
 * exports, three constant getters, and a new_/delete_ pair for every native object type. Wrappers
 * create a native object with new_, pass it back on each call as a HandleRef, and, when they own
 * it, free it with the matching delete_, as IntVector does. Errors travel the other way. A
 * registered callback builds a managed exception and parks it in SWIGPendingException for the
 * current thread, and the wrapper takes it out and throws once the call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {

/// <summary>
/// The entry points of the native core library (SciChartCore) that the resampler, array
/// operation and search wrappers call, declared as their call sites use them. Its static
/// constructor registers the callbacks through which native code reports an error; the wrapper
/// then throws it once the call returns. The library is not shipped with this build.
/// </summary>
internal class SciChartCorePINVOKE {
  /// <summary>
  /// Constructing this instance runs the nested helper's static constructor, so the library load
  /// and both callback registrations happen as part of this class's static field initialization.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// Bridges native error reporting to managed exceptions. Its delegates are handed to the native
  /// library once, and native code calls one of them when it detects an error during an entry
  /// point.
  /// </summary>
  protected class SWIGExceptionHelper {
    /// <summary>
    /// Shape of the eleven plain error callbacks; native code passes only a message, which is
    /// marshalled into a new managed string on every call.
    /// </summary>
    public delegate void ExceptionDelegate(string message);
    /// <summary>
    /// Shape of the three argument error callbacks, which also carry the name of the parameter
    /// concerned.
    /// </summary>
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Position is the contract here: entry i goes to the i-th parameter of the first registration
    /// call. So index 0 must stay the application error, 3 index out of range, 7 null reference and
    /// 10 system error; swapping entries makes native errors surface as the wrong exception type.
    /// Each lambda calls Retrieve before Set, so an exception already pending on this thread
    /// becomes the inner exception of the new one. Because the array is static and readonly, its
    /// delegates stay reachable for the whole process, which native code relies on since it keeps
    /// their function pointers.
    /// </summary>
    private static readonly ExceptionDelegate[] Callbacks = {
      m => SWIGPendingException.Set(new ApplicationException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new ArithmeticException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new DivideByZeroException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new IndexOutOfRangeException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new InvalidCastException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new InvalidOperationException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new System.IO.IOException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new NullReferenceException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new OutOfMemoryException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new OverflowException(m, SWIGPendingException.Retrieve())),
      m => SWIGPendingException.Set(new SystemException(m, SWIGPendingException.Retrieve())),
    };

    /// <summary>
    /// Registered in this order: argument, argument null, argument out of range.
    /// ArgumentNullException and ArgumentOutOfRangeException take the parameter name first, so p
    /// leads in those two constructors. Only the first entry wraps an already pending exception as
    /// its inner exception.
    /// </summary>
    private static readonly ExceptionArgumentDelegate[] ArgumentCallbacks = {
      (m, p) => SWIGPendingException.Set(new ArgumentException(m, p, SWIGPendingException.Retrieve())),
      (m, p) => SWIGPendingException.Set(new ArgumentNullException(p, m)),
      (m, p) => SWIGPendingException.Set(new ArgumentOutOfRangeException(p, m)),
    };

    /// <summary>
    /// Hands over the eleven plain callbacks, each marshalled to a function pointer that the
    /// library can call during any later entry point. The runtime binds this by the EntryPoint
    /// string alone, so the parameter order here has to match the native export by hand.
    /// </summary>
    [DllImport("SciChartCore", EntryPoint="SWIGRegisterExceptionCallbacks_SciChartCore")]
    public static extern void SWIGRegisterExceptionCallbacks_SciChartCore(ExceptionDelegate applicationDelegate, ExceptionDelegate arithmeticDelegate, ExceptionDelegate divideByZeroDelegate, ExceptionDelegate indexOutOfRangeDelegate, ExceptionDelegate invalidCastDelegate, ExceptionDelegate invalidOperationDelegate, ExceptionDelegate ioDelegate, ExceptionDelegate nullReferenceDelegate, ExceptionDelegate outOfMemoryDelegate, ExceptionDelegate overflowDelegate, ExceptionDelegate systemExceptionDelegate);

    /// <summary>
    /// Registers the three argument callbacks separately, after the plain ones. The same by-name
    /// binding applies, and nothing checks these three parameters against the export.
    /// </summary>
    [DllImport("SciChartCore", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_SciChartCore")]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_SciChartCore(ExceptionArgumentDelegate argumentDelegate, ExceptionArgumentDelegate argumentNullDelegate, ExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// Runs once, on the first use of this nested type. TryLoadCoreLibrary is called before either
    /// registration, so whatever it prepares is in place when the first SciChartCore export is
    /// resolved. If either export cannot be found, the exception escapes this constructor, and the
    /// runtime reports TypeInitializationException on that use and every later use of the type.
    /// </summary>
    static SWIGExceptionHelper() {
      CoreDllLoader.TryLoadCoreLibrary();
      // The local alias only shortens the next line, which passes indices 0 to 10 one to one onto
      // the eleven registration parameters. The array holds exactly eleven entries, so a twelfth
      // index would throw IndexOutOfRangeException.
      var c = Callbacks;
      SWIGRegisterExceptionCallbacks_SciChartCore(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], c[9], c[10]);
      SWIGRegisterExceptionArgumentCallbacks_SciChartCore(ArgumentCallbacks[0], ArgumentCallbacks[1], ArgumentCallbacks[2]);
    }
  }

  /// <summary>
  /// One pending exception per thread, set by the native callbacks and taken by the wrapper
  /// after the call.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, null until set, so an error raised during a
    /// native call is seen only by the wrapper on the thread that made the call. No initializer is
    /// used, because one would run only on the thread that initializes the type.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException;
    /// <summary>
    /// One counter for all threads, changed only under exceptionsLock. It counts exceptions pending
    /// anywhere in the process, so it is a cheap hint rather than a per-thread answer.
    /// </summary>
    private static int numExceptionsPending;
    /// <summary>
    /// Guards only the counter; the thread-static slot needs no lock because no other thread can
    /// reach it.
    /// </summary>
    private static readonly object exceptionsLock = new object();

    /// <summary>
    /// Tests the shared count first, then this thread's slot. Example: thread A has an exception
    /// pending, so the count is 1; on thread B the count test passes, but B's slot is null, so
    /// Pending is false for B.
    /// </summary>
    public static bool Pending {
      get { return numExceptionsPending > 0 && pendingException != null; }
    }

    /// <summary>
    /// Stores e as this thread's pending exception and raises the shared count. If this thread
    /// already has one pending, nothing is stored; instead it throws ApplicationException, whose
    /// message is a resource string followed by the text of the pending exception, with e as its
    /// inner exception.
    /// </summary>
    public static void Set(Exception e) {
      if (pendingException != null)
        throw new ApplicationException(ResourceStrings.GetString(38040) + pendingException, e);
      pendingException = e;
      lock (exceptionsLock) {
        // Locked because several threads can report errors at once, and ++ on a shared int is a
        // read, add and write that two threads could interleave, losing one increment.
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Takes this thread's pending exception and clears the slot, so each one is thrown at most
    /// once; returns null when nothing is pending here. Worked case: two errors in one native call
    /// first store A, with count 1. The second callback's Retrieve returns A and drops the count to
    /// 0, then Set stores B with A inside, and the count is 1 again.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = null;
      // Same two-part test as Pending. If the count is positive only because of other threads,
      // this thread's null slot leaves e null and the count unchanged.
      if (numExceptionsPending > 0 && pendingException != null) {
        e = pendingException;
        pendingException = null;
        lock (exceptionsLock) {
          // Decremented under the same lock as Set's increment, so once calls settle the count
          // equals the number of threads with a non-null slot.
          numExceptionsPending--;
        }
      }
      return e;
    }
  }

  /// <summary>
  /// Eight exports per element type start here: FindIndexExact for sorted and for unsorted data,
  /// and Max, MinMax and Min in two forms each. Every one takes the native object as arg0, the data
  /// as a raw address in arg1, and two ints. The runtime neither pins nor checks that address, so
  /// the caller must keep the buffer fixed and large enough until the call returns.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsByte_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, byte arg4);
  /// <summary>
  /// The byte target goes by value as one unsigned byte, 0 to 255. An int must be narrowed first:
  /// an unchecked cast of 300 yields 44, which would then be searched for instead.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsByte_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, byte arg4);
  /// <summary>
  /// ref byte passes the address of the caller's variable, so what the native side writes there is
  /// visible after the call. C# requires the variable to be assigned beforehand, and only locals,
  /// fields and array elements can be passed, not properties.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_Max__SWIG_0")]
  public static extern void ArrayOperationsByte_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref byte arg4);
  /// <summary>
  /// The second form adds ref int arg5, another variable native code can write through, so both
  /// outputs are filled in one transition into native code instead of two separate calls.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_Max__SWIG_1")]
  public static extern void ArrayOperationsByte_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref byte arg4, ref int arg5);
  /// <summary>
  /// MinMax with two ref byte variables fills both ends in one native call. Passing the same
  /// variable for both gives native code one address, and whichever value it writes last is what
  /// the caller sees.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_MinMax__SWIG_0")]
  public static extern void ArrayOperationsByte_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref byte arg4, ref byte arg5);
  /// <summary>
  /// The handle form replaces the two ref variables with a native object in arg4. HandleRef keeps
  /// that object's wrapper alive until the call returns, and reading anything back from the object
  /// then takes further native calls.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_MinMax__SWIG_1")]
  public static extern void ArrayOperationsByte_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_Min__SWIG_0")]
  public static extern void ArrayOperationsByte_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref byte arg4);
  /// <summary>
  /// Min's second form mirrors Max's. The ref byte value and ref int arg5 are different C# types,
  /// so the compiler rejects them swapped, which is not true of the two plain int arguments before
  /// them.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsByte_Min__SWIG_1")]
  public static extern void ArrayOperationsByte_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref byte arg4, ref int arg5);
  /// <summary>
  /// Double data takes 8 bytes per element, so a range of 1,000 elements spans 8,000 bytes of the
  /// buffer at arg1. The double target travels by value at full 64-bit precision, with no rounding
  /// on the way in.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsDouble_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, double arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsDouble_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, double arg4);
  /// <summary>
  /// double is blittable, so for ref double the runtime passes the variable's address directly,
  /// with no copy in and out; a native write lands straight in the caller's variable.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_Max__SWIG_0")]
  public static extern void ArrayOperationsDouble_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref double arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_Max__SWIG_1")]
  public static extern void ArrayOperationsDouble_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref double arg4, ref int arg5);
  /// <summary>
  /// The two ref double results should be two distinct variables, since native code gets one
  /// address per parameter and a shared variable keeps only the last write.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_MinMax__SWIG_0")]
  public static extern void ArrayOperationsDouble_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref double arg4, ref double arg5);
  /// <summary>
  /// A disposed wrapper's HandleRef has a zero handle, so passing one here hands native code a null
  /// pointer for arg4; nothing on this side checks for that.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_MinMax__SWIG_1")]
  public static extern void ArrayOperationsDouble_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_Min__SWIG_0")]
  public static extern void ArrayOperationsDouble_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref double arg4);
  /// <summary>
  /// The extra ref int is 32 bits for every element type, the same width as the int arguments, so
  /// any value it receives lies between -2,147,483,648 and 2,147,483,647.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsDouble_Min__SWIG_1")]
  public static extern void ArrayOperationsDouble_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref double arg4, ref int arg5);
  /// <summary>
  /// Int16 elements take 2 bytes, so 1,000 of them span 2,000 bytes. The short target must lie in
  /// -32,768 to 32,767; an unchecked cast of 40,000 yields -25,536.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsInt16_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, short arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsInt16_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, short arg4);
  /// <summary>
  /// The ref short output keeps the 16-bit range. Adding two results of 30,000 as shorts wraps to
  /// -5,536 in an unchecked context, while widening each to int first gives 60,000.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_Max__SWIG_0")]
  public static extern void ArrayOperationsInt16_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref short arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_Max__SWIG_1")]
  public static extern void ArrayOperationsInt16_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref short arg4, ref int arg5);
  /// <summary>
  /// The runtime binds each export by its EntryPoint string, not by these C# parameter types. If
  /// this declaration and the native Int16 MinMax ever disagree on a parameter's width, the call
  /// still binds and the native side misreads its arguments.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_MinMax__SWIG_0")]
  public static extern void ArrayOperationsInt16_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref short arg4, ref short arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_MinMax__SWIG_1")]
  public static extern void ArrayOperationsInt16_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  /// <summary>
  /// Each element type has its own export names. Calling the Int32 export on a buffer of Int16 data
  /// compiles and runs, reading two elements as one value.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_Min__SWIG_0")]
  public static extern void ArrayOperationsInt16_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref short arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt16_Min__SWIG_1")]
  public static extern void ArrayOperationsInt16_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref short arg4, ref int arg5);
  /// <summary>
  /// For Int32 the target and both leading ints share one C# type, so only argument order tells
  /// them apart; swapping arg3 and arg4 compiles and binds without complaint.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsInt32_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, int arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsInt32_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, int arg4);
  /// <summary>
  /// The Int32 maximum comes back through a ref int. In the next form the extra value is also a ref
  /// int, so there too the compiler cannot catch the two swapped.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_Max__SWIG_0")]
  public static extern void ArrayOperationsInt32_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref int arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_Max__SWIG_1")]
  public static extern void ArrayOperationsInt32_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref int arg4, ref int arg5);
  /// <summary>
  /// MinMax for Int32 returns both ends through ref int variables; a buffer of 500 ints covers
  /// 2,000 bytes at arg1.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_MinMax__SWIG_0")]
  public static extern void ArrayOperationsInt32_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref int arg4, ref int arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_MinMax__SWIG_1")]
  public static extern void ArrayOperationsInt32_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  /// <summary>
  /// The plain Min form fills only the value. The second form also fills the int behind arg5 in the
  /// same single call, at the cost of one more variable.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_Min__SWIG_0")]
  public static extern void ArrayOperationsInt32_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref int arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt32_Min__SWIG_1")]
  public static extern void ArrayOperationsInt32_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref int arg4, ref int arg5);
  /// <summary>
  /// The long target is passed unchanged, so values past 2^53 survive exactly. A conversion through
  /// double would not keep them: 9,007,199,254,740,993 becomes 9,007,199,254,740,992.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsInt64_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, long arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsInt64_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, long arg4);
  /// <summary>
  /// With 8-byte elements, a range of 250 covers 2,000 bytes at arg1. The ref long result can take
  /// the whole 64-bit range, -9,223,372,036,854,775,808 to 9,223,372,036,854,775,807.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_Max__SWIG_0")]
  public static extern void ArrayOperationsInt64_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref long arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_Max__SWIG_1")]
  public static extern void ArrayOperationsInt64_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref long arg4, ref int arg5);
  /// <summary>
  /// MinMax for Int64 in the two-ref form. Like every export in this class it is declared without
  /// SetLastError, so Marshal.GetLastWin32Error says nothing about this call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_MinMax__SWIG_0")]
  public static extern void ArrayOperationsInt64_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref long arg4, ref long arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_MinMax__SWIG_1")]
  public static extern void ArrayOperationsInt64_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_Min__SWIG_0")]
  public static extern void ArrayOperationsInt64_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref long arg4);
  /// <summary>
  /// Min's second form for Int64: the value is a ref long, but the extra output is a ref int, so it
  /// stays within the 32-bit range even though the elements are 64-bit.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsInt64_Min__SWIG_1")]
  public static extern void ArrayOperationsInt64_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref long arg4, ref int arg5);
  /// <summary>
  /// SByte elements are signed bytes, -128 to 127. An unchecked cast of 200 yields -56, and native
  /// code then searches for -56.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsSByte_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, sbyte arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsSByte_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, sbyte arg4);
  /// <summary>
  /// ref sbyte and ref byte share a width but not a sign: a stored bit pattern of 0xFF reads as 255
  /// through byte and -1 through sbyte, so the export must match the buffer's signedness.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_Max__SWIG_0")]
  public static extern void ArrayOperationsSByte_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref sbyte arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_Max__SWIG_1")]
  public static extern void ArrayOperationsSByte_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref sbyte arg4, ref int arg5);
  /// <summary>
  /// No declaration here sets a calling convention, so the default Winapi applies, which is stdcall
  /// on 32-bit Windows. A native export built with another convention corrupts the stack on 32-bit
  /// x86.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_MinMax__SWIG_0")]
  public static extern void ArrayOperationsSByte_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref sbyte arg4, ref sbyte arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_MinMax__SWIG_1")]
  public static extern void ArrayOperationsSByte_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_Min__SWIG_0")]
  public static extern void ArrayOperationsSByte_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref sbyte arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSByte_Min__SWIG_1")]
  public static extern void ArrayOperationsSByte_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref sbyte arg4, ref int arg5);
  /// <summary>
  /// Single elements take 4 bytes. The float target has a 24-bit mantissa, so a double of
  /// 16,777,217 narrows to 16,777,216 before the call and would match that value instead.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsSingle_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, float arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsSingle_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, float arg4);
  /// <summary>
  /// Widening this ref float output to double afterwards is exact, so 0.1f stays 0.100000001490116
  /// rather than becoming 0.1.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_Max__SWIG_0")]
  public static extern void ArrayOperationsSingle_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref float arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_Max__SWIG_1")]
  public static extern void ArrayOperationsSingle_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref float arg4, ref int arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_MinMax__SWIG_0")]
  public static extern void ArrayOperationsSingle_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref float arg4, ref float arg5);
  /// <summary>
  /// Like every HandleRef here, arg4 is marshalled as the bare pointer it wraps, with no type
  /// information, so a handle to a different native type is not rejected.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_MinMax__SWIG_1")]
  public static extern void ArrayOperationsSingle_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_Min__SWIG_0")]
  public static extern void ArrayOperationsSingle_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref float arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsSingle_Min__SWIG_1")]
  public static extern void ArrayOperationsSingle_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref float arg4, ref int arg5);
  /// <summary>
  /// UInt16 elements: 2 bytes each, 0 to 65,535. An unchecked cast of 70,000 yields 4,464, and an
  /// int of -1 yields 65,535.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsUInt16_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ushort arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsUInt16_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ushort arg4);
  /// <summary>
  /// ref ushort and ref short cover different ranges in the same 2 bytes, so the UInt16 and Int16
  /// exports cannot stand in for each other without misreading values above 32,767.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_Max__SWIG_0")]
  public static extern void ArrayOperationsUInt16_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ushort arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_Max__SWIG_1")]
  public static extern void ArrayOperationsUInt16_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ushort arg4, ref int arg5);
  /// <summary>
  /// UInt16 MinMax, two-ref form; both outputs stay within 0 to 65,535, so widening each to int is
  /// lossless.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_MinMax__SWIG_0")]
  public static extern void ArrayOperationsUInt16_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ushort arg4, ref ushort arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_MinMax__SWIG_1")]
  public static extern void ArrayOperationsUInt16_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_Min__SWIG_0")]
  public static extern void ArrayOperationsUInt16_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ushort arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt16_Min__SWIG_1")]
  public static extern void ArrayOperationsUInt16_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ushort arg4, ref int arg5);
  /// <summary>
  /// UInt32 elements: 4 bytes, 0 to 4,294,967,295. An int of -1 cast unchecked arrives as
  /// 4,294,967,295.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsUInt32_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, uint arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsUInt32_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, uint arg4);
  /// <summary>
  /// Storing this ref uint output in an int, unchecked, turns values from 2,147,483,648 upward into
  /// negatives, so 3,000,000,000 becomes -1,294,967,296.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_Max__SWIG_0")]
  public static extern void ArrayOperationsUInt32_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref uint arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_Max__SWIG_1")]
  public static extern void ArrayOperationsUInt32_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref uint arg4, ref int arg5);
  /// <summary>
  /// UInt32 MinMax, two-ref form. The values become readable only after the call returns, and a
  /// wrapper checks for a pending exception before trusting either one.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_MinMax__SWIG_0")]
  public static extern void ArrayOperationsUInt32_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref uint arg4, ref uint arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_MinMax__SWIG_1")]
  public static extern void ArrayOperationsUInt32_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_Min__SWIG_0")]
  public static extern void ArrayOperationsUInt32_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref uint arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt32_Min__SWIG_1")]
  public static extern void ArrayOperationsUInt32_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref uint arg4, ref int arg5);
  /// <summary>
  /// UInt64 elements: 8 bytes, 0 to 18,446,744,073,709,551,615. A long of -1 cast unchecked arrives
  /// as that maximum.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_FindIndexExactInSortedData")]
  public static extern int ArrayOperationsUInt64_FindIndexExactInSortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ulong arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_FindIndexExactInUnsortedData")]
  public static extern int ArrayOperationsUInt64_FindIndexExactInUnsortedData(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ulong arg4);
  /// <summary>
  /// Converting this ref ulong output to double rounds the maximum up to
  /// 18,446,744,073,709,551,616, one past what a ulong can hold.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_Max__SWIG_0")]
  public static extern void ArrayOperationsUInt64_Max__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ulong arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_Max__SWIG_1")]
  public static extern void ArrayOperationsUInt64_Max__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ulong arg4, ref int arg5);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_MinMax__SWIG_0")]
  public static extern void ArrayOperationsUInt64_MinMax__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ulong arg4, ref ulong arg5);
  /// <summary>
  /// UInt64 MinMax into a native object. This is the last ArrayOperations export, and each of the
  /// ten element types has the same eight exports in the same shapes.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_MinMax__SWIG_1")]
  public static extern void ArrayOperationsUInt64_MinMax__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_Min__SWIG_0")]
  public static extern void ArrayOperationsUInt64_Min__SWIG_0(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ulong arg4);
  [DllImport("SciChartCore", EntryPoint="ArrayOperationsUInt64_Min__SWIG_1")]
  public static extern void ArrayOperationsUInt64_Min__SWIG_1(HandleRef arg0, IntPtr arg1, int arg2, int arg3, ref ulong arg4, ref int arg5);
  /// <summary>
  /// Three exports per pair of element types start here: CopyValuesByIndices, Execute and
  /// UpdateIndices, with the pair spelled out in the name, Byte and Byte for this first one.
  /// CopyValuesByIndices takes no HandleRef, so it needs no resampler object. It receives seven raw
  /// addresses, three ints and a bool, and the runtime pins or checks none of those addresses.
  /// Every buffer must therefore stay fixed until it returns, for example through a pinned GCHandle
  /// or a fixed block.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute takes the resampler as arg0 and two more handles in arg5 and arg7. HandleRef keeps
  /// each wrapper reachable until the call returns, so none can be finalized, and its native object
  /// deleted, while native code is still using it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteByte_Execute")]
  public static extern void ExtremeResamplerByteByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UpdateIndices returns an int, its only direct result. Even when native code reports an error
  /// through the callbacks, some int still comes back, so a wrapper checks for a pending exception
  /// before using the value.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteByte_UpdateIndices")]
  public static extern int ExtremeResamplerByteByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// bool arg10 is the one non-blittable parameter here. By default the runtime marshals it as a
  /// 4-byte Win32 BOOL, true as 1 and false as 0, so the native parameter must be 4 bytes wide.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteDouble_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteDouble_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute for Byte and Double: the pair lives only in the export name. Every data array crosses
  /// as an IntPtr, so nothing at the boundary checks that a buffer holds elements of the type the
  /// name implies. 8-byte data read as 1-byte values, or the reverse, gives wrong results with no
  /// error.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteDouble_Execute")]
  public static extern void ExtremeResamplerByteDouble_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteDouble_UpdateIndices")]
  public static extern int ExtremeResamplerByteDouble_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The three ints of CopyValuesByIndices are 32-bit, so none of them can carry a value past
  /// 2,147,483,647, whatever the element types of the pair.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// In Execute for Byte and Int16, arg1 to arg4 are raw addresses and the rest are handles or an
  /// int. Swapping a handle with an address fails to compile, but swapping two of the four
  /// addresses compiles and binds.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt16_Execute")]
  public static extern void ExtremeResamplerByteInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt16_UpdateIndices")]
  public static extern int ExtremeResamplerByteInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt32_Execute")]
  public static extern void ExtremeResamplerByteInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UpdateIndices takes two handles, two addresses, an int and a third handle. A null wrapper
  /// passed through a helper such as getCPtr becomes a zero handle, which native code receives as a
  /// null pointer.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt32_UpdateIndices")]
  public static extern int ExtremeResamplerByteInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Each export is resolved by name the first time it is called. An export the loaded library
  /// lacks throws EntryPointNotFoundException only when that pair is first used, not when
  /// SciChartCore is loaded.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt64_Execute")]
  public static extern void ExtremeResamplerByteInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteInt64_UpdateIndices")]
  public static extern int ExtremeResamplerByteInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteSByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteSByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute for Byte and SByte: both element types are one byte wide, but 0xFF reads as 255 as
  /// Byte and -1 as SByte, so a buffer of one passed where the other is expected changes values
  /// silently.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteSByte_Execute")]
  public static extern void ExtremeResamplerByteSByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteSByte_UpdateIndices")]
  public static extern int ExtremeResamplerByteSByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteSingle_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteSingle_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute for Byte and Single: Single data is 4 bytes per element, like Int32 and UInt32, so an
  /// integer buffer passed where Single data is expected is read as float bit patterns, with no
  /// error raised.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteSingle_Execute")]
  public static extern void ExtremeResamplerByteSingle_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteSingle_UpdateIndices")]
  public static extern int ExtremeResamplerByteSingle_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteUInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute for Byte and UInt16: once it returns, a native error is visible only through
  /// SWIGPendingException on this thread. A wrapper that skips the check leaves it pending, and the
  /// next wrapper on this thread to check throws it from an unrelated call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt16_Execute")]
  public static extern void ExtremeResamplerByteUInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt16_UpdateIndices")]
  public static extern int ExtremeResamplerByteUInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteUInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt32_Execute")]
  public static extern void ExtremeResamplerByteUInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt32_UpdateIndices")]
  public static extern int ExtremeResamplerByteUInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerByteUInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Last of the ten Byte pairs. Each of the twelve first types named in these exports has its own
  /// block with these same three signatures, and each pair has its own new_ and delete_ further
  /// down.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt64_Execute")]
  public static extern void ExtremeResamplerByteUInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerByteUInt64_UpdateIndices")]
  public static extern int ExtremeResamplerByteUInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The DateTime block starts here, with the same signatures as the Byte block. Every array
  /// crosses as an IntPtr, so each buffer's element layout is settled only between the caller and
  /// the native export of this name.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// The resampler in arg0 must come from new_ExtremeResamplerDateTimeByte. A handle created by
  /// another pair's new_ still binds, because HandleRef carries a pointer and no type.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeByte_Execute")]
  public static extern void ExtremeResamplerDateTimeByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeByte_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeDouble_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeDouble_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// No declaration in this class sets SetLastError, so after this or any other call here
  /// Marshal.GetLastWin32Error reflects some earlier operation.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeDouble_Execute")]
  public static extern void ExtremeResamplerDateTimeDouble_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeDouble_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeDouble_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// No length travels with an IntPtr, so any extent native code uses for a buffer comes from the
  /// int arguments or from its own objects. For 2-byte Int16 data, 10,000 elements span 20,000
  /// bytes.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt16_Execute")]
  public static extern void ExtremeResamplerDateTimeInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt16_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// All Execute parameters except the int are pointer-sized, 4 bytes in a 32-bit process and 8 in
  /// a 64-bit one. The int stays 4 bytes in both, so the native export must declare it as a 32-bit
  /// integer.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt32_Execute")]
  public static extern void ExtremeResamplerDateTimeInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt32_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// DateTime and Int64: with 8-byte elements, 10,000 values need 80,000 bytes at the address
  /// passed for them, and that memory must stay valid for the whole call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt64_Execute")]
  public static extern void ExtremeResamplerDateTimeInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeInt64_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeSByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeSByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// While a thread is inside a native call, the garbage collector can run on other threads and
  /// move unpinned managed arrays. That is why an address taken from an array has to be pinned
  /// first.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeSByte_Execute")]
  public static extern void ExtremeResamplerDateTimeSByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeSByte_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeSByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeSingle_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeSingle_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// DateTime and Single CopyValuesByIndices passes seven addresses with no size beside them. If a
  /// buffer is shorter than the extent native code derives from the ints, the access goes past its
  /// end with no managed exception to stop it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeSingle_Execute")]
  public static extern void ExtremeResamplerDateTimeSingle_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeSingle_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeSingle_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeUInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// The library name carries no extension; on Windows the runtime appends .dll when searching for
  /// SciChartCore.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt16_Execute")]
  public static extern void ExtremeResamplerDateTimeUInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt16_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeUInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeUInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// DateTime and UInt32 Execute: these externs take no lock on this side and can be called from
  /// any thread, so any coordination of a resampler handle shared between threads is up to the
  /// callers.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt32_Execute")]
  public static extern void ExtremeResamplerDateTimeUInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt32_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeUInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDateTimeUInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt64_Execute")]
  public static extern void ExtremeResamplerDateTimeUInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Last DateTime pair; the ten DateTime pairs name the same ten second types as the Byte block.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDateTimeUInt64_UpdateIndices")]
  public static extern int ExtremeResamplerDateTimeUInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The Double block covers eight second types: Byte, Int16, Int32, Int64, SByte, UInt16, UInt32
  /// and UInt64. Each has the same three exports and its own new_ and delete_.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute for Double and Byte: HandleRef marshals to the bare pointer, and its wrapper reference
  /// only keeps the object reachable. A HandleRef built with a null wrapper gives no such
  /// protection.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleByte_Execute")]
  public static extern void ExtremeResamplerDoubleByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleByte_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Double and Int16 Execute: int arg6 is the only value parameter, and being 32-bit it cannot
  /// carry anything above 2,147,483,647.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt16_Execute")]
  public static extern void ExtremeResamplerDoubleInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt16_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Double and Int32: Execute returns nothing, so all its results reach the caller through the
  /// memory or native objects passed in, and only after the call has returned.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt32_Execute")]
  public static extern void ExtremeResamplerDoubleInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt32_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Double and Int64 Execute: with 8-byte elements on both sides of the pair, 5,000 points need
  /// 40,000 bytes for each buffer of either type.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt64_Execute")]
  public static extern void ExtremeResamplerDoubleInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleInt64_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleSByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleSByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleSByte_Execute")]
  public static extern void ExtremeResamplerDoubleSByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Double and SByte UpdateIndices: int is blittable, so the return value comes back with no
  /// conversion, but it is only meaningful when no exception is pending after the call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleSByte_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleSByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleUInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt16_Execute")]
  public static extern void ExtremeResamplerDoubleUInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt16_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleUInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleUInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Double and UInt32 UpdateIndices: the two leading handles are both HandleRef, so the compiler
  /// cannot tell them apart. Passing them in swapped order binds and hands native code the wrong
  /// objects.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt32_Execute")]
  public static extern void ExtremeResamplerDoubleUInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt32_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleUInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerDoubleUInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt64_Execute")]
  public static extern void ExtremeResamplerDoubleUInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Last Double pair; its new_ and delete_ appear with the other Double ones further down.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerDoubleUInt64_UpdateIndices")]
  public static extern int ExtremeResamplerDoubleUInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The Int16 block covers ten second types, as the Byte block does. CopyValuesByIndices for Int16
  /// and Byte needs no resampler object, like every CopyValuesByIndices here.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Byte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16Byte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Execute for Int16 and Byte: the wrapper that owns the resampler has to stay undisposed until
  /// this returns. Disposing it from another thread mid-call would free the object native code is
  /// using, which HandleRef does not prevent.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Byte_Execute")]
  public static extern void ExtremeResamplerInt16Byte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Byte_UpdateIndices")]
  public static extern int ExtremeResamplerInt16Byte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Double_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16Double_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Double_Execute")]
  public static extern void ExtremeResamplerInt16Double_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Double_UpdateIndices")]
  public static extern int ExtremeResamplerInt16Double_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Int16 and Int16: both element types are 2 bytes, so one buffer of 1,000 values spans 2,000
  /// bytes whichever position it fills.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16Int16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int16_Execute")]
  public static extern void ExtremeResamplerInt16Int16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int16_UpdateIndices")]
  public static extern int ExtremeResamplerInt16Int16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16Int32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Int16 and Int32 Execute: a buffer of 16-bit values passed where 32-bit ones are expected is
  /// read as pairs merged into one value, giving half as many elements as intended and no error.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int32_Execute")]
  public static extern void ExtremeResamplerInt16Int32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int32_UpdateIndices")]
  public static extern int ExtremeResamplerInt16Int32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16Int64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int64_Execute")]
  public static extern void ExtremeResamplerInt16Int64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Int16 and Int64 UpdateIndices: a HandleRef whose wrapper was disposed carries a zero handle,
  /// so native code would receive a null pointer in that position.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Int64_UpdateIndices")]
  public static extern int ExtremeResamplerInt16Int64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16SByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16SByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16SByte_Execute")]
  public static extern void ExtremeResamplerInt16SByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16SByte_UpdateIndices")]
  public static extern int ExtremeResamplerInt16SByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Int16 and Single CopyValuesByIndices: its bool is the only parameter needing a marshalling
  /// conversion; all the others pass straight through.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Single_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16Single_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Single_Execute")]
  public static extern void ExtremeResamplerInt16Single_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16Single_UpdateIndices")]
  public static extern int ExtremeResamplerInt16Single_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16UInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt16_Execute")]
  public static extern void ExtremeResamplerInt16UInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Int16 and UInt16 UpdateIndices: the two data types share a width, so -1 as Int16 is 65,535 as
  /// UInt16, and the export name decides which reading native code applies.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt16_UpdateIndices")]
  public static extern int ExtremeResamplerInt16UInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16UInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt32_Execute")]
  public static extern void ExtremeResamplerInt16UInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt32_UpdateIndices")]
  public static extern int ExtremeResamplerInt16UInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt16UInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Last Int16 pair; each of these ten pairs also has an entry among the new_ and delete_ exports.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt64_Execute")]
  public static extern void ExtremeResamplerInt16UInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt16UInt64_UpdateIndices")]
  public static extern int ExtremeResamplerInt16UInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The Int32 block, ten second types again. IntPtr goes through unchanged, so a pointer from
  /// Marshal.AllocHGlobal can be passed here directly, with no pinning needed for unmanaged memory.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Byte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32Byte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Byte_Execute")]
  public static extern void ExtremeResamplerInt32Byte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Byte_UpdateIndices")]
  public static extern int ExtremeResamplerInt32Byte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Double_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32Double_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Int32 and Double Execute: with 4-byte and 8-byte elements, 1,000 points need 4,000 and 8,000
  /// bytes in the respective buffers.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Double_Execute")]
  public static extern void ExtremeResamplerInt32Double_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Double_UpdateIndices")]
  public static extern int ExtremeResamplerInt32Double_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32Int16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int16_Execute")]
  public static extern void ExtremeResamplerInt32Int16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int16_UpdateIndices")]
  public static extern int ExtremeResamplerInt32Int16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Int32 and Int32 CopyValuesByIndices: the ints at arg7 to arg9 and the addresses at arg0 to
  /// arg6 are different C# types, so a count cannot slip into an address slot. Any two of the three
  /// ints, though, can be swapped silently.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32Int32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int32_Execute")]
  public static extern void ExtremeResamplerInt32Int32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int32_UpdateIndices")]
  public static extern int ExtremeResamplerInt32Int32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32Int64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int64_Execute")]
  public static extern void ExtremeResamplerInt32Int64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Int32 and Int64 UpdateIndices returns an int, so whatever it reports fits in 32 bits, at most
  /// 2,147,483,647.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Int64_UpdateIndices")]
  public static extern int ExtremeResamplerInt32Int64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32SByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32SByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32SByte_Execute")]
  public static extern void ExtremeResamplerInt32SByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32SByte_UpdateIndices")]
  public static extern int ExtremeResamplerInt32SByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Single_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32Single_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Int32 and Single Execute: passing the same buffer address in two of the raw pointer slots is
  /// not rejected here; how overlapping buffers are handled is up to the native export.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Single_Execute")]
  public static extern void ExtremeResamplerInt32Single_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32Single_UpdateIndices")]
  public static extern int ExtremeResamplerInt32Single_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32UInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt16_Execute")]
  public static extern void ExtremeResamplerInt32UInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt16_UpdateIndices")]
  public static extern int ExtremeResamplerInt32UInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Int32 and UInt32 Execute: both types are 4 bytes, so if the buffers are confused, a UInt32
  /// value of 3,000,000,000 reads as -1,294,967,296 in an Int32 buffer.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32UInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt32_Execute")]
  public static extern void ExtremeResamplerInt32UInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt32_UpdateIndices")]
  public static extern int ExtremeResamplerInt32UInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt32UInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt64_Execute")]
  public static extern void ExtremeResamplerInt32UInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Last Int32 pair; like the rest, its UpdateIndices result is the only value any of its three
  /// exports returns directly.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt32UInt64_UpdateIndices")]
  public static extern int ExtremeResamplerInt32UInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The Int64 block starts. With 8-byte first-type elements, 100,000 points need 800,000 bytes in
  /// that buffer, well within the 32-bit ints but a large block to pin for the call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Byte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64Byte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Byte_Execute")]
  public static extern void ExtremeResamplerInt64Byte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Byte_UpdateIndices")]
  public static extern int ExtremeResamplerInt64Byte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Double_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64Double_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Double_Execute")]
  public static extern void ExtremeResamplerInt64Double_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Int64 and Double UpdateIndices: HandleRef is a struct, so each handle argument is a copy, but
  /// the copy still holds the wrapper reference that keeps the object reachable.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Double_UpdateIndices")]
  public static extern int ExtremeResamplerInt64Double_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64Int16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int16_Execute")]
  public static extern void ExtremeResamplerInt64Int16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int16_UpdateIndices")]
  public static extern int ExtremeResamplerInt64Int16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Int64 and Int32 CopyValuesByIndices takes no object, so it works the same whether or not any
  /// resampler for this pair has been created.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64Int32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int32_Execute")]
  public static extern void ExtremeResamplerInt64Int32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int32_UpdateIndices")]
  public static extern int ExtremeResamplerInt64Int32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64Int64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Int64 and Int64 Execute: values past 2^53 travel exactly through an 8-byte buffer, but any
  /// conversion to double along the way rounds 9,007,199,254,740,993 to 9,007,199,254,740,992.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int64_Execute")]
  public static extern void ExtremeResamplerInt64Int64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Int64_UpdateIndices")]
  public static extern int ExtremeResamplerInt64Int64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64SByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64SByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64SByte_Execute")]
  public static extern void ExtremeResamplerInt64SByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64SByte_UpdateIndices")]
  public static extern int ExtremeResamplerInt64SByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Single_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64Single_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Int64 and Single Execute: on 32-bit x86 the default convention here is stdcall, where the
  /// callee pops the arguments, so a native export compiled as cdecl would leave them on the stack
  /// and unbalance it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Single_Execute")]
  public static extern void ExtremeResamplerInt64Single_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64Single_UpdateIndices")]
  public static extern int ExtremeResamplerInt64Single_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64UInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt16_Execute")]
  public static extern void ExtremeResamplerInt64UInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt16_UpdateIndices")]
  public static extern int ExtremeResamplerInt64UInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Int64 and UInt32 CopyValuesByIndices: the seven addresses are all IntPtr, so nothing checks
  /// their order, and matching them to the native parameters is by position alone.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64UInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt32_Execute")]
  public static extern void ExtremeResamplerInt64UInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt32_UpdateIndices")]
  public static extern int ExtremeResamplerInt64UInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerInt64UInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt64_Execute")]
  public static extern void ExtremeResamplerInt64UInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Last Int64 pair; it has its own new_ and delete_ like every other pair.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerInt64UInt64_UpdateIndices")]
  public static extern int ExtremeResamplerInt64UInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The SByte block: signed bytes, -128 to 127, so a buffer of 1,000 takes 1,000 bytes.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteByte_Execute")]
  public static extern void ExtremeResamplerSByteByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteByte_UpdateIndices")]
  public static extern int ExtremeResamplerSByteByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteDouble_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteDouble_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// SByte and Double Execute: for the same count, a Double buffer is eight times the size of an
  /// SByte one, 8,000 bytes against 1,000.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteDouble_Execute")]
  public static extern void ExtremeResamplerSByteDouble_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteDouble_UpdateIndices")]
  public static extern int ExtremeResamplerSByteDouble_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt16_Execute")]
  public static extern void ExtremeResamplerSByteInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// SByte and Int16 UpdateIndices: its int comes back before any pending error can be seen, so the
  /// int is read first and the pending check follows, as IntVector.Count does.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt16_UpdateIndices")]
  public static extern int ExtremeResamplerSByteInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt32_Execute")]
  public static extern void ExtremeResamplerSByteInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt32_UpdateIndices")]
  public static extern int ExtremeResamplerSByteInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt64_Execute")]
  public static extern void ExtremeResamplerSByteInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteInt64_UpdateIndices")]
  public static extern int ExtremeResamplerSByteInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// SByte and SByte Execute: both buffers hold signed bytes, so a value of 200 cast unchecked into
  /// one reads back as -56.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteSByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteSByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteSByte_Execute")]
  public static extern void ExtremeResamplerSByteSByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteSByte_UpdateIndices")]
  public static extern int ExtremeResamplerSByteSByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteSingle_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteSingle_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteSingle_Execute")]
  public static extern void ExtremeResamplerSByteSingle_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// SByte and Single UpdateIndices: the handles in arg0, arg1 and arg5 come from different
  /// wrappers, and each HandleRef keeps only its own wrapper alive, so all three wrappers must stay
  /// undisposed for the call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteSingle_UpdateIndices")]
  public static extern int ExtremeResamplerSByteSingle_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteUInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt16_Execute")]
  public static extern void ExtremeResamplerSByteUInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt16_UpdateIndices")]
  public static extern int ExtremeResamplerSByteUInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteUInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt32_Execute")]
  public static extern void ExtremeResamplerSByteUInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt32_UpdateIndices")]
  public static extern int ExtremeResamplerSByteUInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// SByte and UInt64 CopyValuesByIndices, the last SByte pair: with 1-byte and 8-byte elements,
  /// the same count needs eight times the bytes in the UInt64 buffer.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSByteUInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt64_Execute")]
  public static extern void ExtremeResamplerSByteUInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSByteUInt64_UpdateIndices")]
  public static extern int ExtremeResamplerSByteUInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The Single block: 4-byte floats with about seven significant digits, so a first-type value of
  /// 16,777,217 held as a double narrows to 16,777,216 when written into a Single buffer.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleByte_Execute")]
  public static extern void ExtremeResamplerSingleByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleByte_UpdateIndices")]
  public static extern int ExtremeResamplerSingleByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleDouble_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleDouble_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Single and Double Execute: with 4-byte and 8-byte elements, the two buffers for 2,500 points
  /// are 10,000 and 20,000 bytes.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleDouble_Execute")]
  public static extern void ExtremeResamplerSingleDouble_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleDouble_UpdateIndices")]
  public static extern int ExtremeResamplerSingleDouble_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt16_Execute")]
  public static extern void ExtremeResamplerSingleInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt16_UpdateIndices")]
  public static extern int ExtremeResamplerSingleInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Single and Int32 CopyValuesByIndices: reading a float buffer as Int32, or the reverse, keeps
  /// the bits and changes the numbers, so 1.0f read as an Int32 is 1,065,353,216.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt32_Execute")]
  public static extern void ExtremeResamplerSingleInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt32_UpdateIndices")]
  public static extern int ExtremeResamplerSingleInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt64_Execute")]
  public static extern void ExtremeResamplerSingleInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleInt64_UpdateIndices")]
  public static extern int ExtremeResamplerSingleInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Single and SByte CopyValuesByIndices: once it returns, the address arguments may be unpinned,
  /// so any of them kept by native code for later use would point at memory the garbage collector
  /// can move.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleSByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleSByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleSByte_Execute")]
  public static extern void ExtremeResamplerSingleSByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleSByte_UpdateIndices")]
  public static extern int ExtremeResamplerSingleSByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleSingle_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleSingle_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// Single and Single Execute: both data types are 4-byte floats. NaN values are ordinary bit
  /// patterns to the marshaller and cross unchanged.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleSingle_Execute")]
  public static extern void ExtremeResamplerSingleSingle_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleSingle_UpdateIndices")]
  public static extern int ExtremeResamplerSingleSingle_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleUInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt16_Execute")]
  public static extern void ExtremeResamplerSingleUInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt16_UpdateIndices")]
  public static extern int ExtremeResamplerSingleUInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleUInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt32_Execute")]
  public static extern void ExtremeResamplerSingleUInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Single and UInt32 UpdateIndices: UInt32 data matches Single in size at 4 bytes per element, so
  /// confusing the two buffers gives wrong values rather than an out-of-range read.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt32_UpdateIndices")]
  public static extern int ExtremeResamplerSingleUInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerSingleUInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt64_Execute")]
  public static extern void ExtremeResamplerSingleUInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerSingleUInt64_UpdateIndices")]
  public static extern int ExtremeResamplerSingleUInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The TimeSpan block, ten second types. As with DateTime, these signatures do not show the
  /// element layout the native side expects, since every buffer is an IntPtr.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// TimeSpan and Byte Execute: an exception already pending when this is called becomes the inner
  /// exception of any new plain error the call reports, since each plain callback calls Retrieve
  /// before Set.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanByte_Execute")]
  public static extern void ExtremeResamplerTimeSpanByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanByte_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanDouble_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanDouble_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanDouble_Execute")]
  public static extern void ExtremeResamplerTimeSpanDouble_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanDouble_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanDouble_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// TimeSpan and Int16 CopyValuesByIndices: the three ints and the bool are passed by value, so
  /// nothing native code does to them is seen by the caller.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt16_Execute")]
  public static extern void ExtremeResamplerTimeSpanInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt16_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt32_Execute")]
  public static extern void ExtremeResamplerTimeSpanInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt32_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// TimeSpan and Int64 CopyValuesByIndices: a zero IntPtr in any of the seven address slots
  /// reaches native code as a null pointer, without any managed check.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt64_Execute")]
  public static extern void ExtremeResamplerTimeSpanInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanInt64_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanSByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanSByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanSByte_Execute")]
  public static extern void ExtremeResamplerTimeSpanSByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanSByte_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanSByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// TimeSpan and Single CopyValuesByIndices: every export resolves against the one loaded
  /// SciChartCore module, so all these pairs must come from a library whose exports match these
  /// declarations.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanSingle_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanSingle_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanSingle_Execute")]
  public static extern void ExtremeResamplerTimeSpanSingle_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanSingle_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanSingle_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanUInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt16_Execute")]
  public static extern void ExtremeResamplerTimeSpanUInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt16_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanUInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanUInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// TimeSpan and UInt32 Execute: the call blocks the calling thread until native code returns, and
  /// nothing here offers a timeout or cancellation.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt32_Execute")]
  public static extern void ExtremeResamplerTimeSpanUInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt32_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanUInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerTimeSpanUInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt64_Execute")]
  public static extern void ExtremeResamplerTimeSpanUInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerTimeSpanUInt64_UpdateIndices")]
  public static extern int ExtremeResamplerTimeSpanUInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The UInt16 block: 2-byte unsigned elements, 0 to 65,535; a value of 70,000 cast unchecked
  /// stores 4,464.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Byte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16Byte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Byte_Execute")]
  public static extern void ExtremeResamplerUInt16Byte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Byte_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16Byte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Double_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16Double_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt16 and Double Execute: 1,000 points take 2,000 bytes and 8,000 bytes in the two buffers.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Double_Execute")]
  public static extern void ExtremeResamplerUInt16Double_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Double_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16Double_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16Int16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int16_Execute")]
  public static extern void ExtremeResamplerUInt16Int16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int16_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16Int16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16Int32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt16 and Int32 Execute: HandleRef is a struct holding a wrapper reference and a pointer, so
  /// building one per call costs no heap allocation.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int32_Execute")]
  public static extern void ExtremeResamplerUInt16Int32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int32_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16Int32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16Int64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int64_Execute")]
  public static extern void ExtremeResamplerUInt16Int64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Int64_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16Int64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16SByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16SByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16SByte_Execute")]
  public static extern void ExtremeResamplerUInt16SByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UInt16 and SByte UpdateIndices: int arg4 is its only plain value; the other five parameters
  /// are addresses or handles, each pointer-sized.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16SByte_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16SByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Single_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16Single_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Single_Execute")]
  public static extern void ExtremeResamplerUInt16Single_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16Single_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16Single_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16UInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt16 and UInt16 Execute: both types are 2 bytes, so a buffer of 4,000 bytes holds 2,000
  /// values of either.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt16_Execute")]
  public static extern void ExtremeResamplerUInt16UInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt16_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16UInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16UInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt32_Execute")]
  public static extern void ExtremeResamplerUInt16UInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt32_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16UInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt16UInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt16 and UInt64 Execute: 2-byte against 8-byte elements, a four-to-one difference in buffer
  /// size for the same count.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt64_Execute")]
  public static extern void ExtremeResamplerUInt16UInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt16UInt64_UpdateIndices")]
  public static extern int ExtremeResamplerUInt16UInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The UInt32 block: 4-byte unsigned elements, 0 to 4,294,967,295; an int of -1 stored into one
  /// reads back as 4,294,967,295.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Byte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32Byte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Byte_Execute")]
  public static extern void ExtremeResamplerUInt32Byte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Byte_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32Byte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Double_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32Double_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Double_Execute")]
  public static extern void ExtremeResamplerUInt32Double_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UInt32 and Double UpdateIndices: calls from several threads each report into their own pending
  /// slot, so an error from one thread's call is never thrown on another.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Double_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32Double_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32Int16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int16_Execute")]
  public static extern void ExtremeResamplerUInt32Int16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int16_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32Int16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32Int32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt32 and Int32 Execute: the two types have the same width but a different sign, so
  /// 4,294,967,295 as UInt32 is -1 as Int32.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int32_Execute")]
  public static extern void ExtremeResamplerUInt32Int32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int32_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32Int32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32Int64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int64_Execute")]
  public static extern void ExtremeResamplerUInt32Int64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Int64_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32Int64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32SByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32SByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt32 and SByte Execute: each element-type pair is a separate export, so code that picks one
  /// at run time from the two element types must cover every pair it can meet.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32SByte_Execute")]
  public static extern void ExtremeResamplerUInt32SByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32SByte_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32SByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Single_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32Single_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Single_Execute")]
  public static extern void ExtremeResamplerUInt32Single_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32Single_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32Single_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// UInt32 and UInt16 CopyValuesByIndices needs no resampler, so it can be called before any
  /// object exists, but the library must already be loadable when it is first called.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32UInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt16_Execute")]
  public static extern void ExtremeResamplerUInt32UInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt16_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32UInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32UInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt32_Execute")]
  public static extern void ExtremeResamplerUInt32UInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt32_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32UInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt32UInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt32 and UInt64 Execute: UInt64 values above 4,294,967,295 cannot be written into a UInt32
  /// buffer without losing their high 32 bits.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt64_Execute")]
  public static extern void ExtremeResamplerUInt32UInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt32UInt64_UpdateIndices")]
  public static extern int ExtremeResamplerUInt32UInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// The UInt64 block, last of the twelve: 8-byte unsigned elements up to
  /// 18,446,744,073,709,551,615.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Byte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64Byte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Byte_Execute")]
  public static extern void ExtremeResamplerUInt64Byte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Byte_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64Byte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Double_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64Double_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Double_Execute")]
  public static extern void ExtremeResamplerUInt64Double_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UInt64 and Double UpdateIndices: 18,446,744,073,709,551,615 converted to double becomes
  /// 18,446,744,073,709,551,616, so data moving between these two types loses exactness near the
  /// top of the range.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Double_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64Double_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64Int16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int16_Execute")]
  public static extern void ExtremeResamplerUInt64Int16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int16_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64Int16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64Int32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int32_Execute")]
  public static extern void ExtremeResamplerUInt64Int32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UInt64 and Int32 UpdateIndices: the int result is returned directly, and no ref parameter is
  /// involved, unlike the ArrayOperations exports.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int32_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64Int32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64Int64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int64_Execute")]
  public static extern void ExtremeResamplerUInt64Int64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Int64_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64Int64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64SByte_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64SByte_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64SByte_Execute")]
  public static extern void ExtremeResamplerUInt64SByte_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// UInt64 and SByte UpdateIndices: handles, addresses and the int are all passed by value, so any
  /// output goes through the memory or objects they point at.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64SByte_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64SByte_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Single_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64Single_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Single_Execute")]
  public static extern void ExtremeResamplerUInt64Single_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64Single_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64Single_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt16_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64UInt16_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  /// <summary>
  /// UInt64 and UInt16 Execute: beyond copying, HandleRef arguments only keep their wrappers
  /// reachable; the other parameters pass straight through.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt16_Execute")]
  public static extern void ExtremeResamplerUInt64UInt16_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt16_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64UInt16_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt32_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64UInt32_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt32_Execute")]
  public static extern void ExtremeResamplerUInt64UInt32_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt32_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64UInt32_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// UInt64 and UInt64 CopyValuesByIndices: with 8-byte elements on both sides, 1,000 points take
  /// 8,000 bytes per buffer.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt64_CopyValuesByIndices")]
  public static extern void ExtremeResamplerUInt64UInt64_CopyValuesByIndices(IntPtr arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7, int arg8, int arg9, bool arg10);
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt64_Execute")]
  public static extern void ExtremeResamplerUInt64UInt64_Execute(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, HandleRef arg5, int arg6, HandleRef arg7);
  /// <summary>
  /// Last resampler export: 118 pairs with three exports each, 354 in all, every one bound by name
  /// on first use.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplerUInt64UInt64_UpdateIndices")]
  public static extern int ExtremeResamplerUInt64UInt64_UpdateIndices(HandleRef arg0, HandleRef arg1, IntPtr arg2, IntPtr arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// Takes a native object and one raw destination address. No length travels with arg1, so the
  /// destination has to be large enough for whatever native code copies, and pinned or unmanaged,
  /// before the call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplingHelpersWrapper_CopyVectorTo")]
  public static extern void ExtremeResamplingHelpersWrapper_CopyVectorTo(HandleRef arg0, IntPtr arg1);
  /// <summary>
  /// Reads an int from the native object in arg0; the object's wrapper stays reachable through the
  /// HandleRef until the call returns.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplingHelpersWrapper_GetActualResampling")]
  public static extern int ExtremeResamplingHelpersWrapper_GetActualResampling(HandleRef arg0);
  /// <summary>
  /// Returns an int and takes the object, two ints and a raw address; as with the other addresses
  /// here, the buffer at arg3 must stay fixed for the whole call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="ExtremeResamplingHelpersWrapper_MergeIndices")]
  public static extern int ExtremeResamplingHelpersWrapper_MergeIndices(HandleRef arg0, int arg1, int arg2, IntPtr arg3);
  /// <summary>
  /// IntVector.Clear calls this and then checks for a pending exception, the order every wrapper of
  /// these exports follows.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="IntVector_Clear")]
  public static extern void IntVector_Clear(HandleRef arg0);
  /// <summary>
  /// Returns the size directly as an int; IntVector.Count checks for a pending exception before
  /// handing it on.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="IntVector_size")]
  public static extern int IntVector_size(HandleRef arg0);
  /// <summary>
  /// Each MinMaxPointSearchResult type has four fields, MaxIndex, Max, MinIndex and Min, each with
  /// a get and a set export taking the native object in arg0. The index fields are int for every
  /// element type, and the value fields match the type in the name.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultByte_MaxIndex_get(HandleRef arg0);
  /// <summary>
  /// A set writes straight into the native object. A get and a later set are separate calls with
  /// nothing tying them, so another thread holding the same handle can change the field in between.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultByte_MaxIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Max_get returns the byte by value, 0 to 255. Reading all four fields of one result costs four
  /// transitions into native code.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_Max_get")]
  public static extern byte MinMaxPointSearchResultByte_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set takes a byte, so a larger managed value must be narrowed first; an unchecked cast of
  /// 256 stores 0.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_Max_set")]
  public static extern void MinMaxPointSearchResultByte_Max_set(HandleRef arg0, byte arg1);
  /// <summary>
  /// MinIndex_get for Byte returns an int even though the values are bytes, so indices are not
  /// limited to 255.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_MinIndex_get")]
  public static extern int MinMaxPointSearchResultByte_MinIndex_get(HandleRef arg0);
  /// <summary>
  /// MinIndex_set takes any int, negatives included; nothing on this side checks it against the
  /// data the object describes.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_MinIndex_set")]
  public static extern void MinMaxPointSearchResultByte_MinIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Min_get returns whatever the native object holds; nothing on this side marks a field that was
  /// never set.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_Min_get")]
  public static extern byte MinMaxPointSearchResultByte_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultByte_Min_set")]
  public static extern void MinMaxPointSearchResultByte_Min_set(HandleRef arg0, byte arg1);
  /// <summary>
  /// The Double result type has the same four fields, with values returned as double at full
  /// precision and indices still as int.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultDouble_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultDouble_MaxIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Max_get for Double is a blittable 8-byte return, so no conversion happens on the way back.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_Max_get")]
  public static extern double MinMaxPointSearchResultDouble_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for Double stores the value as given, NaN and infinities included, since the
  /// marshaller does not inspect it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_Max_set")]
  public static extern void MinMaxPointSearchResultDouble_Max_set(HandleRef arg0, double arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_MinIndex_get")]
  public static extern int MinMaxPointSearchResultDouble_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_MinIndex_set")]
  public static extern void MinMaxPointSearchResultDouble_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_Min_get")]
  public static extern double MinMaxPointSearchResultDouble_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultDouble_Min_set")]
  public static extern void MinMaxPointSearchResultDouble_Min_set(HandleRef arg0, double arg1);
  /// <summary>
  /// The Int16 result type: values in -32,768 to 32,767, so widening a returned value to int is
  /// lossless.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultInt16_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultInt16_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_Max_get")]
  public static extern short MinMaxPointSearchResultInt16_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for Int16: an unchecked cast of 50,000 stores -15,536.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_Max_set")]
  public static extern void MinMaxPointSearchResultInt16_Max_set(HandleRef arg0, short arg1);
  /// <summary>
  /// MinIndex_get returns an int for every element type, so index arithmetic on it overflows past
  /// 2,147,483,647 in an unchecked context.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_MinIndex_get")]
  public static extern int MinMaxPointSearchResultInt16_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_MinIndex_set")]
  public static extern void MinMaxPointSearchResultInt16_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_Min_get")]
  public static extern short MinMaxPointSearchResultInt16_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt16_Min_set")]
  public static extern void MinMaxPointSearchResultInt16_Min_set(HandleRef arg0, short arg1);
  /// <summary>
  /// For Int32 the index and value getters both return int, so MaxIndex_get and Max_get have the
  /// same C# signature and can be swapped at a call site without any compiler error.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultInt32_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultInt32_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_Max_get")]
  public static extern int MinMaxPointSearchResultInt32_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for Int32 takes a plain int, so for this type the value and index setters are
  /// indistinguishable by signature too.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_Max_set")]
  public static extern void MinMaxPointSearchResultInt32_Max_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_MinIndex_get")]
  public static extern int MinMaxPointSearchResultInt32_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_MinIndex_set")]
  public static extern void MinMaxPointSearchResultInt32_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_Min_get")]
  public static extern int MinMaxPointSearchResultInt32_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt32_Min_set")]
  public static extern void MinMaxPointSearchResultInt32_Min_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The Int64 result type holds values as 8-byte long and indices as 4-byte int, so a value can
  /// exceed anything an index can hold.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultInt64_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultInt64_MaxIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Max_get for Int64: converting a result of 9,007,199,254,740,995 to double gives
  /// 9,007,199,254,740,996.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_Max_get")]
  public static extern long MinMaxPointSearchResultInt64_Max_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_Max_set")]
  public static extern void MinMaxPointSearchResultInt64_Max_set(HandleRef arg0, long arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_MinIndex_get")]
  public static extern int MinMaxPointSearchResultInt64_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_MinIndex_set")]
  public static extern void MinMaxPointSearchResultInt64_MinIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Min_get for Int64 returns the full 64-bit value; storing it in an int unchecked keeps only its
  /// low 32 bits.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_Min_get")]
  public static extern long MinMaxPointSearchResultInt64_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultInt64_Min_set")]
  public static extern void MinMaxPointSearchResultInt64_Min_set(HandleRef arg0, long arg1);
  /// <summary>
  /// The SByte result type: values from -128 to 127, returned and set as one signed byte.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultSByte_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultSByte_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_Max_get")]
  public static extern sbyte MinMaxPointSearchResultSByte_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for SByte: an unchecked cast of 130 stores -126.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_Max_set")]
  public static extern void MinMaxPointSearchResultSByte_Max_set(HandleRef arg0, sbyte arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_MinIndex_get")]
  public static extern int MinMaxPointSearchResultSByte_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_MinIndex_set")]
  public static extern void MinMaxPointSearchResultSByte_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_Min_get")]
  public static extern sbyte MinMaxPointSearchResultSByte_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSByte_Min_set")]
  public static extern void MinMaxPointSearchResultSByte_Min_set(HandleRef arg0, sbyte arg1);
  /// <summary>
  /// The Single result type: widening a returned float to double is exact, but the float holds only
  /// about seven significant digits, so 123,456,789 set as a float reads back as 123,456,792.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultSingle_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultSingle_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_Max_get")]
  public static extern float MinMaxPointSearchResultSingle_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for Single takes a float, so a double needs an explicit cast, which rounds to the
  /// nearest float.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_Max_set")]
  public static extern void MinMaxPointSearchResultSingle_Max_set(HandleRef arg0, float arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_MinIndex_get")]
  public static extern int MinMaxPointSearchResultSingle_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_MinIndex_set")]
  public static extern void MinMaxPointSearchResultSingle_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_Min_get")]
  public static extern float MinMaxPointSearchResultSingle_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultSingle_Min_set")]
  public static extern void MinMaxPointSearchResultSingle_Min_set(HandleRef arg0, float arg1);
  /// <summary>
  /// The UInt16 result type: values 0 to 65,535 returned as ushort, so widening to int is lossless.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultUInt16_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultUInt16_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_Max_get")]
  public static extern ushort MinMaxPointSearchResultUInt16_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for UInt16: an int of -1 cast unchecked stores 65,535.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_Max_set")]
  public static extern void MinMaxPointSearchResultUInt16_Max_set(HandleRef arg0, ushort arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_MinIndex_get")]
  public static extern int MinMaxPointSearchResultUInt16_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_MinIndex_set")]
  public static extern void MinMaxPointSearchResultUInt16_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_Min_get")]
  public static extern ushort MinMaxPointSearchResultUInt16_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt16_Min_set")]
  public static extern void MinMaxPointSearchResultUInt16_Min_set(HandleRef arg0, ushort arg1);
  /// <summary>
  /// The UInt32 result type: a returned 4,000,000,000 stored into an int unchecked becomes
  /// -294,967,296.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultUInt32_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultUInt32_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_Max_get")]
  public static extern uint MinMaxPointSearchResultUInt32_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for UInt32 takes the full unsigned 32-bit range, and C# requires an explicit cast from
  /// a negative int.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_Max_set")]
  public static extern void MinMaxPointSearchResultUInt32_Max_set(HandleRef arg0, uint arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_MinIndex_get")]
  public static extern int MinMaxPointSearchResultUInt32_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_MinIndex_set")]
  public static extern void MinMaxPointSearchResultUInt32_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_Min_get")]
  public static extern uint MinMaxPointSearchResultUInt32_Min_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt32_Min_set")]
  public static extern void MinMaxPointSearchResultUInt32_Min_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The UInt64 result type holds values up to 18,446,744,073,709,551,615. Stored into a long
  /// unchecked, 9,223,372,036,854,775,808 becomes -9,223,372,036,854,775,808.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_MaxIndex_get")]
  public static extern int MinMaxPointSearchResultUInt64_MaxIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_MaxIndex_set")]
  public static extern void MinMaxPointSearchResultUInt64_MaxIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_Max_get")]
  public static extern ulong MinMaxPointSearchResultUInt64_Max_get(HandleRef arg0);
  /// <summary>
  /// Max_set for UInt64: a long of -1 cast unchecked stores 18,446,744,073,709,551,615.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_Max_set")]
  public static extern void MinMaxPointSearchResultUInt64_Max_set(HandleRef arg0, ulong arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_MinIndex_get")]
  public static extern int MinMaxPointSearchResultUInt64_MinIndex_get(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_MinIndex_set")]
  public static extern void MinMaxPointSearchResultUInt64_MinIndex_set(HandleRef arg0, int arg1);
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_Min_get")]
  public static extern ulong MinMaxPointSearchResultUInt64_Min_get(HandleRef arg0);
  /// <summary>
  /// Last search-result export. Each of the ten result types has the same eight get and set
  /// exports, and the object behind them comes from the matching new_ and goes back to the matching
  /// delete_.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="MinMaxPointSearchResultUInt64_Min_set")]
  public static extern void MinMaxPointSearchResultUInt64_Min_set(HandleRef arg0, ulong arg1);
  /// <summary>
  /// Takes no arguments and returns an int read from the native library on each call. Nothing
  /// caches it on this side, so a caller that needs it repeatedly pays one transition per read.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="NORMALIZED_BASE_INDEX_get")]
  public static extern int NORMALIZED_BASE_INDEX_get();
  /// <summary>
  /// Another no-argument int getter; as a blittable return it needs no marshalling conversion.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="RESAMPLING_DATA_COUNT_get")]
  public static extern int RESAMPLING_DATA_COUNT_get();
  /// <summary>
  /// The same shape again. Like every export here it is resolved on first call, so a library
  /// without it fails only when this is first read.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="RESAMPLING_MODE_COUNT_get")]
  public static extern int RESAMPLING_MODE_COUNT_get();
  /// <summary>
  /// The delete_ exports start here, one per native object type, and each must receive only a
  /// pointer from the matching new_, exactly once. IntVector shows the pattern: its wrapper clears
  /// its ownership flag before calling delete_ and zeroes its handle afterwards, so neither a
  /// second Dispose nor the finalizer frees the object again.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsByte")]
  public static extern void delete_ArrayOperationsByte(HandleRef arg0);
  /// <summary>
  /// Every delete_ has the same HandleRef signature, so freeing an ArrayOperationsDouble through
  /// another type's delete_ binds and runs without complaint; only the name pairs it with
  /// new_ArrayOperationsDouble.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsDouble")]
  public static extern void delete_ArrayOperationsDouble(HandleRef arg0);
  /// <summary>
  /// After delete_ returns, any other HandleRef still holding the old pointer refers to freed
  /// memory. IntVector's wrapper avoids that for itself by replacing its own handle with a zero
  /// one.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsInt16")]
  public static extern void delete_ArrayOperationsInt16(HandleRef arg0);
  /// <summary>
  /// The HandleRef keeps the wrapper reachable during the delete, so a wrapper disposing itself
  /// cannot be finalized partway through the call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsInt32")]
  public static extern void delete_ArrayOperationsInt32(HandleRef arg0);
  /// <summary>
  /// A wrapper that adopted a pointer with ownership false never reaches delete_, so the object
  /// outlives that wrapper and must be freed by whoever owns it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsInt64")]
  public static extern void delete_ArrayOperationsInt64(HandleRef arg0);
  /// <summary>
  /// For wrappers that are never disposed, the finalizer calls delete_ on the finalizer thread, so
  /// the object may be freed on a different thread from the one that created it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsSByte")]
  public static extern void delete_ArrayOperationsSByte(HandleRef arg0);
  /// <summary>
  /// delete_ returns nothing; an error native code reports during it goes to the pending slot of
  /// whichever thread made the call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsSingle")]
  public static extern void delete_ArrayOperationsSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsUInt16")]
  public static extern void delete_ArrayOperationsUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsUInt32")]
  public static extern void delete_ArrayOperationsUInt32(HandleRef arg0);
  /// <summary>
  /// Last ArrayOperations delete_; there are ten, matching the ten new_ArrayOperations exports.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ArrayOperationsUInt64")]
  public static extern void delete_ArrayOperationsUInt64(HandleRef arg0);
  /// <summary>
  /// The resampler delete_ exports follow, one for each of the 118 pairs, in the same order as the
  /// Execute blocks above.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteByte")]
  public static extern void delete_ExtremeResamplerByteByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteDouble")]
  public static extern void delete_ExtremeResamplerByteDouble(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteInt16")]
  public static extern void delete_ExtremeResamplerByteInt16(HandleRef arg0);
  /// <summary>
  /// Delete for Byte and Int32: the pointer must come from new_ExtremeResamplerByteInt32, but a
  /// pointer from any other new_ binds just as well, since the signature carries no type.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteInt32")]
  public static extern void delete_ExtremeResamplerByteInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteInt64")]
  public static extern void delete_ExtremeResamplerByteInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteSByte")]
  public static extern void delete_ExtremeResamplerByteSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteSingle")]
  public static extern void delete_ExtremeResamplerByteSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteUInt16")]
  public static extern void delete_ExtremeResamplerByteUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteUInt32")]
  public static extern void delete_ExtremeResamplerByteUInt32(HandleRef arg0);
  /// <summary>
  /// Last of the ten Byte resampler deletes.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerByteUInt64")]
  public static extern void delete_ExtremeResamplerByteUInt64(HandleRef arg0);
  /// <summary>
  /// DateTime resampler deletes. The extern takes no lock of its own; in IntVector's Dispose,
  /// lock(this) is what keeps two threads from deleting through the same wrapper at once.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeByte")]
  public static extern void delete_ExtremeResamplerDateTimeByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeDouble")]
  public static extern void delete_ExtremeResamplerDateTimeDouble(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeInt16")]
  public static extern void delete_ExtremeResamplerDateTimeInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeInt32")]
  public static extern void delete_ExtremeResamplerDateTimeInt32(HandleRef arg0);
  /// <summary>
  /// Delete for DateTime and Int64: once this is called, the resampler's handle must not reach
  /// Execute, UpdateIndices or delete_ again.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeInt64")]
  public static extern void delete_ExtremeResamplerDateTimeInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeSByte")]
  public static extern void delete_ExtremeResamplerDateTimeSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeSingle")]
  public static extern void delete_ExtremeResamplerDateTimeSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeUInt16")]
  public static extern void delete_ExtremeResamplerDateTimeUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeUInt32")]
  public static extern void delete_ExtremeResamplerDateTimeUInt32(HandleRef arg0);
  /// <summary>
  /// Last of the ten DateTime deletes, one per second type.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDateTimeUInt64")]
  public static extern void delete_ExtremeResamplerDateTimeUInt64(HandleRef arg0);
  /// <summary>
  /// Double resampler deletes: eight, matching the eight Double pairs above.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleByte")]
  public static extern void delete_ExtremeResamplerDoubleByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleInt16")]
  public static extern void delete_ExtremeResamplerDoubleInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleInt32")]
  public static extern void delete_ExtremeResamplerDoubleInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleInt64")]
  public static extern void delete_ExtremeResamplerDoubleInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleSByte")]
  public static extern void delete_ExtremeResamplerDoubleSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleUInt16")]
  public static extern void delete_ExtremeResamplerDoubleUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleUInt32")]
  public static extern void delete_ExtremeResamplerDoubleUInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerDoubleUInt64")]
  public static extern void delete_ExtremeResamplerDoubleUInt64(HandleRef arg0);
  /// <summary>
  /// Int16 resampler deletes, ten of them. A wrapper following the IntVector pattern calls one only
  /// while its ownership flag is set and its handle is nonzero.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16Byte")]
  public static extern void delete_ExtremeResamplerInt16Byte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16Double")]
  public static extern void delete_ExtremeResamplerInt16Double(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16Int16")]
  public static extern void delete_ExtremeResamplerInt16Int16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16Int32")]
  public static extern void delete_ExtremeResamplerInt16Int32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16Int64")]
  public static extern void delete_ExtremeResamplerInt16Int64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16SByte")]
  public static extern void delete_ExtremeResamplerInt16SByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16Single")]
  public static extern void delete_ExtremeResamplerInt16Single(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16UInt16")]
  public static extern void delete_ExtremeResamplerInt16UInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16UInt32")]
  public static extern void delete_ExtremeResamplerInt16UInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt16UInt64")]
  public static extern void delete_ExtremeResamplerInt16UInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32Byte")]
  public static extern void delete_ExtremeResamplerInt32Byte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32Double")]
  public static extern void delete_ExtremeResamplerInt32Double(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32Int16")]
  public static extern void delete_ExtremeResamplerInt32Int16(HandleRef arg0);
  /// <summary>
  /// Delete for Int32 and Int32: nothing in this class prevents freeing from one thread while a
  /// native call on another thread still uses the same object.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32Int32")]
  public static extern void delete_ExtremeResamplerInt32Int32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32Int64")]
  public static extern void delete_ExtremeResamplerInt32Int64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32SByte")]
  public static extern void delete_ExtremeResamplerInt32SByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32Single")]
  public static extern void delete_ExtremeResamplerInt32Single(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32UInt16")]
  public static extern void delete_ExtremeResamplerInt32UInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32UInt32")]
  public static extern void delete_ExtremeResamplerInt32UInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt32UInt64")]
  public static extern void delete_ExtremeResamplerInt32UInt64(HandleRef arg0);
  /// <summary>
  /// Int64 resampler deletes. A pointer deleted twice is not detected on this side; in a disposed
  /// wrapper, the zeroed handle is what stops a second call through that wrapper.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64Byte")]
  public static extern void delete_ExtremeResamplerInt64Byte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64Double")]
  public static extern void delete_ExtremeResamplerInt64Double(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64Int16")]
  public static extern void delete_ExtremeResamplerInt64Int16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64Int32")]
  public static extern void delete_ExtremeResamplerInt64Int32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64Int64")]
  public static extern void delete_ExtremeResamplerInt64Int64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64SByte")]
  public static extern void delete_ExtremeResamplerInt64SByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64Single")]
  public static extern void delete_ExtremeResamplerInt64Single(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64UInt16")]
  public static extern void delete_ExtremeResamplerInt64UInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64UInt32")]
  public static extern void delete_ExtremeResamplerInt64UInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerInt64UInt64")]
  public static extern void delete_ExtremeResamplerInt64UInt64(HandleRef arg0);
  /// <summary>
  /// SByte resampler deletes, ten. They resolve on first call like every export, so the first
  /// delete of a pair is where an export the library lacks would show.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteByte")]
  public static extern void delete_ExtremeResamplerSByteByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteDouble")]
  public static extern void delete_ExtremeResamplerSByteDouble(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteInt16")]
  public static extern void delete_ExtremeResamplerSByteInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteInt32")]
  public static extern void delete_ExtremeResamplerSByteInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteInt64")]
  public static extern void delete_ExtremeResamplerSByteInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteSByte")]
  public static extern void delete_ExtremeResamplerSByteSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteSingle")]
  public static extern void delete_ExtremeResamplerSByteSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteUInt16")]
  public static extern void delete_ExtremeResamplerSByteUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteUInt32")]
  public static extern void delete_ExtremeResamplerSByteUInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSByteUInt64")]
  public static extern void delete_ExtremeResamplerSByteUInt64(HandleRef arg0);
  /// <summary>
  /// Single resampler deletes, ten, one per second type, each expecting a pointer from its own
  /// new_.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleByte")]
  public static extern void delete_ExtremeResamplerSingleByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleDouble")]
  public static extern void delete_ExtremeResamplerSingleDouble(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleInt16")]
  public static extern void delete_ExtremeResamplerSingleInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleInt32")]
  public static extern void delete_ExtremeResamplerSingleInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleInt64")]
  public static extern void delete_ExtremeResamplerSingleInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleSByte")]
  public static extern void delete_ExtremeResamplerSingleSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleSingle")]
  public static extern void delete_ExtremeResamplerSingleSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleUInt16")]
  public static extern void delete_ExtremeResamplerSingleUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleUInt32")]
  public static extern void delete_ExtremeResamplerSingleUInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerSingleUInt64")]
  public static extern void delete_ExtremeResamplerSingleUInt64(HandleRef arg0);
  /// <summary>
  /// TimeSpan resampler deletes, ten, one per TimeSpan pair, each taking its own pair's pointer and
  /// no other.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanByte")]
  public static extern void delete_ExtremeResamplerTimeSpanByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanDouble")]
  public static extern void delete_ExtremeResamplerTimeSpanDouble(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanInt16")]
  public static extern void delete_ExtremeResamplerTimeSpanInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanInt32")]
  public static extern void delete_ExtremeResamplerTimeSpanInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanInt64")]
  public static extern void delete_ExtremeResamplerTimeSpanInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanSByte")]
  public static extern void delete_ExtremeResamplerTimeSpanSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanSingle")]
  public static extern void delete_ExtremeResamplerTimeSpanSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanUInt16")]
  public static extern void delete_ExtremeResamplerTimeSpanUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanUInt32")]
  public static extern void delete_ExtremeResamplerTimeSpanUInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerTimeSpanUInt64")]
  public static extern void delete_ExtremeResamplerTimeSpanUInt64(HandleRef arg0);
  /// <summary>
  /// UInt16 resampler deletes, ten; after one returns, the wrapper that called it must replace its
  /// handle, as IntVector does.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16Byte")]
  public static extern void delete_ExtremeResamplerUInt16Byte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16Double")]
  public static extern void delete_ExtremeResamplerUInt16Double(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16Int16")]
  public static extern void delete_ExtremeResamplerUInt16Int16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16Int32")]
  public static extern void delete_ExtremeResamplerUInt16Int32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16Int64")]
  public static extern void delete_ExtremeResamplerUInt16Int64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16SByte")]
  public static extern void delete_ExtremeResamplerUInt16SByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16Single")]
  public static extern void delete_ExtremeResamplerUInt16Single(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16UInt16")]
  public static extern void delete_ExtremeResamplerUInt16UInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16UInt32")]
  public static extern void delete_ExtremeResamplerUInt16UInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt16UInt64")]
  public static extern void delete_ExtremeResamplerUInt16UInt64(HandleRef arg0);
  /// <summary>
  /// UInt32 resampler deletes, ten, in the same second-type order as the Execute block.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32Byte")]
  public static extern void delete_ExtremeResamplerUInt32Byte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32Double")]
  public static extern void delete_ExtremeResamplerUInt32Double(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32Int16")]
  public static extern void delete_ExtremeResamplerUInt32Int16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32Int32")]
  public static extern void delete_ExtremeResamplerUInt32Int32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32Int64")]
  public static extern void delete_ExtremeResamplerUInt32Int64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32SByte")]
  public static extern void delete_ExtremeResamplerUInt32SByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32Single")]
  public static extern void delete_ExtremeResamplerUInt32Single(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32UInt16")]
  public static extern void delete_ExtremeResamplerUInt32UInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32UInt32")]
  public static extern void delete_ExtremeResamplerUInt32UInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt32UInt64")]
  public static extern void delete_ExtremeResamplerUInt32UInt64(HandleRef arg0);
  /// <summary>
  /// UInt64 resampler deletes, ten; the last of them is the final resampler delete_ in this class.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64Byte")]
  public static extern void delete_ExtremeResamplerUInt64Byte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64Double")]
  public static extern void delete_ExtremeResamplerUInt64Double(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64Int16")]
  public static extern void delete_ExtremeResamplerUInt64Int16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64Int32")]
  public static extern void delete_ExtremeResamplerUInt64Int32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64Int64")]
  public static extern void delete_ExtremeResamplerUInt64Int64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64SByte")]
  public static extern void delete_ExtremeResamplerUInt64SByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64Single")]
  public static extern void delete_ExtremeResamplerUInt64Single(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64UInt16")]
  public static extern void delete_ExtremeResamplerUInt64UInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64UInt32")]
  public static extern void delete_ExtremeResamplerUInt64UInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_ExtremeResamplerUInt64UInt64")]
  public static extern void delete_ExtremeResamplerUInt64UInt64(HandleRef arg0);
  /// <summary>
  /// IntVector.Dispose calls this once, after clearing its ownership flag and only while its handle
  /// is nonzero; IntVector's finalizer reaches it through the same Dispose.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_IntVector")]
  public static extern void delete_IntVector(HandleRef arg0);
  /// <summary>
  /// Search-result deletes, one per element type: ten in all, matching the ten
  /// new_MinMaxPointSearchResult exports.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultByte")]
  public static extern void delete_MinMaxPointSearchResultByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultDouble")]
  public static extern void delete_MinMaxPointSearchResultDouble(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultInt16")]
  public static extern void delete_MinMaxPointSearchResultInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultInt32")]
  public static extern void delete_MinMaxPointSearchResultInt32(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultInt64")]
  public static extern void delete_MinMaxPointSearchResultInt64(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultSByte")]
  public static extern void delete_MinMaxPointSearchResultSByte(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultSingle")]
  public static extern void delete_MinMaxPointSearchResultSingle(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultUInt16")]
  public static extern void delete_MinMaxPointSearchResultUInt16(HandleRef arg0);
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultUInt32")]
  public static extern void delete_MinMaxPointSearchResultUInt32(HandleRef arg0);
  /// <summary>
  /// Last delete_ export; the new_ exports follow in the same type order.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="delete_MinMaxPointSearchResultUInt64")]
  public static extern void delete_MinMaxPointSearchResultUInt64(HandleRef arg0);
  /// <summary>
  /// The new_ exports start here. Each takes no arguments and returns a raw IntPtr with no
  /// ownership attached. IntVector's public constructor shows how one is adopted: the pointer is
  /// wrapped at once with ownership true, and the wrapper checks for a pending exception before
  /// anything else uses it. Dispose or the finalizer later frees it through the matching delete_.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsByte")]
  public static extern IntPtr new_ArrayOperationsByte();
  /// <summary>
  /// A pointer from new_ that is never wrapped is never freed, since nothing on the managed side
  /// tracks it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsDouble")]
  public static extern IntPtr new_ArrayOperationsDouble();
  /// <summary>
  /// Every new_ returns IntPtr rather than a typed handle, so a pointer from
  /// new_ArrayOperationsInt16 can be wrapped as any type on this side; only the export name ties it
  /// to Int16.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsInt16")]
  public static extern IntPtr new_ArrayOperationsInt16();
  /// <summary>
  /// The first call of any export triggers the library load and that export's lookup, so a first
  /// new_ can be the slowest call of its kind.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsInt32")]
  public static extern IntPtr new_ArrayOperationsInt32();
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsInt64")]
  public static extern IntPtr new_ArrayOperationsInt64();
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsSByte")]
  public static extern IntPtr new_ArrayOperationsSByte();
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsSingle")]
  public static extern IntPtr new_ArrayOperationsSingle();
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsUInt16")]
  public static extern IntPtr new_ArrayOperationsUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsUInt32")]
  public static extern IntPtr new_ArrayOperationsUInt32();
  /// <summary>
  /// Last ArrayOperations new_; there are ten, one per element type.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ArrayOperationsUInt64")]
  public static extern IntPtr new_ArrayOperationsUInt64();
  /// <summary>
  /// Resampler constructors follow, one per pair, in the same order as the Execute and delete_
  /// blocks. Each object belongs with its own pair's Execute, UpdateIndices and delete_.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteByte")]
  public static extern IntPtr new_ExtremeResamplerByteByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteDouble")]
  public static extern IntPtr new_ExtremeResamplerByteDouble();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteInt16")]
  public static extern IntPtr new_ExtremeResamplerByteInt16();
  /// <summary>
  /// New for Byte and Int32: to the runtime the returned pointer is a plain integer, so copying the
  /// IntPtr copies the address, not the object.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteInt32")]
  public static extern IntPtr new_ExtremeResamplerByteInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteInt64")]
  public static extern IntPtr new_ExtremeResamplerByteInt64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteSByte")]
  public static extern IntPtr new_ExtremeResamplerByteSByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteSingle")]
  public static extern IntPtr new_ExtremeResamplerByteSingle();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteUInt16")]
  public static extern IntPtr new_ExtremeResamplerByteUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteUInt32")]
  public static extern IntPtr new_ExtremeResamplerByteUInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerByteUInt64")]
  public static extern IntPtr new_ExtremeResamplerByteUInt64();
  /// <summary>
  /// DateTime resampler constructors, ten, each pairing with the DateTime delete_ of the same name.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeByte")]
  public static extern IntPtr new_ExtremeResamplerDateTimeByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeDouble")]
  public static extern IntPtr new_ExtremeResamplerDateTimeDouble();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeInt16")]
  public static extern IntPtr new_ExtremeResamplerDateTimeInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeInt32")]
  public static extern IntPtr new_ExtremeResamplerDateTimeInt32();
  /// <summary>
  /// New for DateTime and Int64 takes no configuration at creation; everything the object works on
  /// arrives through later Execute and UpdateIndices calls.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeInt64")]
  public static extern IntPtr new_ExtremeResamplerDateTimeInt64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeSByte")]
  public static extern IntPtr new_ExtremeResamplerDateTimeSByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeSingle")]
  public static extern IntPtr new_ExtremeResamplerDateTimeSingle();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeUInt16")]
  public static extern IntPtr new_ExtremeResamplerDateTimeUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeUInt32")]
  public static extern IntPtr new_ExtremeResamplerDateTimeUInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDateTimeUInt64")]
  public static extern IntPtr new_ExtremeResamplerDateTimeUInt64();
  /// <summary>
  /// Double resampler constructors: eight, matching the eight Double pairs.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleByte")]
  public static extern IntPtr new_ExtremeResamplerDoubleByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleInt16")]
  public static extern IntPtr new_ExtremeResamplerDoubleInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleInt32")]
  public static extern IntPtr new_ExtremeResamplerDoubleInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleInt64")]
  public static extern IntPtr new_ExtremeResamplerDoubleInt64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleSByte")]
  public static extern IntPtr new_ExtremeResamplerDoubleSByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleUInt16")]
  public static extern IntPtr new_ExtremeResamplerDoubleUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleUInt32")]
  public static extern IntPtr new_ExtremeResamplerDoubleUInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerDoubleUInt64")]
  public static extern IntPtr new_ExtremeResamplerDoubleUInt64();
  /// <summary>
  /// Int16 resampler constructors, ten. Each pointer returned must reach its own pair's delete_,
  /// since freeing it with another pair's export binds without error.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16Byte")]
  public static extern IntPtr new_ExtremeResamplerInt16Byte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16Double")]
  public static extern IntPtr new_ExtremeResamplerInt16Double();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16Int16")]
  public static extern IntPtr new_ExtremeResamplerInt16Int16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16Int32")]
  public static extern IntPtr new_ExtremeResamplerInt16Int32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16Int64")]
  public static extern IntPtr new_ExtremeResamplerInt16Int64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16SByte")]
  public static extern IntPtr new_ExtremeResamplerInt16SByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16Single")]
  public static extern IntPtr new_ExtremeResamplerInt16Single();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16UInt16")]
  public static extern IntPtr new_ExtremeResamplerInt16UInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16UInt32")]
  public static extern IntPtr new_ExtremeResamplerInt16UInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt16UInt64")]
  public static extern IntPtr new_ExtremeResamplerInt16UInt64();
  /// <summary>
  /// Int32 resampler constructors, ten; each returns through a blittable IntPtr with no conversion.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32Byte")]
  public static extern IntPtr new_ExtremeResamplerInt32Byte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32Double")]
  public static extern IntPtr new_ExtremeResamplerInt32Double();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32Int16")]
  public static extern IntPtr new_ExtremeResamplerInt32Int16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32Int32")]
  public static extern IntPtr new_ExtremeResamplerInt32Int32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32Int64")]
  public static extern IntPtr new_ExtremeResamplerInt32Int64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32SByte")]
  public static extern IntPtr new_ExtremeResamplerInt32SByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32Single")]
  public static extern IntPtr new_ExtremeResamplerInt32Single();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32UInt16")]
  public static extern IntPtr new_ExtremeResamplerInt32UInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32UInt32")]
  public static extern IntPtr new_ExtremeResamplerInt32UInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt32UInt64")]
  public static extern IntPtr new_ExtremeResamplerInt32UInt64();
  /// <summary>
  /// Int64 resampler constructors, ten; a wrapper built with ownership false around one of these
  /// never frees it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64Byte")]
  public static extern IntPtr new_ExtremeResamplerInt64Byte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64Double")]
  public static extern IntPtr new_ExtremeResamplerInt64Double();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64Int16")]
  public static extern IntPtr new_ExtremeResamplerInt64Int16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64Int32")]
  public static extern IntPtr new_ExtremeResamplerInt64Int32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64Int64")]
  public static extern IntPtr new_ExtremeResamplerInt64Int64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64SByte")]
  public static extern IntPtr new_ExtremeResamplerInt64SByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64Single")]
  public static extern IntPtr new_ExtremeResamplerInt64Single();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64UInt16")]
  public static extern IntPtr new_ExtremeResamplerInt64UInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64UInt32")]
  public static extern IntPtr new_ExtremeResamplerInt64UInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerInt64UInt64")]
  public static extern IntPtr new_ExtremeResamplerInt64UInt64();
  /// <summary>
  /// SByte resampler constructors, ten; the returned pointer stays valid until its delete_ runs,
  /// whatever happens to IntPtr copies of it.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteByte")]
  public static extern IntPtr new_ExtremeResamplerSByteByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteDouble")]
  public static extern IntPtr new_ExtremeResamplerSByteDouble();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteInt16")]
  public static extern IntPtr new_ExtremeResamplerSByteInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteInt32")]
  public static extern IntPtr new_ExtremeResamplerSByteInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteInt64")]
  public static extern IntPtr new_ExtremeResamplerSByteInt64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteSByte")]
  public static extern IntPtr new_ExtremeResamplerSByteSByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteSingle")]
  public static extern IntPtr new_ExtremeResamplerSByteSingle();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteUInt16")]
  public static extern IntPtr new_ExtremeResamplerSByteUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteUInt32")]
  public static extern IntPtr new_ExtremeResamplerSByteUInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSByteUInt64")]
  public static extern IntPtr new_ExtremeResamplerSByteUInt64();
  /// <summary>
  /// Single resampler constructors, ten; every object created needs its own delete_, so creating
  /// one per call multiplies what must be freed.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleByte")]
  public static extern IntPtr new_ExtremeResamplerSingleByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleDouble")]
  public static extern IntPtr new_ExtremeResamplerSingleDouble();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleInt16")]
  public static extern IntPtr new_ExtremeResamplerSingleInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleInt32")]
  public static extern IntPtr new_ExtremeResamplerSingleInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleInt64")]
  public static extern IntPtr new_ExtremeResamplerSingleInt64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleSByte")]
  public static extern IntPtr new_ExtremeResamplerSingleSByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleSingle")]
  public static extern IntPtr new_ExtremeResamplerSingleSingle();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleUInt16")]
  public static extern IntPtr new_ExtremeResamplerSingleUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleUInt32")]
  public static extern IntPtr new_ExtremeResamplerSingleUInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerSingleUInt64")]
  public static extern IntPtr new_ExtremeResamplerSingleUInt64();
  /// <summary>
  /// TimeSpan resampler constructors, ten. Like every export they are bound by name on first call,
  /// so one the library lacks fails at that call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanByte")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanDouble")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanDouble();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanInt16")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanInt32")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanInt64")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanInt64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanSByte")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanSByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanSingle")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanSingle();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanUInt16")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanUInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanUInt32")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanUInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerTimeSpanUInt64")]
  public static extern IntPtr new_ExtremeResamplerTimeSpanUInt64();
  /// <summary>
  /// UInt16 resampler constructors, ten. A zero IntPtr handed to a wrapper would make that
  /// wrapper's Dispose skip the delete, since it checks for a nonzero handle first.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16Byte")]
  public static extern IntPtr new_ExtremeResamplerUInt16Byte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16Double")]
  public static extern IntPtr new_ExtremeResamplerUInt16Double();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16Int16")]
  public static extern IntPtr new_ExtremeResamplerUInt16Int16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16Int32")]
  public static extern IntPtr new_ExtremeResamplerUInt16Int32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16Int64")]
  public static extern IntPtr new_ExtremeResamplerUInt16Int64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16SByte")]
  public static extern IntPtr new_ExtremeResamplerUInt16SByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16Single")]
  public static extern IntPtr new_ExtremeResamplerUInt16Single();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16UInt16")]
  public static extern IntPtr new_ExtremeResamplerUInt16UInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16UInt32")]
  public static extern IntPtr new_ExtremeResamplerUInt16UInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt16UInt64")]
  public static extern IntPtr new_ExtremeResamplerUInt16UInt64();
  /// <summary>
  /// UInt32 resampler constructors, ten, in the same second-type order as the other blocks.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32Byte")]
  public static extern IntPtr new_ExtremeResamplerUInt32Byte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32Double")]
  public static extern IntPtr new_ExtremeResamplerUInt32Double();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32Int16")]
  public static extern IntPtr new_ExtremeResamplerUInt32Int16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32Int32")]
  public static extern IntPtr new_ExtremeResamplerUInt32Int32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32Int64")]
  public static extern IntPtr new_ExtremeResamplerUInt32Int64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32SByte")]
  public static extern IntPtr new_ExtremeResamplerUInt32SByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32Single")]
  public static extern IntPtr new_ExtremeResamplerUInt32Single();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32UInt16")]
  public static extern IntPtr new_ExtremeResamplerUInt32UInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32UInt32")]
  public static extern IntPtr new_ExtremeResamplerUInt32UInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt32UInt64")]
  public static extern IntPtr new_ExtremeResamplerUInt32UInt64();
  /// <summary>
  /// UInt64 resampler constructors, ten; the 118 resampler constructors end with this block.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64Byte")]
  public static extern IntPtr new_ExtremeResamplerUInt64Byte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64Double")]
  public static extern IntPtr new_ExtremeResamplerUInt64Double();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64Int16")]
  public static extern IntPtr new_ExtremeResamplerUInt64Int16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64Int32")]
  public static extern IntPtr new_ExtremeResamplerUInt64Int32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64Int64")]
  public static extern IntPtr new_ExtremeResamplerUInt64Int64();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64SByte")]
  public static extern IntPtr new_ExtremeResamplerUInt64SByte();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64Single")]
  public static extern IntPtr new_ExtremeResamplerUInt64Single();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64UInt16")]
  public static extern IntPtr new_ExtremeResamplerUInt64UInt16();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64UInt32")]
  public static extern IntPtr new_ExtremeResamplerUInt64UInt32();
  [DllImport("SciChartCore", EntryPoint="new_ExtremeResamplerUInt64UInt64")]
  public static extern IntPtr new_ExtremeResamplerUInt64UInt64();
  /// <summary>
  /// IntVector's public constructor calls this and wraps the result with ownership true, so the
  /// wrapper deletes the vector when disposed or finalized.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_IntVector")]
  public static extern IntPtr new_IntVector();
  /// <summary>
  /// Search-result constructors, one per element type; the object's fields are then read and
  /// written through the get and set exports above.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultByte")]
  public static extern IntPtr new_MinMaxPointSearchResultByte();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultDouble")]
  public static extern IntPtr new_MinMaxPointSearchResultDouble();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultInt16")]
  public static extern IntPtr new_MinMaxPointSearchResultInt16();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultInt32")]
  public static extern IntPtr new_MinMaxPointSearchResultInt32();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultInt64")]
  public static extern IntPtr new_MinMaxPointSearchResultInt64();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultSByte")]
  public static extern IntPtr new_MinMaxPointSearchResultSByte();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultSingle")]
  public static extern IntPtr new_MinMaxPointSearchResultSingle();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultUInt16")]
  public static extern IntPtr new_MinMaxPointSearchResultUInt16();
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultUInt32")]
  public static extern IntPtr new_MinMaxPointSearchResultUInt32();
  /// <summary>
  /// Last export in this class. Like every new_, the pointer it returns must end up in exactly one
  /// owning wrapper or one delete_MinMaxPointSearchResultUInt64 call.
  /// </summary>
  [DllImport("SciChartCore", EntryPoint="new_MinMaxPointSearchResultUInt64")]
  public static extern IntPtr new_MinMaxPointSearchResultUInt64();
}

}
