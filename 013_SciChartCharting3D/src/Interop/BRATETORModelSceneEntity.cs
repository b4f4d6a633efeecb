/*
 * Wraps a native model scene entity so managed code can create it, load or reload a model file,
 * set its transform, texture and diffuse color, and drive its update, visibility and render calls.
 * Each instance keeps two handles to the same native object: the base class gets an upcast
 * pointer, while swigCPtr holds the derived one used by every instance call here. Most instance
 * methods first reject a zero handle, then forward to the matching BrateZaEngine3DPINVOKE entry
 * point, then rethrow any exception the native side left pending. Native pointers coming back are
 * wrapped with cMemoryOwn false, marking those wrappers as not owning the native object.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Derives from BRATETORSceneEntity and overrides its update, render, visibility, transform, bounds
/// and kind calls with native model-entity ones.
/// </summary>
public class BRATETORModelSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Pointer to the native object typed as the derived entity; the HandleRef keeps this wrapper
  /// reachable for the garbage collector while a native call that received it is still running. A
  /// zero handle means no native object is attached.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer after BRATETORModelSceneEntity_SWIGUpcast converts it to the
  /// base type, so base and derived calls each use the pointer typed for them. cMemoryOwn true
  /// means this wrapper is responsible for the native object; false means it only refers to one
  /// owned elsewhere.
  /// </summary>
  internal BRATETORModelSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls; a null argument becomes a zero pointer,
  /// so the native side receives a null pointer instead of the call failing here.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORModelSceneEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The guard tells an owning wrapper whose handle is zero, reported as disposed, apart from a
  /// non-owning wrapper around a null pointer, reported as a null reference; the same guard opens
  /// most instance methods below.
  /// </summary>
  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_GetObjectType(swigCPtr);
    // A zero result gives null; otherwise the descriptor is wrapped as not owned, since it belongs
    // to the native side.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    // The native call records errors instead of throwing across the boundary; checking right after
    // the call rethrows them as managed exceptions before ret is handed back.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it needs no instance and makes no handle check.
  /// </summary>
  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no instance or arguments and returns nothing; any failure inside surfaces only through
  /// the pending-exception check.
  /// </summary>
  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Class-level counterpart of GetObjectType, reached without an instance; the result is likewise
  /// wrapped as not owned, or null for a zero pointer.
  /// </summary>
  public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a new native entity and passes true, so this wrapper owns it. The pending check runs
  /// only after the chained constructor has stored the pointer, so a native failure still throws
  /// before the caller gets the object.
  /// </summary>
  public BRATETORModelSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORModelSceneEntity__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the parameterless constructor but hands _pcFileName to the native constructor; errors
  /// from it surface through the pending check.
  /// </summary>
  public BRATETORModelSceneEntity(string _pcFileName) : this(BrateZaEngine3DPINVOKE.new_BRATETORModelSceneEntity__SWIG_1(_pcFileName), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards _fDeltaTime unchanged; it is not range-checked here, so zero or negative values reach
  /// the native side as they are.
  /// </summary>
  public override void Update(float _fDeltaTime) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_Update(swigCPtr, _fDeltaTime);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Render, RenderRaw and DebugRender each forward only the handle and differ solely in which
  /// native entry point they call.
  /// </summary>
  public override void Render() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void RenderRaw() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void DebugRender() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_DebugRender(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// _pCamera goes over as a pointer with _uiCamerasCount beside it; a null camera becomes a zero
  /// pointer through getCPtr, and neither value is checked here.
  /// </summary>
  public override void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The vector goes over as its native pointer; a null vector becomes a zero pointer.
  /// </summary>
  public override void SetPosition(SELLAVEXVector3 _vPosition) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_SetPosition(swigCPtr, SELLAVEXVector3.getCPtr(_vPosition));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// _fAngle is forwarded unconverted, so it must already be in the unit the native side expects.
  /// </summary>
  public override void SetRotation(SELLAVEXVector3 _pAxis, float _fAngle) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_SetRotation(swigCPtr, SELLAVEXVector3.getCPtr(_pAxis), _fAngle);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetScale(SELLAVEXVector3 _vScale) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_SetScale(swigCPtr, SELLAVEXVector3.getCPtr(_vScale));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Declared here without override, so calls made through a BRATETORSceneEntity reference cannot
  /// reach this method.
  /// </summary>
  public void ResetTransformation() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_ResetTransformation(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the model name as a managed string built from the native result.
  /// </summary>
  public string GetModelName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_GetModelName(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads and writes the native texture field directly. The getter wraps the current pointer as
  /// not owned, so each read makes a new wrapper over the same native texture; the setter stores a
  /// zero pointer when given null.
  /// </summary>
  public SELLAVEXTexture m_pTexture {
    set {
      BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_m_pTexture_set(swigCPtr, SELLAVEXTexture.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_m_pTexture_get(swigCPtr);
      SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as m_pTexture for the diffuse color: each read returns a fresh non-owning
  /// wrapper, or null for a zero pointer.
  /// </summary>
  public SELLAVEXColor4 m_vDiffuseColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_m_vDiffuseColor_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_m_vDiffuseColor_get(swigCPtr);
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Loads a model from _pcFileName into the existing native entity; native failures come back
  /// through the pending check.
  /// </summary>
  public void LoadModel(string _pcFileName) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_LoadModel__SWIG_0(swigCPtr, _pcFileName);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sets the texture through a native method instead of the m_pTexture field; a null argument is
  /// passed on as a zero pointer.
  /// </summary>
  public void SetTexture(SELLAVEXTexture _pTextyre) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_SetTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTextyre));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null color is passed on as a zero pointer, like the texture above.
  /// </summary>
  public void SetDiffuseColor(SELLAVEXColor4 _vDiffuseColor) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_SetDiffuseColor(swigCPtr, SELLAVEXColor4.getCPtr(_vDiffuseColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// OnRender, OnNodeUpdated and OnRenderNodeTriangleSet take opaque pointer wrappers, and getCPtr
  /// turns each into its native pointer, or zero for null.
  /// </summary>
  public void OnRender(SWIGTYPE_p_SELLAVEXModelInstance _pModelInstance) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_OnRender(swigCPtr, SWIGTYPE_p_SELLAVEXModelInstance.getCPtr(_pModelInstance));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// _pMatrixData is an opaque float pointer with no length beside it, so how many floats are read
  /// is decided on the native side.
  /// </summary>
  public void OnNodeUpdated(SWIGTYPE_p_SELLAVEXModelNode _pNode, SWIGTYPE_p_float _pMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_OnNodeUpdated(swigCPtr, SWIGTYPE_p_SELLAVEXModelNode.getCPtr(_pNode), SWIGTYPE_p_float.getCPtr(_pMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The render pass enum crosses as its int value, and _material and _materialToUse go over as two
  /// separate pointers.
  /// </summary>
  public void OnRenderNodeTriangleSet(uint _uiRenderNodeIndex, SWIGTYPE_p_SELLAVEXModelGeometry _geom, SWIGTYPE_p_SELLAVEXModelMaterial _material, SWIGTYPE_p_SELLAVEXModelMaterial _materialToUse, eSELLAVEXRenderPassType _renderPassType) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_OnRenderNodeTriangleSet(swigCPtr, _uiRenderNodeIndex, SWIGTYPE_p_SELLAVEXModelGeometry.getCPtr(_geom), SWIGTYPE_p_SELLAVEXModelMaterial.getCPtr(_material), SWIGTYPE_p_SELLAVEXModelMaterial.getCPtr(_materialToUse), (int) _renderPassType);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Bounds come back as a non-owning TSRBBox over native memory, or null for a zero pointer.
  /// </summary>
  public override TSRBBox GetBounds() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_GetBounds(swigCPtr);
    TSRBBox ret = (cPtr == IntPtr.Zero) ? null : new TSRBBox(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool RequiresUpTransform() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    bool ret = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_RequiresUpTransform(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no file name; what gets reloaded is decided by the native entity.
  /// </summary>
  public void ReloadModel() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_ReloadModel(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native int is cast straight to eBRATETORSceneEntityKind; a value matching no member still
  /// converts, since C# enum casts are unchecked.
  /// </summary>
  public override eBRATETORSceneEntityKind GetKind() {
    int ret = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETORSceneEntityKind)ret;
  }

  /// <summary>
  /// Returns a non-owning wrapper over the native model instance, or null for a zero pointer; it is
  /// the same wrapper type that OnRender accepts.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXModelInstance GetModelInstance() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException("this");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORModelSceneEntity_GetModelInstance(swigCPtr);
    SWIGTYPE_p_SELLAVEXModelInstance ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXModelInstance(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
