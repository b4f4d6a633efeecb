/*
 * Exposes a native render context's sampler-state and vertex-declaration members to managed code,
 * with every access forwarded to a NativeBindings function that takes nativeHandle. The read/write
 * properties pass a value's raw pointer to a native setter, or wrap the pointer a native getter
 * returns. The Get...Declaration methods first validate the handle and then call a native
 * accessor. Every native call is followed by a check of NativeBindings.ExceptionState, so an error
 * recorded by native code is thrown on the managed side before any result is returned.
 * nativeHandle and swigCMemOwn are shared with the rest of the partial class.
 */
namespace SciChart.Charting2D.Interop {
  using System;
  
  public partial class BRATETORRenderContext : IDisposable {
    
    /// <summary>
    /// Read/write bridge to the native m_pClampSampler member; it has the same shape as every
    /// property below, so its comments cover all of them.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXSamplerState m_pClampSampler {
      set {
        // Unwraps the managed wrapper to its raw pointer with GetCPtr and hands it to the native
        // setter; nothing is stored on the managed side, so the native member is the only copy of
        // the setting.
        NativeBindings.BRATETORRenderContext_m_pClampSampler_set(nativeHandle, SWIGTYPE_p_SELLAVEXSamplerState.GetCPtr(value));
        // Native code cannot throw across the call, so it leaves a pending exception instead;
        // checking right after the call makes a failed set throw here rather than go unnoticed
        // until some later call.
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        // The getter returns the native member's current pointer, so a value written through the
        // setter, or by native code, is seen on the next read.
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pClampSampler_get(nativeHandle);
        // A zero pointer maps to null, so an unset member reads as null; any other pointer gets a
        // fresh wrapper on every read, so two reads of the same member are different objects and
        // reference equality between them is false.
        SWIGTYPE_p_SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXSamplerState(cPtr, false);
        // The check runs after the wrapper is built, so if native code flagged an error the
        // wrapper is dropped and the exception is thrown instead of returning a possibly invalid
        // pointer.
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Same pattern for m_pPointClampSampler; it goes through its own native get/set pair, so
    /// changing it leaves m_pClampSampler untouched.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXSamplerState m_pPointClampSampler {
      set {
        NativeBindings.BRATETORRenderContext_m_pPointClampSampler_set(nativeHandle, SWIGTYPE_p_SELLAVEXSamplerState.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pPointClampSampler_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXSamplerState(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// First of the vertex-declaration properties; these all use the
    /// SWIGTYPE_p_SELLAVEXVertexDeclaration wrapper but map to separate native members, so each one
    /// must be set on its own.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pPositionColorVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// The X2, X3 and X4 variants are separate native members with their own get/set functions;
    /// setting one does not change the others or the base position-color declaration.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pPositionColorVertexDeclarationX2 {
      set {
        NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclarationX2_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclarationX2_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Like the other properties, this one does not check nativeHandle.Handle before the native
    /// call, unlike the Get...Declaration methods further down.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pPositionColorVertexDeclarationX3 {
      set {
        NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclarationX3_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclarationX3_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Returns null when the native member holds a zero pointer, so callers should null-check
    /// before use.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pPositionColorVertexDeclarationX4 {
      set {
        NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclarationX4_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pPositionColorVertexDeclarationX4_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Forwards to the native m_pTexturedColorVertexDeclaration member; the value read back is a
    /// new wrapper around whatever pointer native code holds at that moment.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pTexturedColorVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pTexturedColorVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pTexturedColorVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Band and band-strip declarations are distinct native members, each with its own get/set
    /// pair.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pBandVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pBandVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pBandVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Setter and getter both check for a pending native exception after the call, so a failure in
    /// either direction throws right away.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pBandStripVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pBandStripVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pBandStripVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Candle declaration; separate from the compound candle-stick member below.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCandleVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pCandleVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCandleVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Compound candle-stick declaration, read and written through its own native functions.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCompoundCandleStickVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pCompoundCandleStickVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCompoundCandleStickVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Column declaration; the compound column member below is stored on its own.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pColumnVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pColumnVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pColumnVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Compound column declaration, with the same null-for-zero read behavior as the rest.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCompoundColumnVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pCompoundColumnVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCompoundColumnVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Last property in this group; its getter and setter work the same way as those above.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pEllipsesQuadVertexDeclaration {
      set {
        NativeBindings.BRATETORRenderContext_m_pEllipsesQuadVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pEllipsesQuadVertexDeclaration_get(nativeHandle);
        SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
    }
    
    /// <summary>
    /// Method form of the position-color lookup; it calls a native accessor function rather than
    /// the raw member getter, and it checks the handle first.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetPositionColorVertexDeclaration() {
      // Guards against calling native code with a zero handle, which would pass an invalid context
      // pointer.
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        // When swigCMemOwn is set and the handle is zero, the object is treated as disposed and
        // throws ObjectDisposedException with a message from ResourceStrings; each method passes
        // its own resource id.
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37099));
        // With a zero handle and swigCMemOwn not set, the call fails as if a null object had been
        // used.
        throw new System.NullReferenceException();
      }
      // Runs only after the handle check passes, so the native accessor always gets a non-zero
      // context handle.
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetPositionColorVertexDeclaration(nativeHandle);
      // Same mapping as the property getters: zero pointer to null, otherwise a new wrapper each
      // call.
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      // Rethrows any error recorded during the accessor call before the result reaches the caller.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// X2 lookup through its own native accessor, with the same handle guard and error check.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetPositionColorVertexX2Declaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37076));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetPositionColorVertexX2Declaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// X3 lookup; only the native function and the resource id for the disposed message differ from
    /// the other Get methods.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetPositionColorVertexX3Declaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37073));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetPositionColorVertexX3Declaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// X4 lookup, following the same guard, call, wrap and check steps.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetPositionColorVertexX4Declaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37082));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetPositionColorVertexX4Declaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// Textured-color lookup; may return null when the native accessor yields a zero pointer.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetTexturedColorVertexDeclaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37063));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetTexturedColorVertexDeclaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// Lines lookup; the properties above have no lines member, so this method is the only way
    /// shown to reach this declaration.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetLinesVertexDeclaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37056));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetLinesVertexDeclaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// Band lookup through a native accessor, separate from the m_pBandVertexDeclaration property.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetBandVertexDeclaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37069));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetBandVertexDeclaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// Band-strip lookup with the same disposed-versus-null handling as the other Get methods.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetBandStripVertexDeclaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37046));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetBandStripVertexDeclaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
    /// <summary>
    /// Compound-lines lookup; like GetLinesVertexDeclaration it has no matching property here and
    /// follows the same steps.
    /// </summary>
    public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundLinesVertexDeclaration() {
      if (nativeHandle.Handle == System.IntPtr.Zero) {
        if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37043));
        throw new System.NullReferenceException();
      }
      IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetCompoundLinesVertexDeclaration(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
    
  }

}
