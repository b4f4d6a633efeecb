/*
 * Wraps a native object behind a handle so managed code can name it, save and load it through XML
 * elements or binary file streams, reload it, and query its type. Each such call forwards the
 * stored handle to a matching BrateZaEngine3DPINVOKE entry point. The constructor records the
 * pointer and an ownership flag, and getCPtr exposes the handle to other wrappers. Most members
 * check for a zero handle before the native call and afterwards rethrow any exception the native
 * side left pending. The finalizer and Dispose both route to Dispose(bool), and Dispose also
 * suppresses finalization.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;


using SciChart.Core.Helpers;

 public
partial class SELLAVEXExposedObject : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the whole native call, so the finalizer cannot run
  /// while the pointer is still in use.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for the native memory; it also decides which exception
  /// the handle checks throw on a zero handle.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Only code holding a raw pointer can create a wrapper; passing false for cMemoryOwn marks the
  /// wrapper as non-owning.
  /// </summary>
  internal SELLAVEXExposedObject(IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Static so callers can pass a wrapper that may be null; null becomes a handle with no wrapper
  /// and IntPtr.Zero, which native code receives as a null pointer.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(SELLAVEXExposedObject obj) {
	return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

    /// <summary>
    /// Passing false tells Dispose(bool) that it runs from the finalizer rather than from an
    /// explicit Dispose call.
    /// </summary>
    ~SELLAVEXExposedObject() {
        FinalizerDebugHelper.DebugFinalizer(this);
        Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // Once Dispose(true) has run, the finalizer is skipped, so the cleanup does not run a second
      // time.
      GC.SuppressFinalize(this);
    }

  public
 void SetName(string _strName) {
	  // An owning wrapper with a zero handle is reported as disposed. A non-owning one is reported
	  // as a null reference instead.
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_SetName(swigCPtr, _strName);
    // The native side records errors instead of throwing them across the boundary, so they are
    // checked and rethrown here after the call returns.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 string GetName() {
    string ret = BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_GetName(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public
 virtual void OnRTU() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_OnRTU(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void Save(SWIGTYPE_p_XMLElement _pXmlElement) {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    // Passing the argument through getCPtr turns a null element into a zero pointer instead of
    // throwing on the managed side.
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_Save__SWIG_0(swigCPtr, SWIGTYPE_p_XMLElement.getCPtr(_pXmlElement));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void Save() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    // The parameterless overload calls its own native entry point, separate from the one that
    // takes an element.
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_Save__SWIG_1(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void Load(SWIGTYPE_p_XMLElement _pXmlElement) {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_Load__SWIG_0(swigCPtr, SWIGTYPE_p_XMLElement.getCPtr(_pXmlElement));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void Load() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_Load__SWIG_1(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void SaveBinary(SWIGTYPE_p_SELLAVEXFileStream _pFileStream) {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    // Same check-call-rethrow sequence as Save, with a file stream handle in place of an XML
    // element.
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_SaveBinary__SWIG_0(swigCPtr, SWIGTYPE_p_SELLAVEXFileStream.getCPtr(_pFileStream));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void SaveBinary() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_SaveBinary__SWIG_1(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void LoadBinary(SWIGTYPE_p_SELLAVEXFileStream _pFileStream) {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_LoadBinary__SWIG_0(swigCPtr, SWIGTYPE_p_SELLAVEXFileStream.getCPtr(_pFileStream));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void LoadBinary() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_LoadBinary__SWIG_1(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 void Reload() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_Reload(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public
 virtual SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
	  if(swigCPtr.Handle == IntPtr.Zero) {
		  if(swigCMemOwn) {
      throw new System.ObjectDisposedException("this");
		  } else {
		  throw new System.NullReferenceException();
		  }
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXExposedObject_GetObjectType(swigCPtr);
    // A zero pointer maps to null. Any other result is wrapped with ownership false, so this
    // wrapper is not marked as owning the returned native object.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
