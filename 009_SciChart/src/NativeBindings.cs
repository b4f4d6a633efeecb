/*
 * Turns errors and strings reported by the native BrateZaEngine2D library into managed values.
 * Native code raises an error by calling a registered delegate, which records a .NET exception in
 * a per-thread slot; the wrapper that made the native call then checks that slot and throws. Each
 * nested bridge registers its delegates in its own static constructor, and NativeBindings' static
 * constructor creates one instance of each bridge, so all registration happens on first use of
 * NativeBindings. The delegate instances stay in static fields for as long as the native side may
 * call them.
 */
using System;
using System.Runtime.InteropServices;

internal partial class NativeBindings
{
    /// <summary>
    /// Constructing a bridge runs its static constructor, which registers callbacks with the native
    /// library; the instances themselves are not read anywhere in this file.
    /// </summary>
    protected static NativeBindings.ExceptionBridge ExceptionRegistry;
    protected static NativeBindings.StringBridge StringRegistry;
    protected static NativeBindings.WideStringBridge WideStringRegistry;
    /// <summary>
    /// Runs before any static member of NativeBindings is used, including the calls made from
    /// BrateZaEngine2D's static field initializers, so every callback is registered before the
    /// first native call made through this class.
    /// </summary>
    static NativeBindings ()
    {
        ExceptionRegistry = new NativeBindings.ExceptionBridge ();
        StringRegistry = new NativeBindings.StringBridge ();
        WideStringRegistry = new NativeBindings.WideStringBridge ();
    }

    public NativeBindings ()
    {
    }

    /// <summary>
    /// Maps each kind of native error to a .NET exception type and records it as pending instead of
    /// throwing, because the callback runs while native code is still on the stack.
    /// </summary>
    protected class ExceptionBridge
    {
        /// <summary>
        /// Kept in static fields so the delegates stay reachable; a delegate passed only as a call
        /// argument could be collected while native code still holds its function pointer.
        /// </summary>
        private static NativeBindings.ExceptionBridge.ExceptionThrower applicationThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower arithmeticThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower divideByZeroThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower indexOutOfRangeThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower invalidCastThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower invalidOperationThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower ioThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower nullReferenceThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower outOfMemoryThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower overflowThrower;
        private static NativeBindings.ExceptionBridge.ExceptionThrower systemThrower;
        private static NativeBindings.ExceptionBridge.ArgumentExceptionThrower argumentThrower;
        private static NativeBindings.ExceptionBridge.ArgumentExceptionThrower argumentNullThrower;
        private static NativeBindings.ExceptionBridge.ArgumentExceptionThrower argumentOutOfRangeThrower;

        /// <summary>
        /// Arguments are matched by position, so this order must match the native signature;
        /// swapping two would report one error kind as another exception type.
        /// </summary>
        [DllImport ("BrateZaEngine2D", EntryPoint="SWIGRegisterExceptionCallbacks_BrateZaEngine2D")]
        public static extern void SWIGRegisterExceptionCallbacks_BrateZaEngine2D (ExceptionThrower applicationCallback, ExceptionThrower arithmeticCallback, ExceptionThrower divideByZeroCallback, ExceptionThrower indexOutOfRangeCallback, ExceptionThrower invalidCastCallback, ExceptionThrower invalidOperationCallback, ExceptionThrower ioCallback, ExceptionThrower nullReferenceCallback, ExceptionThrower outOfMemoryCallback, ExceptionThrower overflowCallback, ExceptionThrower systemCallback);

        [DllImport ("BrateZaEngine2D", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BrateZaEngine2D")]
        public static extern void SWIGRegisterExceptionArgumentCallbacks_BrateZaEngine2D (ArgumentExceptionThrower argumentCallback, ArgumentExceptionThrower argumentNullCallback, ArgumentExceptionThrower argumentOutOfRangeCallback);

        /// <summary>
        /// All eleven one-argument handlers follow this pattern: take whatever is already pending
        /// and use it as the inner exception of the new one. If native code raises an arithmetic
        /// error and then a divide-by-zero before returning, the result is one
        /// DivideByZeroException whose InnerException is the ArithmeticException, and the count
        /// ends at 1.
        /// </summary>
        private static void SetPendingApplicationException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.ApplicationException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingArithmeticException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.ArithmeticException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingDivideByZeroException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.DivideByZeroException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingIndexOutOfRangeException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.IndexOutOfRangeException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingInvalidCastException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.InvalidCastException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingInvalidOperationException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.InvalidOperationException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingIOException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.IO.IOException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingNullReferenceException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.NullReferenceException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingOutOfMemoryException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.OutOfMemoryException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingOverflowException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.OverflowException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        private static void SetPendingSystemException (string message)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.SystemException (message, NativeBindings.ExceptionState.TakePendingException ()));
        }

