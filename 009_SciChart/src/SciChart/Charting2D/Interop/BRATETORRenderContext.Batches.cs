namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The batch draws that VxRenderContext calls: each hands its managed vertex array, pinned for the
/// call, straight to the engine together with the start and count it was given.
/// </summary>
public partial class BRATETORRenderContext {
  public void DrawFillRects(float[] _pafRects, int _iStartIndex, int _iCount, BRATETORBrush _pBrush) {
    NativeBindings.BRATETORRenderContext_DrawFillRects(LiveHandle(), _pafRects, _iStartIndex, _iCount, BRATETORBrush.getCPtr(_pBrush));
    ThrowPendingException();
  }

  public void DrawFilledEllipsesWithPen(float[] _pafCentres, int _iStartIndex, int _iCount, float _fWidth, float _fHeight, BRATETORBrush _pBrush, BRATETORPen _pPen) {
    NativeBindings.BRATETORRenderContext_DrawFilledEllipsesWithPen(LiveHandle(), _pafCentres, _iStartIndex, _iCount, _fWidth, _fHeight, BRATETORBrush.getCPtr(_pBrush), BRATETORPen.getCPtr(_pPen));
    ThrowPendingException();
  }

  public void DrawBandBatch(XyyBandVertex[] _aVertices, int _iCount, BRATETORPen _pPenA, BRATETORPen _pPenB, BRATETORBrush _pBrushP, BRATETORBrush _pBrushN, BRATETORPalette _pPalette) {
    NativeBindings.BRATETORRenderContext_DrawBandBatch(LiveHandle(), _aVertices, _iCount, BRATETORPen.getCPtr(_pPenA), BRATETORPen.getCPtr(_pPenB), BRATETORBrush.getCPtr(_pBrushP), BRATETORBrush.getCPtr(_pBrushN), BRATETORPalette.GetHandleRef(_pPalette));
    ThrowPendingException();
  }

  public void DrawDigitalBandBatch(XyyBandVertex[] _aVertices, int _iCount, BRATETORPen _pPenA, BRATETORPen _pPenB, BRATETORBrush _pBrushP, BRATETORBrush _pBrushN, BRATETORPalette _pPalette) {
    NativeBindings.BRATETORRenderContext_DrawDigitalBandBatch(LiveHandle(), _aVertices, _iCount, BRATETORPen.getCPtr(_pPenA), BRATETORPen.getCPtr(_pPenB), BRATETORBrush.getCPtr(_pBrushP), BRATETORBrush.getCPtr(_pBrushN), BRATETORPalette.GetHandleRef(_pPalette));
    ThrowPendingException();
  }

  /// <summary>
  /// Strips join each vertex to the next; otherwise the vertices pair up into separate segments.
  /// </summary>
  public void DrawLinesBatch(bool _bIsStrips, XyColorVertex[] _aVertices, int _iCount, BRATETORPen _pPen) {
    NativeBindings.BRATETORRenderContext_DrawLinesBatch__SWIG_2(LiveHandle(), _bIsStrips, _aVertices, _iCount, BRATETORPen.getCPtr(_pPen));
    ThrowPendingException();
  }

  public void DrawDigitalLinesBatch(XyColorVertex[] _aVertices, int _iCount, BRATETORPen _pPen) {
    NativeBindings.BRATETORRenderContext_DrawDigitalLinesBatch(LiveHandle(), _aVertices, _iCount, BRATETORPen.getCPtr(_pPen));
    ThrowPendingException();
  }

  /// <summary>
  /// A null NaN pen leaves the segments that touch a NaN point unstroked.
  /// </summary>
  public void DrawNanLinesBatch(XyColorVertex[] _aVertices, int _iCount, BRATETORPen _pPen, BRATETORPen _pNanPen) {
    NativeBindings.BRATETORRenderContext_DrawNanLinesBatch(LiveHandle(), _aVertices, _iCount, BRATETORPen.getCPtr(_pPen), BRATETORPen.getCPtr(_pNanPen));
    ThrowPendingException();
  }

