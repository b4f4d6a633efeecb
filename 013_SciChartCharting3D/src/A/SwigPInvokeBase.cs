/*
 * Connects the native SciChart3DNative library to .NET exceptions and strings by handing it
 * managed callbacks. Touching a static of SwigPInvokeBase creates the three helpers, and their
 * static constructors register the delegates with native code. When native code reports an error,
 * the matching callback builds a .NET exception and stores it for the current thread through
 * PendingException. Managed code checks IsPending and calls Retrieve to take that exception and
 * throw it. The string callbacks let native code turn its character data into managed strings.
 */
using System;
using System.Runtime.InteropServices;

namespace A {
	internal partial class SwigPInvokeBase {
		/// <summary>
		/// Creating these instances while SwigPInvokeBase's statics initialize runs each helper's
		/// static constructor, and that is where registration with native code happens.
		/// </summary>
		protected static readonly SwigPInvokeBase.ExceptionHelper exceptionHelper = new SwigPInvokeBase.ExceptionHelper();

		protected static readonly SwigPInvokeBase.StringHelper stringHelper = new SwigPInvokeBase.StringHelper();

		protected static readonly SwigPInvokeBase.WStringHelper wstringHelper = new SwigPInvokeBase.WStringHelper();

		protected class ExceptionHelper {
			public delegate void ExceptionDelegate(string message);

			public delegate void ExceptionArgumentDelegate(string message, string paramName);

			/// <summary>
			/// Each delegate lives in a static field so it stays reachable for the life of the
			/// process. Native code keeps only a function pointer, so a collected delegate would
			/// leave it calling into freed memory.
			/// </summary>
			private static ExceptionHelper.ExceptionDelegate applicationDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingApplicationException);

			private static ExceptionHelper.ExceptionDelegate arithmeticDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingArithmeticException);

