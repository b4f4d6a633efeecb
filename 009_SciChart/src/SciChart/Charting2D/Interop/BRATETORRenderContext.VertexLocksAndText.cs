/*
 * Adds vertex locking and text resources to the render context wrapper. Band, rectangle, column
 * and candle vertices each have a Lock method that asks the native context for a given count of
 * vertices. The returned pointer is wrapped in a BRATETORMappedVertexData created with ownership
 * false, and a zero pointer gives null. A matching Unlock call ends the mapping, and sprite
 * vertices have an Unlock here as well. Text textures, text sprites and fonts come back from the
 * native context the same way, wrapped without ownership or as null. Each method checks the handle
 * before the call and rethrows any pending native exception after it.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public partial class BRATETORRenderContext : global::System.IDisposable {

  public void UnlockSpritesVertices() {
    // A zero handle throws ObjectDisposedException if this context owned and freed its object,
    // otherwise NullReferenceException. Every method below uses the same guard.
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37833));
      }
      throw new global::System.NullReferenceException();
    }
    // Ends the native sprite vertex mapping on this context.
    NativeMethods.psx(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Requests room for _uiCount band vertices from the native context.
  /// </summary>
  public BRATETORMappedVertexData LockBandVertices(uint _uiCount) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37810));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.psy(nativeHandle, _uiCount);
    // Ownership false means this wrapper is not told to free the mapped data, and a zero pointer
    // becomes null, so callers must check the result.
    BRATETORMappedVertexData tmp = cPtr == global::System.IntPtr.Zero ? null : new BRATETORMappedVertexData(cPtr, false);
    // The pending-exception check follows the wrapping, so on a native failure the wrapper just
    // built is dropped and the exception is thrown.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Ends the band mapping obtained from LockBandVertices.
  /// </summary>
  public void UnlockBandVertices() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37823));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.psz(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Same pattern for rectangle vertices: _uiCount vertices are requested and the result is null or
  /// a non-owning wrapper.
  /// </summary>
  public BRATETORMappedVertexData LockRectVertices(uint _uiCount) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37816));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.pta(nativeHandle, _uiCount);
    BRATETORMappedVertexData tmp = cPtr == global::System.IntPtr.Zero ? null : new BRATETORMappedVertexData(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Pairs with LockRectVertices.
  /// </summary>
  public void UnlockRectVertices() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37797));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.ptb(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Column vertices follow the same lock-then-unlock pattern.
  /// </summary>
  public BRATETORMappedVertexData LockColumnVertices(uint _uiCount) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37806));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.ptc(nativeHandle, _uiCount);
    BRATETORMappedVertexData tmp = cPtr == global::System.IntPtr.Zero ? null : new BRATETORMappedVertexData(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Pairs with LockColumnVertices.
  /// </summary>
  public void UnlockColumnVertices() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37803));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.ptd(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Candle vertices follow the same pattern; a zero native pointer yields null.
  /// </summary>
  public BRATETORMappedVertexData LockCandleVertices(uint _uiCount) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37780));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.pte(nativeHandle, _uiCount);
    BRATETORMappedVertexData tmp = cPtr == global::System.IntPtr.Zero ? null : new BRATETORMappedVertexData(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Pairs with LockCandleVertices.
  /// </summary>
  public void UnlockCandleVertices() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37777));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.ptf(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Creates a texture of _strText using the font named by the key, with the text and background
  /// colours given as uint values.
  /// </summary>
  public SELLAVEXTexture CreateTextTextureColored(SWIGTYPE_p_BRATETORFontKey _fontCacheKey, string _strText, uint _uicolor, uint _uiBackColor) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37786));
      }
      throw new global::System.NullReferenceException();
    }
    // The string goes through default platform string marshalling, and the font key is passed as
    // its handle.
    global::System.IntPtr cPtr = NativeMethods.ptg(nativeHandle, SWIGTYPE_p_BRATETORFontKey.GetHandleRef(_fontCacheKey), _strText, _uicolor, _uiBackColor);
    SELLAVEXTexture tmp = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Same as CreateTextTextureColored but with no colour arguments.
  /// </summary>
  public SELLAVEXTexture CreateTextTexture(SWIGTYPE_p_BRATETORFontKey _fontCacheKey, string _strText) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37767));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.pth(nativeHandle, SWIGTYPE_p_BRATETORFontKey.GetHandleRef(_fontCacheKey), _strText);
    // The texture wrapper is created without ownership, and a zero pointer returns null.
    SELLAVEXTexture tmp = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Returns text as a sprite rather than a bare texture, wrapped without ownership.
  /// </summary>
  public BRATETORSprite CreateTextSprite(SWIGTYPE_p_BRATETORFontKey _fontCacheKey, string _strText) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37760));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.pti(nativeHandle, SWIGTYPE_p_BRATETORFontKey.GetHandleRef(_fontCacheKey), _strText);
    BRATETORSprite tmp = cPtr == global::System.IntPtr.Zero ? null : new BRATETORSprite(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Looks up the font for the key on the native context and returns it wrapped without ownership,
  /// or null for a zero pointer.
  /// </summary>
  public SWIGTYPE_p_BRATETORFont AquireFont(SWIGTYPE_p_BRATETORFontKey _fontKey) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37773));
      }
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = NativeMethods.ptj(nativeHandle, SWIGTYPE_p_BRATETORFontKey.GetHandleRef(_fontKey));
    SWIGTYPE_p_BRATETORFont tmp = cPtr == global::System.IntPtr.Zero ? null : new SWIGTYPE_p_BRATETORFont(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return tmp;
  }

  /// <summary>
  /// Read once from the native library during type initialization and fixed afterwards.
  /// </summary>
  public static readonly uint s_uiNeutralColor = NativeMethods.pjw();
}

}