  public void DrawSpritesBatch(XySpriteVertex[] _aVertices, int _iCount, BRATETORSprite _pSprite, SELLAVEXVector2 _vSize, float _fCenterAmount, BRATETORSprite strokeBrush = null) {
    NativeBindings.BRATETORRenderContext_DrawSpritesBatch(LiveHandle(), _aVertices, _iCount, BRATETORSprite.GetHandle(_pSprite), SELLAVEXVector2.getCPtr(_vSize), _fCenterAmount, BRATETORSprite.GetHandle(strokeBrush));
    ThrowPendingException();
  }

  /// <summary>
  /// The flags only matter for OHLC bars: bit 1 hides the open tick, bit 2 the close tick.
  /// </summary>
  public void DrawCandlesBatch(BRATETORCandleType _type, XohlcCandleVertex[] _aVertices, int _iCount, float _fWidth, BRATETORPen _pPenHigh, BRATETORPen _pPenLow, BRATETORBrush _pBrushHigh, BRATETORBrush _pBrushLow, uint _uiFlags = 0) {
    NativeBindings.BRATETORRenderContext_DrawCandlesBatch(LiveHandle(), (int)_type, _aVertices, _iCount, _fWidth, BRATETORPen.getCPtr(_pPenHigh), BRATETORPen.getCPtr(_pPenLow), BRATETORBrush.getCPtr(_pBrushHigh), BRATETORBrush.getCPtr(_pBrushLow), _uiFlags);
    ThrowPendingException();
  }

  public void DrawColumnsBatch(XyColumnVertex[] _aVertices, int _iCount, BRATETORPen _pPen, BRATETORBrush _pBrush, SELLAVEXVector4 _vTextureScaleAndOffset) {
    NativeBindings.BRATETORRenderContext_DrawColumnsBatch(LiveHandle(), _aVertices, _iCount, BRATETORPen.getCPtr(_pPen), BRATETORBrush.getCPtr(_pBrush), SELLAVEXVector4.GetCPtr(_vTextureScaleAndOffset));
    ThrowPendingException();
  }

  /// <summary>
  /// Without anchor offsets the engine keeps its default anchoring.
  /// </summary>
  public void DrawRectsBatch(XyRectVertex[] _aVertices, int _iCount, BRATETORSprite _pSprite, SELLAVEXVector4 _vAnchorOffsets = null) {
    NativeBindings.BRATETORRenderContext_DrawRectsBatch(LiveHandle(), _aVertices, _iCount, BRATETORSprite.GetHandle(_pSprite), SELLAVEXVector4.GetCPtr(_vAnchorOffsets));
    ThrowPendingException();
  }

  public void DrawTrianglesList(XyColorTextureVertex[] _aVertices, int _iStartIndex, int _iCount, BRATETORBrush _pBrush) {
    NativeBindings.BRATETORRenderContext_DrawTrianglesList__SWIG_1(LiveHandle(), _aVertices, _iStartIndex, _iCount, BRATETORBrush.getCPtr(_pBrush));
    ThrowPendingException();
  }

  public void DrawTrianglesListBlurred(XyColorTextureVertex[] _aVertices, int _iStartIndex, int _iCount, BRATETORBrush _pBrush) {
    NativeBindings.BRATETORRenderContext_DrawTrianglesListBlurred(LiveHandle(), _aVertices, _iStartIndex, _iCount, BRATETORBrush.getCPtr(_pBrush));
    ThrowPendingException();
  }

  /// <summary>
  /// The packed parameters carry the colour map's minimum and span in their first two components.
  /// </summary>
  public void DrawShapedHeatmap(XyColorTextureVertex[] _aVertices, int _iStartIndex, int _iCount, SELLAVEXTexture _pGradientTexture, SELLAVEXTexture _pHeightsTexture, SELLAVEXVector4 _packedFloatParams) {
    NativeBindings.BRATETORRenderContext_DrawShapedHeatmap(LiveHandle(), _aVertices, _iStartIndex, _iCount, SELLAVEXTexture.getCPtr(_pGradientTexture), SELLAVEXTexture.getCPtr(_pHeightsTexture), SELLAVEXVector4.GetCPtr(_packedFloatParams));
    ThrowPendingException();
  }

  /// <summary>
  /// A disposed owner throws ObjectDisposedException; a wrapper of a null pointer throws
  /// NullReferenceException, as the other draws of this class do.
  /// </summary>
  private HandleRef LiveHandle() {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(nameof(BRATETORRenderContext));
      throw new NullReferenceException();
    }
    return nativeHandle;
  }

  private static void ThrowPendingException() {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}

}