			private static ExceptionHelper.ExceptionDelegate divideByZeroDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingDivideByZeroException);

			private static ExceptionHelper.ExceptionDelegate indexOutOfRangeDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingIndexOutOfRangeException);

			private static ExceptionHelper.ExceptionDelegate invalidCastDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingInvalidCastException);

			private static ExceptionHelper.ExceptionDelegate invalidOperationDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingInvalidOperationException);

			private static ExceptionHelper.ExceptionDelegate ioDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingIOException);

			private static ExceptionHelper.ExceptionDelegate nullReferenceDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingNullReferenceException);

			private static ExceptionHelper.ExceptionDelegate outOfMemoryDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingOutOfMemoryException);

			private static ExceptionHelper.ExceptionDelegate overflowDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingOverflowException);

			private static ExceptionHelper.ExceptionDelegate systemDelegate = new ExceptionHelper.ExceptionDelegate(ExceptionHelper.SetPendingSystemException);

			private static ExceptionHelper.ExceptionArgumentDelegate argumentDelegate = new ExceptionHelper.ExceptionArgumentDelegate(ExceptionHelper.SetPendingArgumentException);

			private static ExceptionHelper.ExceptionArgumentDelegate argumentNullDelegate = new ExceptionHelper.ExceptionArgumentDelegate(ExceptionHelper.SetPendingArgumentNullException);

			private static ExceptionHelper.ExceptionArgumentDelegate argumentOutOfRangeDelegate = new ExceptionHelper.ExceptionArgumentDelegate(ExceptionHelper.SetPendingArgumentOutOfRangeException);

			/// <summary>
			/// The arguments are positional and must match the order of the native function's
			/// parameters, so applicationDelegate through systemDelegate go in exactly this
			/// sequence.
			/// </summary>
			static ExceptionHelper()
			{
				ExceptionHelper.RegisterExceptionCallbacks(ExceptionHelper.applicationDelegate, ExceptionHelper.arithmeticDelegate, ExceptionHelper.divideByZeroDelegate, ExceptionHelper.indexOutOfRangeDelegate, ExceptionHelper.invalidCastDelegate, ExceptionHelper.invalidOperationDelegate, ExceptionHelper.ioDelegate, ExceptionHelper.nullReferenceDelegate, ExceptionHelper.outOfMemoryDelegate, ExceptionHelper.overflowDelegate, ExceptionHelper.systemDelegate);
				ExceptionHelper.RegisterExceptionArgumentCallbacks(ExceptionHelper.argumentDelegate, ExceptionHelper.argumentNullDelegate, ExceptionHelper.argumentOutOfRangeDelegate);
			}

			[DllImport("SciChart3DNative", EntryPoint = "SWIGRegisterExceptionCallbacks_SciChart3DNative")]
			public static extern void RegisterExceptionCallbacks(ExceptionHelper.ExceptionDelegate applicationDelegate, ExceptionHelper.ExceptionDelegate arithmeticDelegate, ExceptionHelper.ExceptionDelegate divideByZeroDelegate, ExceptionHelper.ExceptionDelegate indexOutOfRangeDelegate, ExceptionHelper.ExceptionDelegate invalidCastDelegate, ExceptionHelper.ExceptionDelegate invalidOperationDelegate, ExceptionHelper.ExceptionDelegate ioDelegate, ExceptionHelper.ExceptionDelegate nullReferenceDelegate, ExceptionHelper.ExceptionDelegate outOfMemoryDelegate, ExceptionHelper.ExceptionDelegate overflowDelegate, ExceptionHelper.ExceptionDelegate systemDelegate);

			[DllImport("SciChart3DNative", EntryPoint = "SWIGRegisterExceptionArgumentCallbacks_SciChart3DNative")]
			public static extern void RegisterExceptionArgumentCallbacks(ExceptionHelper.ExceptionArgumentDelegate argumentDelegate, ExceptionHelper.ExceptionArgumentDelegate argumentNullDelegate, ExceptionHelper.ExceptionArgumentDelegate argumentOutOfRangeDelegate);

			/// <summary>
			/// Each of these callbacks, except the two below for null and out-of-range arguments,
			/// first retrieves any exception already pending on this thread and nests it as the
			/// inner exception. Two errors raised before managed code checks then chain together
			/// instead of making Set throw. For example, a divide-by-zero followed by an overflow
			/// leaves one OverflowException whose inner exception is the DivideByZeroException.
			/// </summary>
			private static void SetPendingApplicationException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new ApplicationException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingArithmeticException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new ArithmeticException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingDivideByZeroException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new DivideByZeroException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingIndexOutOfRangeException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new IndexOutOfRangeException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingInvalidCastException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new InvalidCastException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingInvalidOperationException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new InvalidOperationException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingIOException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new global::System.IO.IOException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingNullReferenceException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new NullReferenceException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingOutOfMemoryException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new OutOfMemoryException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingOverflowException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new OverflowException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingSystemException(string message)
			{
				SwigPInvokeBase.PendingException.Set(new SystemException(message, SwigPInvokeBase.PendingException.Retrieve()));
			}

			private static void SetPendingArgumentException(string message, string paramName)
			{
				SwigPInvokeBase.PendingException.Set(new ArgumentException(message, paramName, SwigPInvokeBase.PendingException.Retrieve()));
			}

			/// <summary>
			/// ArgumentNullException has no constructor that takes a parameter name, a message and
			/// an inner exception together. The earlier pending exception's message is therefore
			/// appended to the text, and the inner exception object itself is dropped.
			/// </summary>
			private static void SetPendingArgumentNullException(string message, string paramName)
			{
				Exception inner = SwigPInvokeBase.PendingException.Retrieve();
				if (inner != null)
				{
					message = message + " Inner Exception: " + inner.Message;
				}
				// This constructor takes paramName first, then message.
				SwigPInvokeBase.PendingException.Set(new ArgumentNullException(paramName, message));
			}

			/// <summary>
			/// Works like the null-argument case: the earlier exception survives only as appended
			/// text.
			/// </summary>
			private static void SetPendingArgumentOutOfRangeException(string message, string paramName)
			{
				Exception inner = SwigPInvokeBase.PendingException.Retrieve();
				if (inner != null)
				{
					message = message + " Inner Exception: " + inner.Message;
				}
				SwigPInvokeBase.PendingException.Set(new ArgumentOutOfRangeException(paramName, message));
			}
		}

		public class PendingException
		{
			/// <summary>
			/// ThreadStatic gives each thread its own slot, so a pending exception is seen only by
			/// the thread whose native call raised it. The initializer does not run per thread, but
			/// every other thread still starts at null.
			/// </summary>
			[ThreadStatic]
			private static Exception pendingException = null;

			/// <summary>
			/// Unlike the slot above, this counter is shared by all threads and counts pending
			/// exceptions across them. Every change to it is made under a lock on
			/// typeof(SwigPInvokeBase).
			/// </summary>
			private static int pendingCount = 0;

			/// <summary>
			/// Checking the shared count first gives a cheap false when no thread has anything
			/// pending, before the thread-local slot is read.
			/// </summary>
			public static bool IsPending
			{
				get
				{
					bool result = false;
					if (SwigPInvokeBase.PendingException.pendingCount > 0 && SwigPInvokeBase.PendingException.pendingException != null)
					{
						result = true;
					}
					return result;
				}
			}

			/// <summary>
			/// Set needs this thread's slot to be empty. If an exception is already pending, Set
			/// throws an ApplicationException that carries the new exception as its inner one, so
			/// an earlier error is not silently overwritten. The SetPending callbacks avoid this by
			/// calling Retrieve first.
			/// </summary>
			public static void Set(Exception exception)
			{
				if (SwigPInvokeBase.PendingException.pendingException != null)
				{
					throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + SwigPInvokeBase.PendingException.pendingException.ToString() + ")", exception);
				}
				SwigPInvokeBase.PendingException.pendingException = exception;
				lock (typeof(SwigPInvokeBase))
				{
					SwigPInvokeBase.PendingException.pendingCount++;
				}
			}

			/// <summary>
			/// Returns null when nothing is pending on this thread. Otherwise it takes the
			/// exception, clears the slot so a later Set succeeds, and decrements the shared count
			/// to balance the increment in Set.
			/// </summary>
			public static Exception Retrieve()
			{
				Exception result = null;
				if (SwigPInvokeBase.PendingException.pendingCount > 0 && SwigPInvokeBase.PendingException.pendingException != null)
				{
					result = SwigPInvokeBase.PendingException.pendingException;
					SwigPInvokeBase.PendingException.pendingException = null;
					lock (typeof(SwigPInvokeBase))
					{
						SwigPInvokeBase.PendingException.pendingCount--;
					}
				}
				return result;
			}
		}

		protected class StringHelper
		{
			public delegate string StringDelegate(string message);

			private static StringHelper.StringDelegate stringDelegate = new StringHelper.StringDelegate(StringHelper.CreateString);

			[DllImport("SciChart3DNative", EntryPoint = "SWIGRegisterStringCallback_SciChart3DNative")]
			public static extern void RegisterStringCallback(StringHelper.StringDelegate stringDelegate);

			static StringHelper()
			{
				// Registers the callback once, the first time StringHelper is touched.
				StringHelper.RegisterStringCallback(StringHelper.stringDelegate);
			}

			/// <summary>
			/// Returns its argument unchanged. The conversion from native characters to a managed
			/// string, and back for the return value, happens in the interop marshalling of the
			/// delegate's string parameter and result.
			/// </summary>
			private static string CreateString(string text)
			{
				return text;
			}
		}

		protected class WStringHelper
		{
			public delegate string WStringDelegate(IntPtr message);

			private static WStringHelper.WStringDelegate wstringDelegate = new WStringHelper.WStringDelegate(WStringHelper.CreateWString);

			[DllImport("SciChart3DNative", EntryPoint = "SWIGRegisterWStringCallback_SciChart3DNative")]
			public static extern void RegisterWStringCallback(WStringHelper.WStringDelegate wstringDelegate);

			static WStringHelper()
			{
				WStringHelper.RegisterWStringCallback(WStringHelper.wstringDelegate);
			}

			/// <summary>
			/// Receives a raw pointer and reads it as a null-terminated UTF-16 string with
			/// PtrToStringUni; a zero pointer gives null.
			/// </summary>
			private static string CreateWString([MarshalAs(UnmanagedType.LPWStr)] IntPtr text)
			{
				return Marshal.PtrToStringUni(text);
			}
		}
	}
}
