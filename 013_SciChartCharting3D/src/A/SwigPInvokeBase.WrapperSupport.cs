using System;
using System.Runtime.InteropServices;

namespace A {
	internal partial class SwigPInvokeBase {
		/// <summary>
		/// The pending native error of the calling thread, under the name the wrappers use after each
		/// call into one of the P/Invoke classes built on this class.
		/// </summary>
		public class SWIGPendingException {
			public static bool Pending {
				get { return SwigPInvokeBase.PendingException.IsPending; }
			}

			public static Exception Retrieve() {
				return SwigPInvokeBase.PendingException.Retrieve();
			}
		}

		/// <summary>
		/// The release shared by the wrappers' Dispose(bool): frees the native object once, and only
		/// when the wrapper owns it, then zeroes the handle so later calls see a null pointer. The
		/// lock keeps an explicit Dispose and the finalizer from both reaching the delete. A class of
		/// its own, so that a finalizer releasing a wrapper that never got its native object does not
		/// start SwigPInvokeBase's callback registration.
		/// </summary>
		internal static class Ownership {
			internal static void Release(object owner, ref HandleRef swigCPtr, ref bool swigCMemOwn, Action<HandleRef> delete) {
				lock (owner) {
					if (swigCPtr.Handle != IntPtr.Zero) {
						if (swigCMemOwn) {
							swigCMemOwn = false;
							delete(swigCPtr);
						}
						swigCPtr = new HandleRef(null, IntPtr.Zero);
					}
				}
			}
		}
	}
}