        /// <summary>
        /// Keeps both the parameter name and the chained inner exception, unlike the two handlers
        /// below.
        /// </summary>
        private static void SetPendingArgumentException (string message, string paramName)
        {
            NativeBindings.ExceptionState.SetPendingException (new System.ArgumentException (message, paramName, NativeBindings.ExceptionState.TakePendingException ()));
        }

        /// <summary>
        /// The constructor used takes a parameter name and message but no inner exception, so an
        /// earlier pending exception survives only as text appended to the message; the inner
        /// object itself is dropped.
        /// </summary>
        private static void SetPendingArgumentNullException (string message, string paramName)
        {
            System.Exception inner = NativeBindings.ExceptionState.TakePendingException ();
            if (inner != null)
            {
                message = message + ResourceStrings.GetString (38078) + inner.Message;
            }
            NativeBindings.ExceptionState.SetPendingException (new System.ArgumentNullException (paramName, message));
        }

        /// <summary>
        /// Same folding as the null-argument handler: the earlier exception's message is appended
        /// with a resource string between them, and the object is not kept.
        /// </summary>
        private static void SetPendingArgumentOutOfRangeException (string message, string paramName)
        {
            System.Exception inner = NativeBindings.ExceptionState.TakePendingException ();
            if (inner != null)
            {
                message = message + ResourceStrings.GetString (38061) + inner.Message;
            }
            NativeBindings.ExceptionState.SetPendingException (new System.ArgumentOutOfRangeException (paramName, message));
        }

