/*
 * Exposes the drawing, clipping, render-state and transform operations of a native render context
 * as managed methods on BRATETORRenderContext. Every method follows the same three steps: refuse
 * to run when nativeHandle holds a zero pointer, forward its arguments to the matching
 * NativeBindings entry point with wrapper objects turned into native pointers or handle
 * references, then rethrow any exception the native call left in NativeBindings.ExceptionState.
 * This part of the class declares no fields, so whatever Translate, PushState, SetClipRect or
 * SetClearColor change is held behind the native handle, not in managed memory. The code shown
 * here imposes no order of calls.
 */
using System;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// C#/C++ wrapper class for BRATETORRenderContext type
    /// </summary>
    public partial class BRATETORRenderContext : IDisposable {

        /// <summary>
        /// Overload that carries a packed float vector. _pafRects goes across as a handle reference
        /// to a float buffer, and _iStartIndex and _iCount are passed exactly as given, with no
        /// check against that buffer here, so native code alone decides how they index it.
        /// </summary>
        public void DrawHeatmap(SWIGTYPE_p_float _pafRects, int _iStartIndex, int _iCount, SELLAVEXTexture _pGradientTexture, SELLAVEXTexture _pHeightsTexture, SELLAVEXVector4 _packedFloatParams) {
            // Zero-handle guard. When swigCMemOwn is set, the wrapper owned its native object, so
            // a zero handle is reported as ObjectDisposedException with a message read from
            // ResourceStrings. Without ownership it throws NullReferenceException instead. Either
            // way, the native entry point is never called with a zero handle.
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(40491));
                }
                throw new global::System.NullReferenceException();
            }
            // Both textures are converted with getCPtr, but the vector uses
            // SELLAVEXVector4.GetCPtr with a capital G. The numbered suffix selects the native
            // overload that takes the extra vector.
            NativeBindings.BRATETORRenderContext_DrawHeatmap__SWIG_0(nativeHandle, SWIGTYPE_p_float.GetHandleRef(_pafRects), _iStartIndex, _iCount, SELLAVEXTexture.getCPtr(_pGradientTexture), SELLAVEXTexture.getCPtr(_pHeightsTexture), SELLAVEXVector4.GetCPtr(_packedFloatParams));
            // A failure inside native code is recorded instead of being thrown across the
            // boundary. This check takes that recorded exception and throws it from this method,
            // so the caller sees a normal managed exception from the call that failed.
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Same as the overload above but without _packedFloatParams. It reaches a separate native
        /// entry point, so whatever the vector carries in the other overload is not supplied at all
        /// here.
        /// </summary>
        public void DrawHeatmap(SWIGTYPE_p_float _pafRects, int _iStartIndex, int _iCount, SELLAVEXTexture _pGradientTexture, SELLAVEXTexture _pHeightsTexture) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(40468));
                }
                throw new global::System.NullReferenceException();
            }
            // Same argument conversions as the first overload, minus the vector.
            NativeBindings.BRATETORRenderContext_DrawHeatmap__SWIG_1(nativeHandle, SWIGTYPE_p_float.GetHandleRef(_pafRects), _iStartIndex, _iCount, SELLAVEXTexture.getCPtr(_pGradientTexture), SELLAVEXTexture.getCPtr(_pHeightsTexture));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The target rectangle is passed as four separate floats in x, y, width, height order. The
        /// heightmap texture and the contour settings each cross as a native pointer, so the
        /// BRATETORContourParams object must still be alive when this call runs.
        /// </summary>
        public void DrawContours(float x, float y, float width, float height, SELLAVEXTexture _pHeightmapTexture, BRATETORContourParams _contourParams) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(40465));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawContours(nativeHandle, x, y, width, height, SELLAVEXTexture.getCPtr(_pHeightmapTexture), BRATETORContourParams.getCPtr(_contourParams));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// _iStartindex and _iCount pass through unchanged and are not checked against the size of
        /// _aVertices here. DrawTrianglesList below has the same parameter list and differs only in
        /// the native entry point it calls.
        /// </summary>
        public void DrawTrianglesStrip(VectorCTVertex _aVertices, int _iStartindex, int _iCount, BRATETORBrush _pBrush) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(40448));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawTrianglesStrip(nativeHandle, VectorCTVertex.getCPtr(_aVertices), _iStartindex, _iCount, BRATETORBrush.getCPtr(_pBrush));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Identical in shape to DrawTrianglesStrip. Swapping one call for the other changes only
        /// which native routine receives the vertex range.
        /// </summary>
        public void DrawTrianglesList(VectorCTVertex _aVertices, int _iStartindex, int _iCount, BRATETORBrush _pBrush) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37366));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawTrianglesList(nativeHandle, VectorCTVertex.getCPtr(_aVertices), _iStartindex, _iCount, BRATETORBrush.getCPtr(_pBrush));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The render mode enum is cast to int because the native entry point takes its numeric
        /// value. Reordering or renumbering eSELLAVEXRenderMode changes what native code receives.
        /// </summary>
        public void DrawPrimitives(VectorCTVertex _aVertices, int _iStartindex, int _iCount, BRATETORBrush _pBrush, eSELLAVEXRenderMode _renderMode) {
            // Apart from the final render-mode argument, the guard, conversions and exception
            // check match the two triangle methods above.
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37369));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawPrimitives(nativeHandle, VectorCTVertex.getCPtr(_aVertices), _iStartindex, _iCount, BRATETORBrush.getCPtr(_pBrush), (int)_renderMode);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// This takes one BRATETORColorTextureVertex wrapper plus a start index and count, so only its
        /// native pointer crosses the boundary.
        /// </summary>
        public void DrawBlurredPrimitives(BRATETORColorTextureVertex _paVertices, int _iStartindex, int _iCount, BRATETORBrush _pBrush, eSELLAVEXRenderMode _renderMode) {
            // The start index and count describe a range relative to that single pointer. This
            // code does no bounds checking, so the caller must keep the range within the native
            // data.
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37359));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawBlurredPrimitives(nativeHandle, BRATETORColorTextureVertex.getCPtr(_paVertices), _iStartindex, _iCount, BRATETORBrush.getCPtr(_pBrush), (int)_renderMode);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The texture crosses as a pointer and the destination area as four floats in x, y, width,
        /// height order, with no rounding or clamping applied here.
        /// </summary>
        public void DrawTexture(SELLAVEXTexture texture, float x, float y, float width, float height) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37352));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawTexture(nativeHandle, SELLAVEXTexture.getCPtr(texture), x, y, width, height);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Unlike the range-based methods, this takes no start index. _uiRectCount is an unsigned
        /// count, so an int converted in an unchecked context keeps its bits: -1 arrives as
        /// 4294967295 rather than failing here.
        /// </summary>
        public void DrawTexturedRects(SELLAVEXTexture texture, SWIGTYPE_p_float _pfData, uint _uiRectCount) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37333));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawTexturedRects(nativeHandle, SELLAVEXTexture.getCPtr(texture), SWIGTYPE_p_float.GetHandleRef(_pfData), _uiRectCount);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Argument order differs from the triangle methods: the brush comes before _iStartindex
        /// and _iCount. Call sites adapted from DrawTrianglesList must reorder their arguments to
        /// match.
        /// </summary>
        public void DrawSprites(VectorTsrv4 _aVertices, BRATETORBrush _pBrush, int _iStartindex, int _iCount) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37286));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawSprites(nativeHandle, VectorTsrv4.getCPtr(_aVertices), BRATETORBrush.getCPtr(_pBrush), _iStartindex, _iCount);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Takes both a brush and a pen, each converted to its own native pointer. The rectangle
        /// buffer and its start and count are handled the same way as in DrawHeatmap.
        /// </summary>
        public void DrawEllipseRects(SWIGTYPE_p_float _pafRects, int _iStartIndex, int _iCount, BRATETORBrush _pBrush, BRATETORPen _pPen) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37279));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_DrawEllipseRects(nativeHandle, SWIGTYPE_p_float.GetHandleRef(_pafRects), _iStartIndex, _iCount, BRATETORBrush.getCPtr(_pBrush), BRATETORPen.getCPtr(_pPen));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The four components go across as floats in red, green, blue, alpha order, unchanged. Any
        /// clamping or range interpretation happens natively.
        /// </summary>
        public void SetClearColor(float _fRed, float _fGreen, float _fBlue, float _fAlpha) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37206));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_SetClearColor(nativeHandle, _fRed, _fGreen, _fBlue, _fAlpha);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Clear passes only the handle and takes no colour argument of its own.
        /// </summary>
        public void Clear() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37203));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_Clear(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The clip rectangle uses unsigned integers, so negative positions cannot be expressed. A
        /// caller casting a negative int, such as an x of -5 in an unchecked context, would send
        /// 4294967291 instead.
        /// </summary>
        public void SetClipRect(uint _uiX, uint _uiY, uint _uiWidth, uint _uiHeight) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37212));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_SetClipRect(nativeHandle, _uiX, _uiY, _uiWidth, _uiHeight);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Takes no arguments, so the blend state it selects cannot be chosen from managed code.
        /// Only the native entry point determines it.
        /// </summary>
        public void SetBlendState() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37209));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_SetBlendState(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Like SetBlendState, this forwards nothing but the handle.
        /// </summary>
        public void SetRasterizerState() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37186));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_SetRasterizerState(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// A separate parameterless entry point from SetRasterizerState. Choosing between the two
        /// is the only control the caller has over rasterizer state here.
        /// </summary>
        public void SetSimpleLinesRasterizerState() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37199));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_SetSimpleLinesRasterizerState(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        public SELLAVEXVector2 GetCurrentTranslation() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37192));
                }
                throw new global::System.NullReferenceException();
            }
            // The false argument marks the returned SELLAVEXVector2 as not owning its native memory, so
            // disposing the wrapper will not free it. The wrapper is created before the exception
            // check, but it is only returned if that check does not throw.
            SELLAVEXVector2 ret = new SELLAVEXVector2(NativeBindings.BRATETORRenderContext_GetCurrentTranslation(nativeHandle), false);
            // If this throws, the wrapper created above is dropped without being returned.
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            return ret;
        }

        /// <summary>
        /// Translation values go across unchanged and nothing is combined in managed code. The
        /// effect of calling Translate then Scale, compared with Scale then Translate, depends
        /// entirely on the native side.
        /// </summary>
        public void Translate(float _fX, float _fY) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37173));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_Translate(nativeHandle, _fX, _fY);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The angle is passed as given. No unit conversion takes place in this method.
        /// </summary>
        public void Rotate(float _fAngle) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37182));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_Rotate(nativeHandle, _fAngle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Separate x and y factors are forwarded unchanged. A factor of zero or a negative value
        /// is not rejected here.
        /// </summary>
        public void Scale(float _fX, float _fY) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37179));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_Scale(nativeHandle, _fX, _fY);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// No push count is kept on the managed side, so nothing here prevents a PopMatrix without
        /// a matching PushMatrix. Any such check can only happen natively.
        /// </summary>
        public void PushMatrix() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37156));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_PushMatrix(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Mirrors PushMatrix: only the handle is forwarded, and any error from an unbalanced call
        /// reaches the caller through the pending-exception check below.
        /// </summary>
        public void PopMatrix() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37153));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_PopMatrix(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The matrix is passed through SELLAVEXMatrix4.GetHandle rather than getCPtr, unlike the other
        /// wrapper arguments in this class.
        /// </summary>
        public void MultMatrix(SELLAVEXMatrix4 _transform) {
            // The guard is identical to the other methods. The difference lies only in how the
            // matrix argument is converted below.
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37162));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_MultMatrix(nativeHandle, SELLAVEXMatrix4.GetHandle(_transform));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Like PushMatrix, this keeps no count in managed code. Balancing PushState with PopState
        /// is left to callers and to native code.
        /// </summary>
        public void PushState() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37143));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_PushState(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Forwards only the handle. A native failure surfaces through the same pending-exception
        /// check used everywhere in this class.
        /// </summary>
        public void PopState() {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37136));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_PopState(nativeHandle);
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Uses SELLAVEXMatrix4.GetHandle, as MultMatrix does, and shares its argument shape. The
        /// two methods differ only in the native entry point they call.
        /// </summary>
        public void SetTransform(SELLAVEXMatrix4 _transform) {
            if (nativeHandle.Handle == IntPtr.Zero) {
                if (swigCMemOwn) {
                    throw new ObjectDisposedException(ResourceStrings.GetString(37149));
                }
                throw new global::System.NullReferenceException();
            }
            NativeBindings.BRATETORRenderContext_SetTransform(nativeHandle, SELLAVEXMatrix4.GetHandle(_transform));
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

    }

}