        /// <summary>
        /// Builds the fourteen delegates and hands them to the native side in two calls: eleven
        /// plain error kinds, then three argument error kinds that also carry a parameter name.
        /// </summary>
        static ExceptionBridge ()
        {
            applicationThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingApplicationException);
            arithmeticThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingArithmeticException);
            divideByZeroThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingDivideByZeroException);
            indexOutOfRangeThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingIndexOutOfRangeException);
            invalidCastThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingInvalidCastException);
            invalidOperationThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingInvalidOperationException);
            ioThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingIOException);
            nullReferenceThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingNullReferenceException);
            outOfMemoryThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingOutOfMemoryException);
            overflowThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingOverflowException);
            systemThrower = new NativeBindings.ExceptionBridge.ExceptionThrower (SetPendingSystemException);
            argumentThrower = new NativeBindings.ExceptionBridge.ArgumentExceptionThrower (SetPendingArgumentException);
            argumentNullThrower = new NativeBindings.ExceptionBridge.ArgumentExceptionThrower (SetPendingArgumentNullException);
            argumentOutOfRangeThrower = new NativeBindings.ExceptionBridge.ArgumentExceptionThrower (SetPendingArgumentOutOfRangeException);
            SWIGRegisterExceptionCallbacks_BrateZaEngine2D (applicationThrower, arithmeticThrower, divideByZeroThrower, indexOutOfRangeThrower, invalidCastThrower, invalidOperationThrower, ioThrower, nullReferenceThrower, outOfMemoryThrower, overflowThrower, systemThrower);
            SWIGRegisterExceptionArgumentCallbacks_BrateZaEngine2D (argumentThrower, argumentNullThrower, argumentOutOfRangeThrower);
        }

        public ExceptionBridge ()
        {
        }

        /// <summary>
        /// The native side calls these with a message, and the argument variant also passes a
        /// parameter name; both arrive as marshalled strings.
        /// </summary>
        public delegate void ExceptionThrower (string message);

        public delegate void ArgumentExceptionThrower (string message, string paramName);
    }

    /// <summary>
    /// Pairs a per-thread exception slot with a process-wide counter. Callbacks fill the slot
    /// during a native call, and the wrapper empties it after the call returns, on the same thread.
    /// </summary>
    public class ExceptionState
    {
        /// <summary>
        /// Each thread has its own slot, which starts as null, so an exception recorded on one
        /// thread is never seen or taken by another.
        /// </summary>
        [ThreadStatic]
        private static Exception pendingException;
        /// <summary>
        /// The count is updated only under pendingLock. The reads in HasPendingException and
        /// TakePendingException happen outside the lock.
        /// </summary>
        private static Int32 pendingCount;
        /// <summary>
        /// Created in the static constructor and used only to guard updates to pendingCount.
        /// </summary>
        private static Object pendingLock;

        /// <summary>
        /// True only when this thread has a pending exception. The wrappers rely on that: true
        /// means throw.
        /// </summary>
        public static Boolean HasPendingException
        {
            // Both conditions must hold. With thread A holding an exception, pendingCount is 1,
            // but on thread B the slot is null, so B still gets false.
            get
            {
                Boolean pending = false;
                if (pendingCount > 0 && pendingException != null)
                {
                    pending = true;
                }
                return pending;
            }
        }

        /// <summary>
        /// If this thread already has an exception pending, this throws at once, inside the native
        /// callback, with the new exception as inner. The old one stays in the slot and the count
        /// is not raised. Callbacks avoid this by taking the pending exception first.
        /// </summary>
        public static void SetPendingException (Exception exception)
        {
            if (pendingException != null)
            {
                throw new System.ApplicationException (ResourceStrings.GetString (38040) + pendingException.ToString () + ResourceStrings.GetString (37937), exception);
            }
            pendingException = exception;
            lock (pendingLock)
            {
                pendingCount++;
            }
        }

        /// <summary>
        /// Returns null when nothing is pending, which the callbacks pass straight on as a null
        /// inner exception. Otherwise it clears this thread's slot before decrementing, so a second
        /// call returns null.
        /// </summary>
        public static System.Exception TakePendingException ()
        {
            System.Exception exception = null;
            if (pendingCount > 0 && pendingException != null)
            {
                exception = pendingException;
                pendingException = null;
                lock (pendingLock)
                {
                    pendingCount--;
                }
            }
            return exception;
        }

        static ExceptionState ()
        {
            pendingLock = new Object ();
        }

        public ExceptionState ()
        {
        }
    }

    /// <summary>
    /// Registers a callback the native side uses to obtain managed strings.
    /// </summary>
    protected class StringBridge
    {
        /// <summary>
        /// Static for the same reason as the exception delegates: it must stay reachable while
        /// native code can call it.
        /// </summary>
        private static NativeBindings.StringBridge.StringCallback stringCallback;

        [DllImport ("BrateZaEngine2D", EntryPoint="SWIGRegisterStringCallback_BrateZaEngine2D")]
        public static extern void SWIGRegisterStringCallback_BrateZaEngine2D (StringCallback callback);

        /// <summary>
        /// The work is done by the interop marshaller: the native argument becomes a managed string
        /// on entry, and the returned string is converted back for the native caller.
        /// </summary>
        private static string CreateString (string value)
        {
            return value;
        }

        /// <summary>
        /// Registration happens here, so it is triggered by NativeBindings constructing an
        /// instance.
        /// </summary>
        static StringBridge ()
        {
            stringCallback = new NativeBindings.StringBridge.StringCallback (CreateString);
            SWIGRegisterStringCallback_BrateZaEngine2D (stringCallback);
        }

        public StringBridge ()
        {
        }

        public delegate string StringCallback (string value);
    }

    /// <summary>
    /// Wide-character counterpart of StringBridge; the argument arrives as a raw pointer and is
    /// read here.
    /// </summary>
    protected class WideStringBridge
    {
        private static NativeBindings.WideStringBridge.WideStringCallback wideStringCallback;

        [DllImport ("BrateZaEngine2D", EntryPoint="SWIGRegisterWStringCallback_BrateZaEngine2D")]
        public static extern void SWIGRegisterWStringCallback_BrateZaEngine2D (WideStringCallback callback);

        /// <summary>
        /// PtrToStringUni reads UTF-16 characters up to the first null terminator; a zero pointer
        /// yields null.
        /// </summary>
        private static string CreateWideString ([MarshalAs (UnmanagedType.LPWStr)] IntPtr value)
        {
            return Marshal.PtrToStringUni (value);
        }

        static WideStringBridge ()
        {
            wideStringCallback = new NativeBindings.WideStringBridge.WideStringCallback (CreateWideString);
            SWIGRegisterWStringCallback_BrateZaEngine2D (wideStringCallback);
        }

        public WideStringBridge ()
        {
        }

        /// <summary>
        /// The returned managed string is marshalled back to native code as a null-terminated
        /// UTF-16 string.
        /// </summary>
        [return: MarshalAs (UnmanagedType.LPWStr)]
        public delegate string WideStringCallback (IntPtr value);
    }
}
