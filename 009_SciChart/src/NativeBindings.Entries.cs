/*
 * Declares, as static extern methods on one partial class, the raw entry points through which
 * managed wrapper types create, configure, draw with and release objects that live inside a single
 * native library. Data crosses in three forms: native objects as addresses (IntPtr coming back
 * from constructors and getters, HandleRef going in), scalar members through matching _get/_set
 * export pairs, and bulk vertex or value data as managed arrays or raw buffer pointers. A typical
 * object's life runs from a new_, New or Constructor export that returns its address, through
 * calls that take that address as arg0, to the matching delete_, Delete, Free or Destructor
 * export. The class declares no fields, so all state lives behind the addresses.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

/// <summary>
/// The entry points of the native 2D engine (BrateZaEngine2D) that the engine wrappers call, each
/// declared as its call sites use it: pointers to native objects travel as HandleRef or IntPtr,
/// enumerations as int. The library is not shipped with this build, so each call throws
/// DllNotFoundException.
/// </summary>
internal partial class NativeBindings
{
  /// <summary>
  /// Allocates one native band instance vertex and returns its address as a bare IntPtr. Nothing
  /// here ties that address to a managed owner, so the caller has to wrap it before any other call
  /// and treat IntPtr.Zero as no object. Its release export is the Destructor declared next, which
  /// expects the same address back inside a HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandInstanceVertex_Constructor")]
  public static extern IntPtr BRATETORBandInstanceVertex_Constructor();
  /// <summary>
  /// The HandleRef keeps the wrapper object named in it reachable until this call returns, so it
  /// cannot be finalized while native code is still running on the address. Once this returns the
  /// address is dangling: passing it to any BandInstanceVertex export again, this one included,
  /// hands freed memory to native code.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandInstanceVertex_Destructor")]
  public static extern void BRATETORBandInstanceVertex_Destructor(HandleRef arg0);
  /// <summary>
  /// The m_LerpCoords member comes back as an address rather than as its contents, so reading the
  /// actual coordinates takes a further call through whatever wrapper the caller builds around that
  /// address. The setter below takes the replacement value as a HandleRef, which means the new
  /// value must already exist as a native object before it can be stored.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandInstanceVertex_m_LerpCoords_get")]
  public static extern IntPtr BRATETORBandInstanceVertex_m_LerpCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandInstanceVertex_m_LerpCoords_set")]
  public static extern void BRATETORBandInstanceVertex_m_LerpCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Same shape as the m_LerpCoords pair: address out, HandleRef in. Both parameters of the setter
  /// have the managed type HandleRef, so a call with the vertex and the value swapped still
  /// compiles; nothing at this level checks which native type either address belongs to.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandInstanceVertex_m_PrimitiveCoords_get")]
  public static extern IntPtr BRATETORBandInstanceVertex_m_PrimitiveCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandInstanceVertex_m_PrimitiveCoords_set")]
  public static extern void BRATETORBandInstanceVertex_m_PrimitiveCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// BandStripVertex has three colour-index offset members (A, B and one with no suffix) and,
  /// further down, three positions in the same A, B, unsuffixed pattern. Each is read as an address
  /// and written from a HandleRef, so all six need a native value object on the write side rather
  /// than a plain number.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_ColorIndicesOffsetA_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_ColorIndicesOffsetA_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_ColorIndicesOffsetA_set")]
  public static extern void BRATETORBandStripVertex_m_ColorIndicesOffsetA_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_ColorIndicesOffsetB_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_ColorIndicesOffsetB_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_ColorIndicesOffsetB_set")]
  public static extern void BRATETORBandStripVertex_m_ColorIndicesOffsetB_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The unsuffixed offset is a separate export from the A and B ones, so writing it leaves both
  /// suffixed members as they were, and the other way round.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_ColorIndicesOffset_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_ColorIndicesOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_ColorIndicesOffset_set")]
  public static extern void BRATETORBandStripVertex_m_ColorIndicesOffset_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_LerpCoords_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_LerpCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_LerpCoords_set")]
  public static extern void BRATETORBandStripVertex_m_LerpCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The positions follow the A, B, unsuffixed order of the colour offsets above. This type's own
  /// allocate and release exports appear much later as new_BRATETORBandStripVertex and
  /// delete_BRATETORBandStripVertex, not under the Constructor/Destructor names used for the
  /// instance vertex, and a wrapper must pair the two lowercase exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_PositionA_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_PositionA_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_PositionA_set")]
  public static extern void BRATETORBandStripVertex_m_PositionA_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_PositionB_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_PositionB_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_PositionB_set")]
  public static extern void BRATETORBandStripVertex_m_PositionB_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_Position_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_Position_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_Position_set")]
  public static extern void BRATETORBandStripVertex_m_Position_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// PrimitiveCoords for the strip vertex is a separate export from the instance vertex's
  /// PrimitiveCoords, so an address read from one type's getter belongs to that type's object only.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_PrimitiveCoords_get")]
  public static extern IntPtr BRATETORBandStripVertex_m_PrimitiveCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandStripVertex_m_PrimitiveCoords_set")]
  public static extern void BRATETORBandStripVertex_m_PrimitiveCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Boolean parameters and results cross with no MarshalAs attribute, so the runtime treats each
  /// bool as a four-byte Win32 BOOL: zero reads as false, any nonzero value as true, and a managed
  /// true is sent as 1. The native exports behind these pairs therefore have to use that four-byte
  /// width for both the returned value and the argument.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY1_get")]
  public static extern bool BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY1_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY1_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY1_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// CalculateOffsetsXY and CalculateOffsetsXY1 are separate members with their own get/set
  /// exports; setting one sends nothing for the other, which keeps whatever value the native object
  /// already holds.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY_get")]
  public static extern bool BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// Like every other flag setter on the band args, this one writes one member per call;
  /// configuring a full args object is a sequence of independent calls, each of which has to carry
  /// the same args HandleRef as arg0.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bForceBoundaryValuesClamp_get")]
  public static extern bool BRATETORBandVertexProcessorArgs_m_bForceBoundaryValuesClamp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bForceBoundaryValuesClamp_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_bForceBoundaryValuesClamp_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// ForceShaderMethod appears on the band, bubble, xy colour, column, stacked column and impulse
  /// args as well as on the drawing params types. Each is a separate export tied to its own type,
  /// so a handle to one args type cannot be passed to another type's ForceShaderMethod export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORBandVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// IsDigital is a plain bool member, read and written with the same four-byte conversion as the
  /// other flags.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bIsDigital_get")]
  public static extern bool BRATETORBandVertexProcessorArgs_m_bIsDigital_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bIsDigital_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_bIsDigital_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// The band args name this member m_bVerticalChart, while the column and stacked column args
  /// further down use m_bIsVerticalChart; the two names are separate exports on separate types.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bVerticalChart_get")]
  public static extern bool BRATETORBandVertexProcessorArgs_m_bVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_bVerticalChart_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_bVerticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// m_iNum is a 32-bit signed int on both sides. A managed count above 2147483647 cannot be passed
  /// at all, and a negative value such as -1 goes through unchanged because nothing here checks the
  /// range.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_iNum_get")]
  public static extern int BRATETORBandVertexProcessorArgs_m_iNum_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_iNum_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_iNum_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The X and Y calculator members hold addresses of other native objects. The setter stores an
  /// address taken from a HandleRef, but that HandleRef keeps its wrapper alive only for the
  /// duration of the set call, so the calculator's wrapper must be kept reachable separately for as
  /// long as the args object may use the stored address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORBandVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Same address-out, HandleRef-in shape as m_pXCalc; the Y calculator is set independently, so an
  /// args object can hold one calculator without the other.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORBandVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBandVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORBandVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Takes eight native object addresses and nothing by value. Because every parameter has the same
  /// managed type, the position in the call is the only thing that tells the native side which
  /// object is which, and a reordered call still compiles and runs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleSeriesDrawingProvider_DrawPointsVec")]
  public static extern void BRATETORBubbleSeriesDrawingProvider_DrawPointsVec(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7);
  /// <summary>
  /// Turns one raw address into another. As with the other Upcast exports here, the returned
  /// address may differ from the one passed in, so callers use the result instead of reusing the
  /// input as if it were already the converted pointer.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleSeriesDrawingProvider_SWIGSmartPtrUpcast")]
  public static extern IntPtr BRATETORBubbleSeriesDrawingProvider_SWIGSmartPtrUpcast(IntPtr arg0);
  /// <summary>
  /// The bubble args repeat the ForceShaderMethod and VerticalChart flags of the band args under
  /// their own exports, so each must be set on the bubble args object itself.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORBubbleVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_bVerticalChart_get")]
  public static extern bool BRATETORBubbleVertexProcessorArgs_m_bVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_bVerticalChart_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_bVerticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// A double passes by value as eight bytes. No range is enforced here, so NaN, infinity or a
  /// negative multiplier reach the native member unchanged.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_dZMultiplier_get")]
  public static extern double BRATETORBubbleVertexProcessorArgs_m_dZMultiplier_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_dZMultiplier_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_dZMultiplier_set(HandleRef arg0, double arg1);
  /// <summary>
  /// The bubble args carry both m_iNum and m_iStartOffset as independent ints; nothing in these
  /// declarations checks them against each other.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_iNum_get")]
  public static extern int BRATETORBubbleVertexProcessorArgs_m_iNum_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_iNum_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_iNum_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Start offset and count are separate ints. For example an offset of 100 with a count of 50
  /// describes positions up to 149, but no export here checks that range against any buffer, and a
  /// sum such as 2147483600 + 100 cannot be held in an int at all.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_iStartOffset_get")]
  public static extern int BRATETORBubbleVertexProcessorArgs_m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_iStartOffset_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_iStartOffset_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORBubbleVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORBubbleVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Colours cross as uint, so a managed value written as 0xFF0000FF arrives as 4278190335 with no
  /// sign handling; the byte order of channels inside those four bytes is not stated by these
  /// declarations.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_uiColorDefault_get")]
  public static extern uint BRATETORBubbleVertexProcessorArgs_m_uiColorDefault_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORBubbleVertexProcessorArgs_m_uiColorDefault_set")]
  public static extern void BRATETORBubbleVertexProcessorArgs_m_uiColorDefault_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The candlestick instance vertex has lerp, primitive and two OHLC coordinate members (A and B),
  /// all read as addresses and written from HandleRefs; its allocate and release exports are
  /// new_BRATETORCandleStickInstanceVertex and delete_BRATETORCandleStickInstanceVertex.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_LerpCoords_get")]
  public static extern IntPtr BRATETORCandleStickInstanceVertex_m_LerpCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_LerpCoords_set")]
  public static extern void BRATETORCandleStickInstanceVertex_m_LerpCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// OHLCCoordsA and OHLCCoordsB are distinct members; swapping the two setters stores each value
  /// in the other slot without any error.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_OHLCCoordsA_get")]
  public static extern IntPtr BRATETORCandleStickInstanceVertex_m_OHLCCoordsA_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_OHLCCoordsA_set")]
  public static extern void BRATETORCandleStickInstanceVertex_m_OHLCCoordsA_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_OHLCCoordsB_get")]
  public static extern IntPtr BRATETORCandleStickInstanceVertex_m_OHLCCoordsB_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_OHLCCoordsB_set")]
  public static extern void BRATETORCandleStickInstanceVertex_m_OHLCCoordsB_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_PrimitiveCoords_get")]
  public static extern IntPtr BRATETORCandleStickInstanceVertex_m_PrimitiveCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickInstanceVertex_m_PrimitiveCoords_set")]
  public static extern void BRATETORCandleStickInstanceVertex_m_PrimitiveCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// CandleStickVertex repeats the four coordinate members of the instance vertex under its own
  /// exports and adds a position, two colours and an OHLC value member, so handles from the two
  /// vertex types are not interchangeable.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_LerpCoords_get")]
  public static extern IntPtr BRATETORCandleStickVertex_m_LerpCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_LerpCoords_set")]
  public static extern void BRATETORCandleStickVertex_m_LerpCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_OHLCCoordsA_get")]
  public static extern IntPtr BRATETORCandleStickVertex_m_OHLCCoordsA_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_OHLCCoordsA_set")]
  public static extern void BRATETORCandleStickVertex_m_OHLCCoordsA_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_OHLCCoordsB_get")]
  public static extern IntPtr BRATETORCandleStickVertex_m_OHLCCoordsB_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_OHLCCoordsB_set")]
  public static extern void BRATETORCandleStickVertex_m_OHLCCoordsB_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_PrimitiveCoords_get")]
  public static extern IntPtr BRATETORCandleStickVertex_m_PrimitiveCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_PrimitiveCoords_set")]
  public static extern void BRATETORCandleStickVertex_m_PrimitiveCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Unlike the coordinate members, the X position is a plain float passed by value, so it can be
  /// set directly without first building a native value object. A double narrowed to float loses
  /// precision: 0.1 becomes about 0.100000001490116 when widened back to double.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_fPositionX_get")]
  public static extern float BRATETORCandleStickVertex_m_fPositionX_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_fPositionX_set")]
  public static extern void BRATETORCandleStickVertex_m_fPositionX_set(HandleRef arg0, float arg1);
  /// <summary>
  /// Fill and stroke colour are separate uint members with no alpha or channel handling here; each
  /// is written in full with its own call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_uiFillColor_get")]
  public static extern uint BRATETORCandleStickVertex_m_uiFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_uiFillColor_set")]
  public static extern void BRATETORCandleStickVertex_m_uiFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_uiStrokeColor_get")]
  public static extern uint BRATETORCandleStickVertex_m_uiStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_uiStrokeColor_set")]
  public static extern void BRATETORCandleStickVertex_m_uiStrokeColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The OHLC values come back as an address, so reading the four values takes further calls
  /// through the object at that address; the setter replaces the address with one taken from a
  /// HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_vOHLCValues_get")]
  public static extern IntPtr BRATETORCandleStickVertex_m_vOHLCValues_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleStickVertex_m_vOHLCValues_set")]
  public static extern void BRATETORCandleStickVertex_m_vOHLCValues_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Takes ten HandleRefs and nothing by value. Every argument has the same managed type, so only
  /// the position in the call distinguishes them, and the provider handle goes in arg0 like the
  /// other DrawPointsVec exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandlestickSeriesDrawingProvider_DrawPointsVec")]
  public static extern void BRATETORCandlestickSeriesDrawingProvider_DrawPointsVec(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7, HandleRef arg8, HandleRef arg9);
  /// <summary>
  /// Column drawing params expose the fill brush, lines pen and paletted colours twice: once
  /// through Set exports and once through raw member get/set pairs further down. The two routes are
  /// separate exports; whether a Set export does more than store the address is not visible from
  /// these declarations.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_SetFillBrush")]
  public static extern void BRATETORColumnDrawingParams_SetFillBrush(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_SetLinesPen")]
  public static extern void BRATETORColumnDrawingParams_SetLinesPen(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_SetPalettedColors")]
  public static extern void BRATETORColumnDrawingParams_SetPalettedColors(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The corner radii and the column width are floats, while the viewport sizes and zeroLineY below
  /// are doubles, so values passed to the float setters are narrowed and may read back slightly
  /// different after widening.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_bottomRadius_get")]
  public static extern float BRATETORColumnDrawingParams_bottomRadius_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_bottomRadius_set")]
  public static extern void BRATETORColumnDrawingParams_bottomRadius_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_columnWidth_get")]
  public static extern float BRATETORColumnDrawingParams_columnWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_columnWidth_set")]
  public static extern void BRATETORColumnDrawingParams_columnWidth_set(HandleRef arg0, float arg1);
  /// <summary>
  /// count is a signed int; nothing here relates it to the length of any array the params object
  /// points to.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_count_get")]
  public static extern int BRATETORColumnDrawingParams_count_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_count_set")]
  public static extern void BRATETORColumnDrawingParams_count_set(HandleRef arg0, int arg1);
  /// <summary>
  /// fillBrush_get returns the stored address, not a copy of the brush, so a wrapper built around
  /// it shares the native brush with the params object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_fillBrush_get")]
  public static extern IntPtr BRATETORColumnDrawingParams_fillBrush_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_fillBrush_set")]
  public static extern void BRATETORColumnDrawingParams_fillBrush_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_forceShaderMethod_get")]
  public static extern bool BRATETORColumnDrawingParams_forceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_forceShaderMethod_set")]
  public static extern void BRATETORColumnDrawingParams_forceShaderMethod_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// linesPen follows the same address-out, HandleRef-in shape as fillBrush; the stored address
  /// stays valid only as long as the object it points to does.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_linesPen_get")]
  public static extern IntPtr BRATETORColumnDrawingParams_linesPen_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_linesPen_set")]
  public static extern void BRATETORColumnDrawingParams_linesPen_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The paletted colours member is read as an address and written from a HandleRef, so the colour
  /// list has to exist as a native object before it can be attached.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_m_uaPalettedColors_get")]
  public static extern IntPtr BRATETORColumnDrawingParams_m_uaPalettedColors_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_m_uaPalettedColors_set")]
  public static extern void BRATETORColumnDrawingParams_m_uaPalettedColors_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_topRadius_get")]
  public static extern float BRATETORColumnDrawingParams_topRadius_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_topRadius_set")]
  public static extern void BRATETORColumnDrawingParams_topRadius_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_verticalChart_get")]
  public static extern bool BRATETORColumnDrawingParams_verticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_verticalChart_set")]
  public static extern void BRATETORColumnDrawingParams_verticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// Viewport height and width are doubles here, while ResamplingArgs stores its viewport width as
  /// an int; a width of 1920.5 stays fractional in this member but cannot be expressed in the
  /// resampling one.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_viewportHeight_get")]
  public static extern double BRATETORColumnDrawingParams_viewportHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_viewportHeight_set")]
  public static extern void BRATETORColumnDrawingParams_viewportHeight_set(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_viewportWidth_get")]
  public static extern double BRATETORColumnDrawingParams_viewportWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_viewportWidth_set")]
  public static extern void BRATETORColumnDrawingParams_viewportWidth_set(HandleRef arg0, double arg1);
  /// <summary>
  /// zeroLineY is a double on column and mountain params, a float on the xy column args and a
  /// double on the impulse args; each is its own export on its own type.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_zeroLineY_get")]
  public static extern double BRATETORColumnDrawingParams_zeroLineY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnDrawingParams_zeroLineY_set")]
  public static extern void BRATETORColumnDrawingParams_zeroLineY_set(HandleRef arg0, double arg1);
  /// <summary>
  /// Column instance vertices carry height, lerp and primitive coordinates plus position and
  /// width-height members, all as addresses, and fill and stroke colours as uint values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_HeightCoords_get")]
  public static extern IntPtr BRATETORColumnInstanceVertex_m_HeightCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_HeightCoords_set")]
  public static extern void BRATETORColumnInstanceVertex_m_HeightCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_LerpCoords_get")]
  public static extern IntPtr BRATETORColumnInstanceVertex_m_LerpCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_LerpCoords_set")]
  public static extern void BRATETORColumnInstanceVertex_m_LerpCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_PrimitiveCoords_get")]
  public static extern IntPtr BRATETORColumnInstanceVertex_m_PrimitiveCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_PrimitiveCoords_set")]
  public static extern void BRATETORColumnInstanceVertex_m_PrimitiveCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The two colour members are plain uint values, so unlike the coordinate members they can be
  /// changed without touching any other native object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_uiFillColor_get")]
  public static extern uint BRATETORColumnInstanceVertex_m_uiFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_uiFillColor_set")]
  public static extern void BRATETORColumnInstanceVertex_m_uiFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_uiStrokeColor_get")]
  public static extern uint BRATETORColumnInstanceVertex_m_uiStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_uiStrokeColor_set")]
  public static extern void BRATETORColumnInstanceVertex_m_uiStrokeColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// m_vPosition and m_vWidthHeight are read as addresses and written from HandleRefs like the
  /// coordinate members above.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_vPosition_get")]
  public static extern IntPtr BRATETORColumnInstanceVertex_m_vPosition_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_vPosition_set")]
  public static extern void BRATETORColumnInstanceVertex_m_vPosition_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_vWidthHeight_get")]
  public static extern IntPtr BRATETORColumnInstanceVertex_m_vWidthHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnInstanceVertex_m_vWidthHeight_set")]
  public static extern void BRATETORColumnInstanceVertex_m_vWidthHeight_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// ColumnQuadVertex has only the three coordinate members, each with the same address-out,
  /// HandleRef-in shape as on the instance vertex, but through its own exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnQuadVertex_m_HeightCoords_get")]
  public static extern IntPtr BRATETORColumnQuadVertex_m_HeightCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnQuadVertex_m_HeightCoords_set")]
  public static extern void BRATETORColumnQuadVertex_m_HeightCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnQuadVertex_m_LerpCoords_get")]
  public static extern IntPtr BRATETORColumnQuadVertex_m_LerpCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnQuadVertex_m_LerpCoords_set")]
  public static extern void BRATETORColumnQuadVertex_m_LerpCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnQuadVertex_m_PrimitiveCoords_get")]
  public static extern IntPtr BRATETORColumnQuadVertex_m_PrimitiveCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnQuadVertex_m_PrimitiveCoords_set")]
  public static extern void BRATETORColumnQuadVertex_m_PrimitiveCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Takes seven HandleRefs; as with the other DrawPointsVec exports, argument order is the only
  /// distinction, since all parameters share one managed type.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnSeriesDrawingProvider_DrawPointsVec")]
  public static extern void BRATETORColumnSeriesDrawingProvider_DrawPointsVec(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  /// <summary>
  /// Returns the converted address of a column provider; the result is the value to wrap, not the
  /// input.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnSeriesDrawingProvider_SWIGUpcast")]
  public static extern IntPtr BRATETORColumnSeriesDrawingProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// Mountain params have SetFillBrush, SetLinesPen and SetPalette exports next to raw fillBrush,
  /// linesPen and m_pPalette member pairs; these are separate exports and the declarations do not
  /// show whether the Set forms and the raw setters behave the same.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_SetFillBrush")]
  public static extern void BRATETORMountainDrawingParams_SetFillBrush(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_SetLinesPen")]
  public static extern void BRATETORMountainDrawingParams_SetLinesPen(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_SetPalette")]
  public static extern void BRATETORMountainDrawingParams_SetPalette(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// count is a signed int member, read and written by value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_count_get")]
  public static extern int BRATETORMountainDrawingParams_count_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_count_set")]
  public static extern void BRATETORMountainDrawingParams_count_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_fillBrush_get")]
  public static extern IntPtr BRATETORMountainDrawingParams_fillBrush_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_fillBrush_set")]
  public static extern void BRATETORMountainDrawingParams_fillBrush_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_forceShaderMethod_get")]
  public static extern bool BRATETORMountainDrawingParams_forceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_forceShaderMethod_set")]
  public static extern void BRATETORMountainDrawingParams_forceShaderMethod_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// isDigitalLine and isSmoothColors are bool members with the default four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_isDigitalLine_get")]
  public static extern bool BRATETORMountainDrawingParams_isDigitalLine_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_isDigitalLine_set")]
  public static extern void BRATETORMountainDrawingParams_isDigitalLine_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_isSmoothColors_get")]
  public static extern bool BRATETORMountainDrawingParams_isSmoothColors_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_isSmoothColors_set")]
  public static extern void BRATETORMountainDrawingParams_isSmoothColors_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// lineGaps is read as an address and written from a HandleRef, so the gaps have to exist as a
  /// native object of their own.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_lineGaps_get")]
  public static extern IntPtr BRATETORMountainDrawingParams_lineGaps_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_lineGaps_set")]
  public static extern void BRATETORMountainDrawingParams_lineGaps_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_linesPen_get")]
  public static extern IntPtr BRATETORMountainDrawingParams_linesPen_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_linesPen_set")]
  public static extern void BRATETORMountainDrawingParams_linesPen_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// m_pPalette is the raw member that SetPalette sits beside; writing it directly replaces the
  /// stored address with the one from the HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_m_pPalette_get")]
  public static extern IntPtr BRATETORMountainDrawingParams_m_pPalette_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_m_pPalette_set")]
  public static extern void BRATETORMountainDrawingParams_m_pPalette_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_verticalChart_get")]
  public static extern bool BRATETORMountainDrawingParams_verticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_verticalChart_set")]
  public static extern void BRATETORMountainDrawingParams_verticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// zeroLineY is a double here, passed by value with no range check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_zeroLineY_get")]
  public static extern double BRATETORMountainDrawingParams_zeroLineY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainDrawingParams_zeroLineY_set")]
  public static extern void BRATETORMountainDrawingParams_zeroLineY_set(HandleRef arg0, double arg1);
  /// <summary>
  /// Takes seven HandleRefs, the same shape as the column provider's DrawPointsVec but a separate
  /// export, so each provider type must be called through its own entry.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainSeriesDrawingProvider_DrawPointsVec")]
  public static extern void BRATETORMountainSeriesDrawingProvider_DrawPointsVec(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  /// <summary>
  /// Upcast for the mountain provider; the returned address is the one to wrap.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMountainSeriesDrawingProvider_SWIGUpcast")]
  public static extern IntPtr BRATETORMountainSeriesDrawingProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// SetBrushes and SetPens each take two HandleRefs after the params handle; the params object
  /// also has two brush members (fillUpBrush, fillDownBrush) and two pen members (strokeUpPen,
  /// strokeDownPen), and the declarations do not say which argument lands in which member.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_SetBrushes")]
  public static extern void BRATETOROhlcDrawingParams_SetBrushes(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// SetPalettedColors on the OHLC params is separate from the column and point params exports of
  /// the same name.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_SetPalettedColors")]
  public static extern void BRATETOROhlcDrawingParams_SetPalettedColors(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_SetPens")]
  public static extern void BRATETOROhlcDrawingParams_SetPens(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// candleWidth is a double, unlike the column width, which is a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_candleWidth_get")]
  public static extern double BRATETOROhlcDrawingParams_candleWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_candleWidth_set")]
  public static extern void BRATETOROhlcDrawingParams_candleWidth_set(HandleRef arg0, double arg1);
  /// <summary>
  /// count is a signed int, set by value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_count_get")]
  public static extern int BRATETOROhlcDrawingParams_count_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_count_set")]
  public static extern void BRATETOROhlcDrawingParams_count_set(HandleRef arg0, int arg1);
  /// <summary>
  /// drawAsOhlc is a bool member with the default four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_drawAsOhlc_get")]
  public static extern bool BRATETOROhlcDrawingParams_drawAsOhlc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_drawAsOhlc_set")]
  public static extern void BRATETOROhlcDrawingParams_drawAsOhlc_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// The four brush and pen members each have their own get/set pair, so changing one leaves the
  /// other three as they were.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_fillDownBrush_get")]
  public static extern IntPtr BRATETOROhlcDrawingParams_fillDownBrush_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_fillDownBrush_set")]
  public static extern void BRATETOROhlcDrawingParams_fillDownBrush_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_fillUpBrush_get")]
  public static extern IntPtr BRATETOROhlcDrawingParams_fillUpBrush_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_fillUpBrush_set")]
  public static extern void BRATETOROhlcDrawingParams_fillUpBrush_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_forceShaderMethod_get")]
  public static extern bool BRATETOROhlcDrawingParams_forceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_forceShaderMethod_set")]
  public static extern void BRATETOROhlcDrawingParams_forceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_m_uaPalettedColors_get")]
  public static extern IntPtr BRATETOROhlcDrawingParams_m_uaPalettedColors_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_m_uaPalettedColors_set")]
  public static extern void BRATETOROhlcDrawingParams_m_uaPalettedColors_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_strokeDownPen_get")]
  public static extern IntPtr BRATETOROhlcDrawingParams_strokeDownPen_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_strokeDownPen_set")]
  public static extern void BRATETOROhlcDrawingParams_strokeDownPen_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_strokeUpPen_get")]
  public static extern IntPtr BRATETOROhlcDrawingParams_strokeUpPen_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_strokeUpPen_set")]
  public static extern void BRATETOROhlcDrawingParams_strokeUpPen_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_verticalChart_get")]
  public static extern bool BRATETOROhlcDrawingParams_verticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOROhlcDrawingParams_verticalChart_set")]
  public static extern void BRATETOROhlcDrawingParams_verticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// Reset takes only the params handle and returns nothing; which members it restores is not
  /// visible here, so a caller relying on a particular member value after Reset sets it explicitly.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_Reset")]
  public static extern void BRATETORPointDrawingParams_Reset(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_SetPalettedColors")]
  public static extern void BRATETORPointDrawingParams_SetPalettedColors(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// SetSpriteTexture and SetStrokeMask sit beside raw m_pSpriteTexture and m_pStrokeMask member
  /// pairs; both routes take the texture or mask as a HandleRef to an existing native object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_SetSpriteTexture")]
  public static extern void BRATETORPointDrawingParams_SetSpriteTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_SetStrokeMask")]
  public static extern void BRATETORPointDrawingParams_SetStrokeMask(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// count on the point params is a signed int, like the counts on the other params types.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_count_get")]
  public static extern int BRATETORPointDrawingParams_count_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_count_set")]
  public static extern void BRATETORPointDrawingParams_count_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_forceShaderMethod_get")]
  public static extern bool BRATETORPointDrawingParams_forceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_forceShaderMethod_set")]
  public static extern void BRATETORPointDrawingParams_forceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_m_pSpriteTexture_get")]
  public static extern IntPtr BRATETORPointDrawingParams_m_pSpriteTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_m_pSpriteTexture_set")]
  public static extern void BRATETORPointDrawingParams_m_pSpriteTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_m_pStrokeMask_get")]
  public static extern IntPtr BRATETORPointDrawingParams_m_pStrokeMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_m_pStrokeMask_set")]
  public static extern void BRATETORPointDrawingParams_m_pStrokeMask_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The paletted colours member has the same address-out, HandleRef-in shape as on the column and
  /// OHLC params.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_m_uaPalettedColors_get")]
  public static extern IntPtr BRATETORPointDrawingParams_m_uaPalettedColors_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_m_uaPalettedColors_set")]
  public static extern void BRATETORPointDrawingParams_m_uaPalettedColors_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_verticalChart_get")]
  public static extern bool BRATETORPointDrawingParams_verticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_verticalChart_set")]
  public static extern void BRATETORPointDrawingParams_verticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// zMultiplier is a double here; the bubble args hold their own m_dZMultiplier, and each is set
  /// through its own export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_zMultiplier_get")]
  public static extern double BRATETORPointDrawingParams_zMultiplier_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPointDrawingParams_zMultiplier_set")]
  public static extern void BRATETORPointDrawingParams_zMultiplier_set(HandleRef arg0, double arg1);
  /// <summary>
  /// AddSeriesEffect and RemoveSeriesEffect each take the effect as a HandleRef, while
  /// ClearSeriesEffects takes only the context; the HandleRef keeps the effect's wrapper alive only
  /// for the call, so an effect kept by the context needs its wrapper held elsewhere.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_AddSeriesEffect")]
  public static extern void BRATETORRenderContext_AddSeriesEffect(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Takes a uint after the context, so a managed int must be cast, and a negative value wraps:
  /// (uint)(-3) is 4294967293. The sprite comes back as a raw address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_AquireRegularPolygonSprite")]
  public static extern IntPtr BRATETORRenderContext_AquireRegularPolygonSprite(HandleRef arg0, uint arg1);
  /// <summary>
  /// Each Begin call has two exports: __SWIG_0 takes two HandleRefs after the context and __SWIG_1
  /// takes one. C# overload resolution does not apply across distinct method names, so the caller
  /// picks which native export runs by the name it calls.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginDigitalLines__SWIG_0")]
  public static extern void BRATETORRenderContext_BeginDigitalLines__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginDigitalLines__SWIG_1")]
  public static extern void BRATETORRenderContext_BeginDigitalLines__SWIG_1(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// BeginLinesStrip follows the same two-export pattern as BeginDigitalLines.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginLinesStrip__SWIG_0")]
  public static extern void BRATETORRenderContext_BeginLinesStrip__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginLinesStrip__SWIG_1")]
  public static extern void BRATETORRenderContext_BeginLinesStrip__SWIG_1(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// BeginLines follows the same two-export pattern.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginLines__SWIG_0")]
  public static extern void BRATETORRenderContext_BeginLines__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginLines__SWIG_1")]
  public static extern void BRATETORRenderContext_BeginLines__SWIG_1(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// BeginNanLines follows the same two-export pattern.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginNanLines__SWIG_0")]
  public static extern void BRATETORRenderContext_BeginNanLines__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_BeginNanLines__SWIG_1")]
  public static extern void BRATETORRenderContext_BeginNanLines__SWIG_1(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Clear and ClearSeriesEffects both take only the context handle and are separate exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_Clear")]
  public static extern void BRATETORRenderContext_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_ClearSeriesEffects")]
  public static extern void BRATETORRenderContext_ClearSeriesEffects(HandleRef arg0);
  /// <summary>
  /// Takes a uint, a bool and a HandleRef after the context and returns the texture as a raw
  /// address; the bool is marshaled as a four-byte BOOL.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_CreateGradientTexture")]
  public static extern IntPtr BRATETORRenderContext_CreateGradientTexture(HandleRef arg0, uint arg1, bool arg2, HandleRef arg3);
  /// <summary>
  /// Takes two uints and two HandleRefs after the context; the uint arguments cannot carry negative
  /// sizes, and a cast from a negative int wraps to a very large value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_CreateHeightmapTexture")]
  public static extern IntPtr BRATETORRenderContext_CreateHeightmapTexture(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4);
  /// <summary>
  /// DestroySingleton takes no handle, so it acts on native state reached without any managed
  /// object; wrappers still holding addresses from GetInstance are not notified through this
  /// declaration.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DestroySingleton")]
  public static extern void BRATETORRenderContext_DestroySingleton();
  /// <summary>
  /// The vertices cross as a managed array of XyyBandVertex. When that struct is blittable the
  /// marshaler pins the array and passes the address of element 0 for the duration of the call
  /// only, so native code must be done with the data before it returns. The int after the array is
  /// a separate argument that the marshaler does not derive from the array length, so the caller
  /// keeps the two consistent.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawBandBatch")]
  public static extern void BRATETORRenderContext_DrawBandBatch(HandleRef arg0, XyyBandVertex[] arg1, int arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7);
  /// <summary>
  /// Takes a HandleRef, two ints, a HandleRef and an int after the context; all vertex data goes by
  /// handle here rather than by managed array.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawBlurredPrimitives")]
  public static extern void BRATETORRenderContext_DrawBlurredPrimitives(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4, int arg5);
  /// <summary>
  /// Takes an int, then an XohlcCandleVertex array, an int, a float, four HandleRefs and a uint;
  /// the array is handled like the band array above, pinned for the call and not held afterwards.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawCandlesBatch")]
  public static extern void BRATETORRenderContext_DrawCandlesBatch(HandleRef arg0, int arg1, XohlcCandleVertex[] arg2, int arg3, float arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7, HandleRef arg8, uint arg9);
  /// <summary>
  /// The XyColumnVertex array is passed with an int and three HandleRefs; as with the other batch
  /// exports, the int is not filled in from the array's Length.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawColumnsBatch")]
  public static extern void BRATETORRenderContext_DrawColumnsBatch(HandleRef arg0, XyColumnVertex[] arg1, int arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5);
  /// <summary>
  /// Four floats after the context, then two HandleRefs; the floats are passed by value with no
  /// range check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawContours")]
  public static extern void BRATETORRenderContext_DrawContours(HandleRef arg0, float arg1, float arg2, float arg3, float arg4, HandleRef arg5, HandleRef arg6);
  /// <summary>
  /// The digital band batch has exactly the same managed signature as DrawBandBatch, so only the
  /// export name decides which native drawing path runs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawDigitalBandBatch")]
  public static extern void BRATETORRenderContext_DrawDigitalBandBatch(HandleRef arg0, XyyBandVertex[] arg1, int arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7);
  /// <summary>
  /// Takes an XyColorVertex array, an int and one HandleRef after the context.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawDigitalLinesBatch")]
  public static extern void BRATETORRenderContext_DrawDigitalLinesBatch(HandleRef arg0, XyColorVertex[] arg1, int arg2, HandleRef arg3);
  /// <summary>
  /// Takes a HandleRef and two ints, then two HandleRefs; the rects go by handle rather than as a
  /// managed array.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawEllipseRects")]
  public static extern void BRATETORRenderContext_DrawEllipseRects(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4, HandleRef arg5);
  /// <summary>
  /// A float[] is blittable, so it is pinned and passed without copying; the two ints after it are
  /// independent of the array's Length.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawFillRects")]
  public static extern void BRATETORRenderContext_DrawFillRects(HandleRef arg0, float[] arg1, int arg2, int arg3, HandleRef arg4);
  /// <summary>
  /// Like DrawFillRects, the float array is pinned for the call; the two trailing floats and two
  /// HandleRefs follow the two ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawFilledEllipsesWithPen")]
  public static extern void BRATETORRenderContext_DrawFilledEllipsesWithPen(HandleRef arg0, float[] arg1, int arg2, int arg3, float arg4, float arg5, HandleRef arg6, HandleRef arg7);
  /// <summary>
  /// The two DrawHeatmap exports differ by one trailing HandleRef: __SWIG_0 takes three after the
  /// two ints, __SWIG_1 takes two.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawHeatmap__SWIG_0")]
  public static extern void BRATETORRenderContext_DrawHeatmap__SWIG_0(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawHeatmap__SWIG_1")]
  public static extern void BRATETORRenderContext_DrawHeatmap__SWIG_1(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4, HandleRef arg5);
  /// <summary>
  /// DrawLinesBatch has three exports: __SWIG_0 and __SWIG_1 take an int, a HandleRef and two ints,
  /// with two or one trailing HandleRef respectively, while __SWIG_2 takes a bool and an
  /// XyColorVertex array instead of a handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawLinesBatch__SWIG_0")]
  public static extern void BRATETORRenderContext_DrawLinesBatch__SWIG_0(HandleRef arg0, int arg1, HandleRef arg2, int arg3, int arg4, HandleRef arg5, HandleRef arg6);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawLinesBatch__SWIG_1")]
  public static extern void BRATETORRenderContext_DrawLinesBatch__SWIG_1(HandleRef arg0, int arg1, HandleRef arg2, int arg3, int arg4, HandleRef arg5);
  /// <summary>
  /// In this variant the vertices come as a managed array pinned for the call, and the bool before
  /// it uses the four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawLinesBatch__SWIG_2")]
  public static extern void BRATETORRenderContext_DrawLinesBatch__SWIG_2(HandleRef arg0, bool arg1, XyColorVertex[] arg2, int arg3, HandleRef arg4);
  /// <summary>
  /// Takes an XyColorVertex array, an int and two HandleRefs; the array is pinned for the call
  /// only.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawNanLinesBatch")]
  public static extern void BRATETORRenderContext_DrawNanLinesBatch(HandleRef arg0, XyColorVertex[] arg1, int arg2, HandleRef arg3, HandleRef arg4);
  /// <summary>
  /// Same parameter shape as DrawBlurredPrimitives but a separate export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawPrimitives")]
  public static extern void BRATETORRenderContext_DrawPrimitives(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4, int arg5);
  /// <summary>
  /// Takes an XyRectVertex array, an int and two HandleRefs; the array is pinned for the call only.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawRectsBatch")]
  public static extern void BRATETORRenderContext_DrawRectsBatch(HandleRef arg0, XyRectVertex[] arg1, int arg2, HandleRef arg3, HandleRef arg4);
  /// <summary>
  /// Takes an XyColorTextureVertex array followed by two ints and three HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawShapedHeatmap")]
  public static extern void BRATETORRenderContext_DrawShapedHeatmap(HandleRef arg0, XyColorTextureVertex[] arg1, int arg2, int arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  /// <summary>
  /// Takes two HandleRefs and two ints after the context, with no managed array.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawSprites")]
  public static extern void BRATETORRenderContext_DrawSprites(HandleRef arg0, HandleRef arg1, HandleRef arg2, int arg3, int arg4);
  /// <summary>
  /// Takes an XySpriteVertex array, an int, two HandleRefs, a float and a HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawSpritesBatch")]
  public static extern void BRATETORRenderContext_DrawSpritesBatch(HandleRef arg0, XySpriteVertex[] arg1, int arg2, HandleRef arg3, HandleRef arg4, float arg5, HandleRef arg6);
  /// <summary>
  /// Four floats follow the texture handle, passed by value with no range check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawTexture")]
  public static extern void BRATETORRenderContext_DrawTexture(HandleRef arg0, HandleRef arg1, float arg2, float arg3, float arg4, float arg5);
  /// <summary>
  /// Takes two HandleRefs and a uint after the context.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawTexturedRects")]
  public static extern void BRATETORRenderContext_DrawTexturedRects(HandleRef arg0, HandleRef arg1, HandleRef arg2, uint arg3);
  /// <summary>
  /// DrawTrianglesList appears twice: this export takes the vertices through a HandleRef to a
  /// native object, while DrawTrianglesList__SWIG_1 takes a managed XyColorTextureVertex array;
  /// DrawTrianglesListBlurred also takes the array form.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawTrianglesList")]
  public static extern void BRATETORRenderContext_DrawTrianglesList(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawTrianglesListBlurred")]
  public static extern void BRATETORRenderContext_DrawTrianglesListBlurred(HandleRef arg0, XyColorTextureVertex[] arg1, int arg2, int arg3, HandleRef arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawTrianglesList__SWIG_1")]
  public static extern void BRATETORRenderContext_DrawTrianglesList__SWIG_1(HandleRef arg0, XyColorTextureVertex[] arg1, int arg2, int arg3, HandleRef arg4);
  /// <summary>
  /// The strip form takes the vertices as a HandleRef, like the first DrawTrianglesList export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_DrawTrianglesStrip")]
  public static extern void BRATETORRenderContext_DrawTrianglesStrip(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4);
  /// <summary>
  /// The Get...Declaration exports return addresses of declaration objects held by the context; the
  /// same context also exposes raw m_p...Declaration member pairs further down as separate exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetBandStripVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetBandStripVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetBandVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetBandVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCompoundLinesVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetCompoundLinesVertexDeclaration(HandleRef arg0);
  /// <summary>
  /// The current translation comes back as an address rather than two numbers, so reading it takes
  /// a further call on the returned object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCurrentTranslation")]
  public static extern IntPtr BRATETORRenderContext_GetCurrentTranslation(HandleRef arg0);
  /// <summary>
  /// GetHeight and GetWidth return float, while the TSRWPFTarget exports return width and height as
  /// uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetHeight")]
  public static extern float BRATETORRenderContext_GetHeight(HandleRef arg0);
  /// <summary>
  /// GetInstance takes a HandleRef and returns a raw address that the caller wraps.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetInstance")]
  public static extern IntPtr BRATETORRenderContext_GetInstance(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetLinesVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetLinesVertexDeclaration(HandleRef arg0);
  /// <summary>
  /// PositionColor declarations come in a plain form and X2, X3 and X4 forms, each a separate
  /// export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetPositionColorVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetPositionColorVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetPositionColorVertexX2Declaration")]
  public static extern IntPtr BRATETORRenderContext_GetPositionColorVertexX2Declaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetPositionColorVertexX3Declaration")]
  public static extern IntPtr BRATETORRenderContext_GetPositionColorVertexX3Declaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetPositionColorVertexX4Declaration")]
  public static extern IntPtr BRATETORRenderContext_GetPositionColorVertexX4Declaration(HandleRef arg0);
  /// <summary>
  /// GetSettings returns an address; SetSettings takes the settings as a HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetSettings")]
  public static extern IntPtr BRATETORRenderContext_GetSettings(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetTexturedColorVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetTexturedColorVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetWidth")]
  public static extern float BRATETORRenderContext_GetWidth(HandleRef arg0);
  /// <summary>
  /// The export name here is GethardwareLinesEnabled with a lowercase h, while the setter is
  /// SetHardwareLinesEnabled. The EntryPoint string must match the native export exactly, case
  /// included, so the two spellings cannot be normalised.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GethardwareLinesEnabled")]
  public static extern bool BRATETORRenderContext_GethardwareLinesEnabled(HandleRef arg0);
  /// <summary>
  /// Takes the context and one HandleRef, with no count, so everything the native side reads comes
  /// through that handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_LineVertex2fv")]
  public static extern void BRATETORRenderContext_LineVertex2fv(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// MultMatrix takes the matrix as a HandleRef; PushMatrix and PopMatrix take only the context.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_MultMatrix")]
  public static extern void BRATETORRenderContext_MultMatrix(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// OnFrameBegin and OnFrameEnd take only the context and return nothing, so no per-frame result
  /// comes back through them.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_OnFrameBegin")]
  public static extern void BRATETORRenderContext_OnFrameBegin(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_OnFrameEnd")]
  public static extern void BRATETORRenderContext_OnFrameEnd(HandleRef arg0);
  /// <summary>
  /// PopMatrix and PopState, like their Push counterparts, take no argument besides the context;
  /// nothing in the declarations pairs a Pop with a Push.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_PopMatrix")]
  public static extern void BRATETORRenderContext_PopMatrix(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_PopState")]
  public static extern void BRATETORRenderContext_PopState(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_PushMatrix")]
  public static extern void BRATETORRenderContext_PushMatrix(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_PushState")]
  public static extern void BRATETORRenderContext_PushState(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_RemoveSeriesEffect")]
  public static extern void BRATETORRenderContext_RemoveSeriesEffect(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Rotate takes one float, Scale and Translate two; all are passed by value with no range check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_Rotate")]
  public static extern void BRATETORRenderContext_Rotate(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_Scale")]
  public static extern void BRATETORRenderContext_Scale(HandleRef arg0, float arg1, float arg2);
  /// <summary>
  /// SetAxisDirection takes its argument as a HandleRef, not as a value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetAxisDirection")]
  public static extern void BRATETORRenderContext_SetAxisDirection(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetBandSmoothParams")]
  public static extern void BRATETORRenderContext_SetBandSmoothParams(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// SetBlendMode takes an int, while SetBlendState takes only the context; they are separate
  /// exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetBlendMode")]
  public static extern void BRATETORRenderContext_SetBlendMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetBlendState")]
  public static extern void BRATETORRenderContext_SetBlendState(HandleRef arg0);
  /// <summary>
  /// Four floats after the context, passed by value with no range check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetClearColor")]
  public static extern void BRATETORRenderContext_SetClearColor(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  /// <summary>
  /// SetClipRect takes four uints while SetViewport takes four ints. A negative int cast for
  /// SetClipRect wraps, so (uint)(-1) becomes 4294967295, whereas SetViewport would receive -1
  /// unchanged.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetClipRect")]
  public static extern void BRATETORRenderContext_SetClipRect(HandleRef arg0, uint arg1, uint arg2, uint arg3, uint arg4);
  /// <summary>
  /// The bool is marshaled as a four-byte BOOL.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetHardwareLinesEnabled")]
  public static extern void BRATETORRenderContext_SetHardwareLinesEnabled(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetRasterizerState")]
  public static extern void BRATETORRenderContext_SetRasterizerState(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetSettings")]
  public static extern void BRATETORRenderContext_SetSettings(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// SetShaderAnchorParams and SetBandSmoothParams each take their parameters as a HandleRef to a
  /// native object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetShaderAnchorParams")]
  public static extern void BRATETORRenderContext_SetShaderAnchorParams(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetSimpleLinesRasterizerState")]
  public static extern void BRATETORRenderContext_SetSimpleLinesRasterizerState(HandleRef arg0);
  /// <summary>
  /// SetTexCoordTransform and SetTransform both take a HandleRef after the context and are separate
  /// exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetTexCoordTransform")]
  public static extern void BRATETORRenderContext_SetTexCoordTransform(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetTransform")]
  public static extern void BRATETORRenderContext_SetTransform(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Four ints after the context, passed by value; negative values reach the native side unchanged.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_SetViewport")]
  public static extern void BRATETORRenderContext_SetViewport(HandleRef arg0, int arg1, int arg2, int arg3, int arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_Translate")]
  public static extern void BRATETORRenderContext_Translate(HandleRef arg0, float arg1, float arg2);
  /// <summary>
  /// Returns a bool using the four-byte conversion and takes three HandleRefs after the context.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_UpdateHeightmapTexture")]
  public static extern bool BRATETORRenderContext_UpdateHeightmapTexture(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  /// <summary>
  /// The context exposes many declaration and sampler members as raw get/set pairs. A setter stores
  /// whatever address its HandleRef carries, and these declarations release nothing, so the object
  /// behind the old address stays the concern of whoever owns it.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandCompoundDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pBandCompoundDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandCompoundDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pBandCompoundDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandQuadDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pBandQuadDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandQuadDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pBandQuadDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandStripVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pBandStripVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandStripVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pBandStripVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pBandVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pBandVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pBandVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCandleStickDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCandleStickDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCandleStickDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCandleStickDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCandleStickQuadDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCandleStickQuadDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCandleStickQuadDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCandleStickQuadDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCandleVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCandleVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCandleVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCandleVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// m_pClampSampler and m_pPointClampSampler are separate members with their own pairs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pClampSampler_get")]
  public static extern IntPtr BRATETORRenderContext_m_pClampSampler_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pClampSampler_set")]
  public static extern void BRATETORRenderContext_m_pClampSampler_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The column instance, quad and vertex declarations are three separate members.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pColumnInstanceDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pColumnInstanceDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pColumnInstanceDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pColumnInstanceDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pColumnQuadDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pColumnQuadDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pColumnQuadDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pColumnQuadDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pColumnVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pColumnVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pColumnVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pColumnVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The compound declaration members follow the same address-out, HandleRef-in shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundCandleStickVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCompoundCandleStickVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundCandleStickVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCompoundCandleStickVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundColumnVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCompoundColumnVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundColumnVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCompoundColumnVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundEllipsesDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCompoundEllipsesDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundEllipsesDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCompoundEllipsesDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundRectsDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pCompoundRectsDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pCompoundRectsDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pCompoundRectsDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pEllipsesQuadVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pEllipsesQuadVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pEllipsesQuadVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pEllipsesQuadVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The fixed sprite members come in compound, plain and quad forms, each its own pair.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pFixedSpriteCompoundDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pFixedSpriteCompoundDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pFixedSpriteCompoundDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pFixedSpriteCompoundDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pFixedSpriteDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pFixedSpriteDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pFixedSpriteDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pFixedSpriteDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pFixedSpriteQuadDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pFixedSpriteQuadDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pFixedSpriteQuadDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pFixedSpriteQuadDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pGradientLinesVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pGradientLinesVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pGradientLinesVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pGradientLinesVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The lines members come in compound, quad and vertex forms; GetLinesVertexDeclaration above is
  /// a separate export from m_pLinesVertexDeclaration_get.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pLinesCompoundDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pLinesCompoundDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pLinesCompoundDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pLinesCompoundDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pLinesQuadDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pLinesQuadDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pLinesQuadDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pLinesQuadDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pLinesVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pLinesVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pLinesVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pLinesVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPointClampSampler_get")]
  public static extern IntPtr BRATETORRenderContext_m_pPointClampSampler_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPointClampSampler_set")]
  public static extern void BRATETORRenderContext_m_pPointClampSampler_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The X2, X3 and X4 members mirror the Get...X2/X3/X4 exports above, but reading through the
  /// member getter and the Get export are two separate calls.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclarationX2_get")]
  public static extern IntPtr BRATETORRenderContext_m_pPositionColorVertexDeclarationX2_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclarationX2_set")]
  public static extern void BRATETORRenderContext_m_pPositionColorVertexDeclarationX2_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclarationX3_get")]
  public static extern IntPtr BRATETORRenderContext_m_pPositionColorVertexDeclarationX3_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclarationX3_set")]
  public static extern void BRATETORRenderContext_m_pPositionColorVertexDeclarationX3_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclarationX4_get")]
  public static extern IntPtr BRATETORRenderContext_m_pPositionColorVertexDeclarationX4_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclarationX4_set")]
  public static extern void BRATETORRenderContext_m_pPositionColorVertexDeclarationX4_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pPositionColorVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pPositionColorVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pPositionColorVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pSpriteQuadDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pSpriteQuadDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pSpriteQuadDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pSpriteQuadDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pTexturedColorVertexDeclaration_get")]
  public static extern IntPtr BRATETORRenderContext_m_pTexturedColorVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_m_pTexturedColorVertexDeclaration_set")]
  public static extern void BRATETORRenderContext_m_pTexturedColorVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Seven HandleRefs, the same managed shape as the column and mountain DrawPointsVec but a
  /// separate export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORScatterSeriesDrawingProvider_DrawPointsVec")]
  public static extern void BRATETORScatterSeriesDrawingProvider_DrawPointsVec(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  /// <summary>
  /// The xy colour args hold flags for offsets, NaN gaps, digitising, boundary and viewport
  /// clamping, shader method and vertical chart, each a bool with its own pair.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bCalculateOffsets_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bCalculateOffsets_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bCalculateOffsets_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bCalculateOffsets_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bCloseNaNGaps_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bCloseNaNGaps_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bCloseNaNGaps_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bCloseNaNGaps_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// m_bDigitize is a flag while m_iNumToDigitize below is an int; they are set independently.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bDigitize_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bDigitize_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bDigitize_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bDigitize_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bForceBoundaryValuesClamp_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bForceBoundaryValuesClamp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bForceBoundaryValuesClamp_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bForceBoundaryValuesClamp_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// ForceViewportClamp is separate from ForceBoundaryValuesClamp.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bForceViewportClamp_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bForceViewportClamp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bForceViewportClamp_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bForceViewportClamp_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bVerticalChart_get")]
  public static extern bool BRATETORXyColorVertexProcessorArgs_m_bVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_bVerticalChart_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_bVerticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// The last normal X and Y values are floats, so a double narrowed on set and widened on get may
  /// come back slightly changed.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_fLastNormalXValue_get")]
  public static extern float BRATETORXyColorVertexProcessorArgs_m_fLastNormalXValue_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_fLastNormalXValue_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_fLastNormalXValue_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_fLastNormalYValue_get")]
  public static extern float BRATETORXyColorVertexProcessorArgs_m_fLastNormalYValue_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_fLastNormalYValue_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_fLastNormalYValue_set(HandleRef arg0, float arg1);
  /// <summary>
  /// BeginRepeats and NumToDigitize are signed ints with no range check here.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iBeginRepeats_get")]
  public static extern int BRATETORXyColorVertexProcessorArgs_m_iBeginRepeats_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iBeginRepeats_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_iBeginRepeats_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iNumToDigitize_get")]
  public static extern int BRATETORXyColorVertexProcessorArgs_m_iNumToDigitize_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iNumToDigitize_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_iNumToDigitize_set(HandleRef arg0, int arg1);
  /// <summary>
  /// m_iNum and m_iStartOffset are independent ints, as on the other args types.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iNum_get")]
  public static extern int BRATETORXyColorVertexProcessorArgs_m_iNum_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iNum_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_iNum_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iStartOffset_get")]
  public static extern int BRATETORXyColorVertexProcessorArgs_m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_iStartOffset_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_iStartOffset_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The calculator members hold addresses; the wrappers they come from must stay alive for as long
  /// as the args may use them.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORXyColorVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORXyColorVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The paletted colours member (spelled m_puiPalettetedColors in the export) is read as an
  /// address and written from a HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_puiPalettetedColors_get")]
  public static extern IntPtr BRATETORXyColorVertexProcessorArgs_m_puiPalettetedColors_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_puiPalettetedColors_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_puiPalettetedColors_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The default colour is a uint used when the palette member is not consulted; the declaration
  /// itself sets no default.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_uiColorDefault_get")]
  public static extern uint BRATETORXyColorVertexProcessorArgs_m_uiColorDefault_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColorVertexProcessorArgs_m_uiColorDefault_set")]
  public static extern void BRATETORXyColorVertexProcessorArgs_m_uiColorDefault_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The xy column args have m_bDrawZeroPoints and m_bIsVerticalChart flags; the latter name
  /// differs from m_bVerticalChart on other args.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_bDrawZeroPoints_get")]
  public static extern bool BRATETORXyColumnVertexProcessorArgs_m_bDrawZeroPoints_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_bDrawZeroPoints_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_bDrawZeroPoints_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORXyColumnVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_bIsVerticalChart_get")]
  public static extern bool BRATETORXyColumnVertexProcessorArgs_m_bIsVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_bIsVerticalChart_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_bIsVerticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// Column width and zero line Y are floats on this args type, narrowing any double the caller
  /// holds.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_fColumnWidth_get")]
  public static extern float BRATETORXyColumnVertexProcessorArgs_m_fColumnWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_fColumnWidth_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_fColumnWidth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_fZeroLineY_get")]
  public static extern float BRATETORXyColumnVertexProcessorArgs_m_fZeroLineY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_fZeroLineY_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_fZeroLineY_set(HandleRef arg0, float arg1);
  /// <summary>
  /// This args type uses m_iCount where others use m_iNum; each is a separate export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_iCount_get")]
  public static extern int BRATETORXyColumnVertexProcessorArgs_m_iCount_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_iCount_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_iCount_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_iStartOffset_get")]
  public static extern int BRATETORXyColumnVertexProcessorArgs_m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_iStartOffset_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_iStartOffset_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORXyColumnVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORXyColumnVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Default fill and stroke colours are separate uint members.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_uiDefaultFillColor_get")]
  public static extern uint BRATETORXyColumnVertexProcessorArgs_m_uiDefaultFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_uiDefaultFillColor_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_uiDefaultFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_uiDefaultStrokeColor_get")]
  public static extern uint BRATETORXyColumnVertexProcessorArgs_m_uiDefaultStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyColumnVertexProcessorArgs_m_uiDefaultStrokeColor_set")]
  public static extern void BRATETORXyColumnVertexProcessorArgs_m_uiDefaultStrokeColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The impulse args have their own ForceShaderMethod and VerticalChart flags.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORXyImpulseVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_bVerticalChart_get")]
  public static extern bool BRATETORXyImpulseVertexProcessorArgs_m_bVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_bVerticalChart_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_bVerticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// m_dZeroLineY is a double on the impulse args, unlike the float on the column args.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_dZeroLineY_get")]
  public static extern double BRATETORXyImpulseVertexProcessorArgs_m_dZeroLineY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_dZeroLineY_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_dZeroLineY_set(HandleRef arg0, double arg1);
  /// <summary>
  /// m_iNum and m_iStartOffset on the impulse args are independent ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_iNum_get")]
  public static extern int BRATETORXyImpulseVertexProcessorArgs_m_iNum_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_iNum_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_iNum_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_iStartOffset_get")]
  public static extern int BRATETORXyImpulseVertexProcessorArgs_m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_iStartOffset_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_iStartOffset_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORXyImpulseVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORXyImpulseVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_uiColorDefault_get")]
  public static extern uint BRATETORXyImpulseVertexProcessorArgs_m_uiColorDefault_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyImpulseVertexProcessorArgs_m_uiColorDefault_set")]
  public static extern void BRATETORXyImpulseVertexProcessorArgs_m_uiColorDefault_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The stacked column args repeat the column args members and add m_fSpacing; each is its own
  /// export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_bDrawZeroPoints_get")]
  public static extern bool BRATETORXyStackedColumnVertexProcessorArgs_m_bDrawZeroPoints_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_bDrawZeroPoints_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_bDrawZeroPoints_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORXyStackedColumnVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_bIsVerticalChart_get")]
  public static extern bool BRATETORXyStackedColumnVertexProcessorArgs_m_bIsVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_bIsVerticalChart_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_bIsVerticalChart_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_fColumnWidth_get")]
  public static extern float BRATETORXyStackedColumnVertexProcessorArgs_m_fColumnWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_fColumnWidth_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_fColumnWidth_set(HandleRef arg0, float arg1);
  /// <summary>
  /// m_fSpacing is a float, passed by value with no range check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_fSpacing_get")]
  public static extern float BRATETORXyStackedColumnVertexProcessorArgs_m_fSpacing_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_fSpacing_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_fSpacing_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_iCount_get")]
  public static extern int BRATETORXyStackedColumnVertexProcessorArgs_m_iCount_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_iCount_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_iCount_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_iStartOffset_get")]
  public static extern int BRATETORXyStackedColumnVertexProcessorArgs_m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_iStartOffset_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_iStartOffset_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORXyStackedColumnVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORXyStackedColumnVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultFillColor_get")]
  public static extern uint BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultFillColor_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultStrokeColor_get")]
  public static extern uint BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultStrokeColor_set")]
  public static extern void BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultStrokeColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Returns an int for the resampling mode; the declarations do not name the values it can hold.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BaseResampler_GetResamplingMode")]
  public static extern int BaseResampler_GetResamplingMode(HandleRef arg0);
  /// <summary>
  /// BeginScene, EndScene, IsDeviceLost and StallUntilGPUIsIdle take no arguments, so they act on
  /// native state not reached through any managed handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BeginScene")]
  public static extern void BeginScene();
  /// <summary>
  /// BindTarget takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BindTarget")]
  public static extern void BindTarget(HandleRef arg0);
  /// <summary>
  /// The Resample exports take two HandleRefs and an int and return a raw address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ByteResamplerResample")]
  public static extern IntPtr ByteResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// The XValues search exports take two ints and a double search value and return an int index.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ByteXValues_FindNearestIndexBinarySearch")]
  public static extern int ByteXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  /// <summary>
  /// The FIFO form takes one more int than the plain search, so the two cannot be called with the
  /// same arguments.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ByteXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int ByteXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  /// <summary>
  /// Every XValues family returns element values as double. A 64-bit integer above 2 to the power
  /// 53, such as 9007199254740993, cannot be held exactly in a double and reads back as
  /// 9007199254740992.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ByteXValues_GetDoubleValue")]
  public static extern double ByteXValues_GetDoubleValue(HandleRef arg0, int arg1);
  /// <summary>
  /// Upcast for byte values; the returned address is the one to wrap.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ByteXValues_SWIGUpcast")]
  public static extern IntPtr ByteXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// CanSupportMatrices returns a bool using the four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorCanSupportMatrices")]
  public static extern bool CoordinateCalculatorCanSupportMatrices(HandleRef arg0);
  /// <summary>
  /// GetCoordinate maps one double to another by value, with no handle for output.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetCoordinate")]
  public static extern double CoordinateCalculatorGetCoordinate(HandleRef arg0, double arg1);
  /// <summary>
  /// The output goes to a raw IntPtr buffer that the marshaler neither pins nor bounds-checks. The
  /// caller must point it at memory that stays fixed for the call, such as a fixed block or a
  /// pinned GCHandle, and large enough for what the native side writes given the three ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetCoordinates")]
  public static extern void CoordinateCalculatorGetCoordinates(HandleRef arg0, HandleRef arg1, IntPtr arg2, int arg3, int arg4, int arg5);
  /// <summary>
  /// GetCoordinatesOffset returns a double; GetCoordinatesWithOffset below takes one extra double
  /// after the same arguments as GetCoordinates.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetCoordinatesOffset")]
  public static extern double CoordinateCalculatorGetCoordinatesOffset(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetCoordinatesWithOffset")]
  public static extern void CoordinateCalculatorGetCoordinatesWithOffset(HandleRef arg0, HandleRef arg1, IntPtr arg2, int arg3, int arg4, int arg5, double arg6);
  /// <summary>
  /// GetDataValue maps one double to another by value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetDataValue")]
  public static extern double CoordinateCalculatorGetDataValue(HandleRef arg0, double arg1);
  /// <summary>
  /// The two ref doubles are passed as addresses and written by the native side: after double a =
  /// 0, b = 0; calling with ref a, ref b leaves a and b holding whatever values the native side
  /// stored.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetMatrixParametersDouble")]
  public static extern void CoordinateCalculatorGetMatrixParametersDouble(HandleRef arg0, ref double arg1, ref double arg2);
  /// <summary>
  /// The float form uses ref floats, so the written values are single precision.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetMatrixParametersFloat")]
  public static extern void CoordinateCalculatorGetMatrixParametersFloat(HandleRef arg0, ref float arg1, ref float arg2);
  /// <summary>
  /// GetViewportOffset, GetVisibleMax and GetVisibleMin each return a double.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetViewportOffset")]
  public static extern double CoordinateCalculatorGetViewportOffset(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetVisibleMax")]
  public static extern double CoordinateCalculatorGetVisibleMax(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorGetVisibleMin")]
  public static extern double CoordinateCalculatorGetVisibleMin(HandleRef arg0);
  /// <summary>
  /// Update takes five doubles by value after the calculator handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CoordinateCalculatorUpdate")]
  public static extern void CoordinateCalculatorUpdate(HandleRef arg0, double arg1, double arg2, double arg3, double arg4, double arg5);
  /// <summary>
  /// Takes a HandleRef and two ints, returning the target as a raw address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CreateRenderTarget")]
  public static extern IntPtr CreateRenderTarget(HandleRef arg0, int arg1, int arg2);
  /// <summary>
  /// DateTime X values use the same double-based search and value exports as the other XValues
  /// families.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DateTimeXValues_FindNearestIndexBinarySearch")]
  public static extern int DateTimeXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="DateTimeXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int DateTimeXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="DateTimeXValues_GetDoubleValue")]
  public static extern double DateTimeXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="DateTimeXValues_SWIGUpcast")]
  public static extern IntPtr DateTimeXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// The Delete exports each take one HandleRef and release one object; each must be paired with
  /// its own New export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteArgs")]
  public static extern void DeleteArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteByteResampler")]
  public static extern void DeleteByteResampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteCoordinateCalculator")]
  public static extern void DeleteCoordinateCalculator(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteGpuCapabilities")]
  public static extern void DeleteGpuCapabilities(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteGpuRequirements")]
  public static extern void DeleteGpuRequirements(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteInt16Resampler")]
  public static extern void DeleteInt16Resampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteInt32Resampler")]
  public static extern void DeleteInt32Resampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteInt64Resampler")]
  public static extern void DeleteInt64Resampler(HandleRef arg0);
  /// <summary>
  /// Each pair-handle type has its own Delete export; a handle from one must not be passed to
  /// another's.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteIntDoubleHandle")]
  public static extern void DeleteIntDoubleHandle(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteIntFloatHandle")]
  public static extern void DeleteIntFloatHandle(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteIntLongHandle")]
  public static extern void DeleteIntLongHandle(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteIntTripleHandle")]
  public static extern void DeleteIntTripleHandle(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteIntUIntHandle")]
  public static extern void DeleteIntUIntHandle(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteIntULongHandle")]
  public static extern void DeleteIntULongHandle(HandleRef arg0);
  /// <summary>
  /// NativeHandleOwner2 and NativeHandleOwnerTwo are separate exports, so NewNativeHandleOwner2
  /// pairs with DeleteNativeHandleOwner2 and NewNativeHandleOwnerTwo with
  /// DeleteNativeHandleOwnerTwo.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwner2")]
  public static extern void DeleteNativeHandleOwner2(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwnerFive")]
  public static extern void DeleteNativeHandleOwnerFive(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwnerFour")]
  public static extern void DeleteNativeHandleOwnerFour(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwnerOne")]
  public static extern void DeleteNativeHandleOwnerOne(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwnerSix")]
  public static extern void DeleteNativeHandleOwnerSix(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwnerThree")]
  public static extern void DeleteNativeHandleOwnerThree(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteNativeHandleOwnerTwo")]
  public static extern void DeleteNativeHandleOwnerTwo(HandleRef arg0);
  /// <summary>
  /// DeleteProcessor takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteProcessor")]
  public static extern void DeleteProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteUInt16Resampler")]
  public static extern void DeleteUInt16Resampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteUInt32Resampler")]
  public static extern void DeleteUInt32Resampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DeleteUInt64Resampler")]
  public static extern void DeleteUInt64Resampler(HandleRef arg0);
  /// <summary>
  /// The discontinuous calculator has its own CanSupportMatrices, GetDataValue and
  /// GetMatrixParameters exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DiscontinuousCoordinateCalculator_CanSupportMatrices")]
  public static extern bool DiscontinuousCoordinateCalculator_CanSupportMatrices(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="DiscontinuousCoordinateCalculator_GetDataValue")]
  public static extern double DiscontinuousCoordinateCalculator_GetDataValue(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="DiscontinuousCoordinateCalculator_GetMatrixParameters")]
  public static extern void DiscontinuousCoordinateCalculator_GetMatrixParameters(HandleRef arg0, ref double arg1, ref double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="DiscontinuousCoordinateCalculator_SWIGUpcast")]
  public static extern IntPtr DiscontinuousCoordinateCalculator_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// SetMatrix here takes a HandleRef plus five doubles, while the matrix calculator's SetMatrix
  /// takes six doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DiscontinuousCoordinateCalculator_SetMatrix")]
  public static extern void DiscontinuousCoordinateCalculator_SetMatrix(HandleRef arg0, HandleRef arg1, double arg2, double arg3, double arg4, double arg5, double arg6);
  /// <summary>
  /// DoubleResampler and DoubleResampler2 are separate types with separate Resample, new and delete
  /// exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="DoubleResampler2_Resample")]
  public static extern IntPtr DoubleResampler2_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="DoubleResampler_Resample")]
  public static extern IntPtr DoubleResampler_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="DoubleXValues_FindNearestIndexBinarySearch")]
  public static extern int DoubleXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="DoubleXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int DoubleXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="DoubleXValues_GetDoubleValue")]
  public static extern double DoubleXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="DoubleXValues_SWIGUpcast")]
  public static extern IntPtr DoubleXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// EndScene takes no arguments.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="EndScene")]
  public static extern void EndScene();
  /// <summary>
  /// FloatResampler and FloatResampler2 are separate types.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="FloatResampler2_Resample")]
  public static extern IntPtr FloatResampler2_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="FloatResampler_Resample")]
  public static extern IntPtr FloatResampler_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// The float XValues exports follow the same shape as the other families.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="FloatXValues_FindNearestIndexBinarySearch")]
  public static extern int FloatXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="FloatXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int FloatXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="FloatXValues_GetDoubleValue")]
  public static extern double FloatXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="FloatXValues_SWIGUpcast")]
  public static extern IntPtr FloatXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// Free_ is a third release naming scheme beside delete_ and Delete; each release export must
  /// match its own allocate export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Free_BRATETORBubbleVertexProcessor")]
  public static extern void Free_BRATETORBubbleVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Free_BRATETORBubbleVertexProcessorArgs")]
  public static extern void Free_BRATETORBubbleVertexProcessorArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Free_BRATETORXyColumnVertexProcessorArgs")]
  public static extern void Free_BRATETORXyColumnVertexProcessorArgs(HandleRef arg0);
  /// <summary>
  /// Each IntDouble handle exposes four accessors: FirstInt, FirstDouble, SecondInt and
  /// SecondDouble, each with its own get and set export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntDoubleFirstDouble")]
  public static extern double GetIntDoubleFirstDouble(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntDoubleFirstInt")]
  public static extern int GetIntDoubleFirstInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntDoubleSecondDouble")]
  public static extern double GetIntDoubleSecondDouble(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntDoubleSecondInt")]
  public static extern int GetIntDoubleSecondInt(HandleRef arg0);
  /// <summary>
  /// The IntFloat handle has the same four-accessor layout with floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntFloatFirstFloat")]
  public static extern float GetIntFloatFirstFloat(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntFloatFirstInt")]
  public static extern int GetIntFloatFirstInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntFloatSecondFloat")]
  public static extern float GetIntFloatSecondFloat(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntFloatSecondInt")]
  public static extern int GetIntFloatSecondInt(HandleRef arg0);
  /// <summary>
  /// The IntLong handle has the same layout with 64-bit signed values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntLongFirstInt")]
  public static extern int GetIntLongFirstInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntLongFirstLong")]
  public static extern long GetIntLongFirstLong(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntLongSecondInt")]
  public static extern int GetIntLongSecondInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntLongSecondLong")]
  public static extern long GetIntLongSecondLong(HandleRef arg0);
  /// <summary>
  /// The IntTriple handle has four int accessors, First through Fourth.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntTripleFirstInt")]
  public static extern int GetIntTripleFirstInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntTripleFourthInt")]
  public static extern int GetIntTripleFourthInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntTripleSecondInt")]
  public static extern int GetIntTripleSecondInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntTripleThirdInt")]
  public static extern int GetIntTripleThirdInt(HandleRef arg0);
  /// <summary>
  /// The IntUInt handle has the same layout with uint values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntUIntFirstInt")]
  public static extern int GetIntUIntFirstInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntUIntFirstUInt")]
  public static extern uint GetIntUIntFirstUInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntUIntSecondInt")]
  public static extern int GetIntUIntSecondInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntUIntSecondUInt")]
  public static extern uint GetIntUIntSecondUInt(HandleRef arg0);
  /// <summary>
  /// The IntULong handle has the same layout with 64-bit unsigned values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntULongFirstInt")]
  public static extern int GetIntULongFirstInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntULongFirstULong")]
  public static extern ulong GetIntULongFirstULong(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntULongSecondInt")]
  public static extern int GetIntULongSecondInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GetIntULongSecondULong")]
  public static extern ulong GetIntULongSecondULong(HandleRef arg0);
  /// <summary>
  /// The GPU capability getters return uint or bool; the bools use the four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetAdapterDeviceId")]
  public static extern uint GpuCapabilitiesGetAdapterDeviceId(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetBlacklisted")]
  public static extern bool GpuCapabilitiesGetBlacklisted(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetD3d11Support")]
  public static extern bool GpuCapabilitiesGetD3d11Support(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetD3d9Support")]
  public static extern bool GpuCapabilitiesGetD3d9Support(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetIsSoftware")]
  public static extern bool GpuCapabilitiesGetIsSoftware(HandleRef arg0);
  /// <summary>
  /// A string return is copied into a managed string, and the runtime then frees the native buffer
  /// with CoTaskMemFree, so the native side has to allocate that buffer with CoTaskMemAlloc.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetLogMessages")]
  public static extern string GpuCapabilitiesGetLogMessages(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesGetLowVRam")]
  public static extern bool GpuCapabilitiesGetLowVRam(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetAdapterDeviceId")]
  public static extern void GpuCapabilitiesSetAdapterDeviceId(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetBlacklisted")]
  public static extern void GpuCapabilitiesSetBlacklisted(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetD3d11Support")]
  public static extern void GpuCapabilitiesSetD3d11Support(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetD3d9Support")]
  public static extern void GpuCapabilitiesSetD3d9Support(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetIsSoftware")]
  public static extern void GpuCapabilitiesSetIsSoftware(HandleRef arg0, bool arg1);
  /// <summary>
  /// A string argument is marshaled as a temporary ANSI copy valid only during the call; native
  /// code that keeps the text must copy it.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetLogMessages")]
  public static extern void GpuCapabilitiesSetLogMessages(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilitiesSetLowVRam")]
  public static extern void GpuCapabilitiesSetLowVRam(HandleRef arg0, bool arg1);
  /// <summary>
  /// With the default CharSet.Ansi a char is marshaled as a one-byte native char, so characters
  /// outside the ANSI code page cannot round-trip.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsGetBlDelimiter")]
  public static extern char GpuRequirementsGetBlDelimiter(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsGetBlacklist")]
  public static extern string GpuRequirementsGetBlacklist(HandleRef arg0);
  /// <summary>
  /// The minimum feature level and VRAM threshold are uint values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsGetD3d11MinFeatureLevel")]
  public static extern uint GpuRequirementsGetD3d11MinFeatureLevel(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsGetLowVRamThreshold")]
  public static extern uint GpuRequirementsGetLowVRamThreshold(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsGetSupportBgra")]
  public static extern bool GpuRequirementsGetSupportBgra(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsSetBlDelimiter")]
  public static extern void GpuRequirementsSetBlDelimiter(HandleRef arg0, char arg1);
  /// <summary>
  /// The blacklist string is a temporary ANSI copy valid only during the call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsSetBlacklist")]
  public static extern void GpuRequirementsSetBlacklist(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsSetD3d11MinFeatureLevel")]
  public static extern void GpuRequirementsSetD3d11MinFeatureLevel(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsSetLowVRamThreshold")]
  public static extern void GpuRequirementsSetLowVRamThreshold(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuRequirementsSetSupportBgra")]
  public static extern void GpuRequirementsSetSupportBgra(HandleRef arg0, bool arg1);
  /// <summary>
  /// Takes no arguments and returns a bool using the four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ImageSampler_EnableImageSamplerCaching")]
  public static extern bool ImageSampler_EnableImageSamplerCaching();
  /// <summary>
  /// Int16, Int32 and Int64 resamplers each have their own Resample, New and Delete exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Int16ResamplerResample")]
  public static extern IntPtr Int16ResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Int32ResamplerResample")]
  public static extern IntPtr Int32ResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Int64ResamplerResample")]
  public static extern IntPtr Int64ResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// The [Out] int array is allocated by the caller and filled by the native side. The signature
  /// carries no length, so the native side cannot learn the array size from this call; the caller
  /// must size it to what the native side writes.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="InteropFunctions_CopyToArray")]
  public static extern void InteropFunctions_CopyToArray(HandleRef arg0, [Out] int[] arg1);
  /// <summary>
  /// The vector copy has the same [Out] array shape and the same sizing rule.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="InteropFunctions_CopyVectoriToArray")]
  public static extern void InteropFunctions_CopyVectoriToArray(HandleRef arg0, [Out] int[] arg1);
  /// <summary>
  /// Returns a bool using the four-byte conversion, with no arguments.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="IsDeviceLost")]
  public static extern bool IsDeviceLost();
  /// <summary>
  /// LongLongResampler2 has its own Resample, new and delete exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="LongLongResampler2_Resample")]
  public static extern IntPtr LongLongResampler2_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// Long X values follow the same search and value shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="LongXValues_FindNearestIndexBinarySearch")]
  public static extern int LongXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="LongXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int LongXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="LongXValues_GetDoubleValue")]
  public static extern double LongXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="LongXValues_SWIGUpcast")]
  public static extern IntPtr LongXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// Free takes only the handle; Reset has one- and two-double exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ManagedHandle_Free")]
  public static extern void ManagedHandle_Free(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ManagedHandle_Reset__SWIG_0")]
  public static extern void ManagedHandle_Reset__SWIG_0(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ManagedHandle_Reset__SWIG_1")]
  public static extern void ManagedHandle_Reset__SWIG_1(HandleRef arg0, double arg1, double arg2);
  /// <summary>
  /// The matrix calculator has its own CanSupportMatrices, GetDataValue and GetMatrixParameters
  /// exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="MatrixCoordinateCalculator_CanSupportMatrices")]
  public static extern bool MatrixCoordinateCalculator_CanSupportMatrices(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="MatrixCoordinateCalculator_GetDataValue")]
  public static extern double MatrixCoordinateCalculator_GetDataValue(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="MatrixCoordinateCalculator_GetMatrixParameters")]
  public static extern void MatrixCoordinateCalculator_GetMatrixParameters(HandleRef arg0, ref double arg1, ref double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MatrixCoordinateCalculator_SWIGUpcast")]
  public static extern IntPtr MatrixCoordinateCalculator_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// SetMatrix takes six doubles, the same count as new_MatrixCoordinateCalculator__SWIG_1.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="MatrixCoordinateCalculator_SetMatrix")]
  public static extern void MatrixCoordinateCalculator_SetMatrix(HandleRef arg0, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6);
  /// <summary>
  /// The MinMaxMethod Resample exports follow the two-handle, one-int, address-out shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodChar_Resample")]
  public static extern IntPtr MinMaxMethodChar_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodDouble_Resample")]
  public static extern IntPtr MinMaxMethodDouble_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodFloat_Resample")]
  public static extern IntPtr MinMaxMethodFloat_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodInt_Resample")]
  public static extern IntPtr MinMaxMethodInt_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodSByte_Resample")]
  public static extern IntPtr MinMaxMethodSByte_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodShort_Resample")]
  public static extern IntPtr MinMaxMethodShort_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodUInt_Resample")]
  public static extern IntPtr MinMaxMethodUInt_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="MinMaxMethodUShort_Resample")]
  public static extern IntPtr MinMaxMethodUShort_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// The NativeHandleOwner2 Resample takes two HandleRefs and an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="NativeHandleOwner2Resample")]
  public static extern IntPtr NativeHandleOwner2Resample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// The New exports take no arguments and return a raw address to wrap.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="NewByteResampler")]
  public static extern IntPtr NewByteResampler();
  [DllImport("BrateZaEngine2D", EntryPoint="NewGpuCapabilities")]
  public static extern IntPtr NewGpuCapabilities();
  [DllImport("BrateZaEngine2D", EntryPoint="NewGpuRequirements")]
  public static extern IntPtr NewGpuRequirements();
  [DllImport("BrateZaEngine2D", EntryPoint="NewInt16Resampler")]
  public static extern IntPtr NewInt16Resampler();
  [DllImport("BrateZaEngine2D", EntryPoint="NewInt32Resampler")]
  public static extern IntPtr NewInt32Resampler();
  [DllImport("BrateZaEngine2D", EntryPoint="NewInt64Resampler")]
  public static extern IntPtr NewInt64Resampler();
  [DllImport("BrateZaEngine2D", EntryPoint="NewIntDoubleHandle")]
  public static extern IntPtr NewIntDoubleHandle();
  [DllImport("BrateZaEngine2D", EntryPoint="NewIntFloatHandle")]
  public static extern IntPtr NewIntFloatHandle();
  [DllImport("BrateZaEngine2D", EntryPoint="NewIntLongHandle")]
  public static extern IntPtr NewIntLongHandle();
  [DllImport("BrateZaEngine2D", EntryPoint="NewIntTripleHandle")]
  public static extern IntPtr NewIntTripleHandle();
  [DllImport("BrateZaEngine2D", EntryPoint="NewIntUIntHandle")]
  public static extern IntPtr NewIntUIntHandle();
  [DllImport("BrateZaEngine2D", EntryPoint="NewIntULongHandle")]
  public static extern IntPtr NewIntULongHandle();
  /// <summary>
  /// NewNativeHandleOwner2 is separate from NewNativeHandleOwnerTwo.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwner2")]
  public static extern IntPtr NewNativeHandleOwner2();
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwnerFive")]
  public static extern IntPtr NewNativeHandleOwnerFive();
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwnerFour")]
  public static extern IntPtr NewNativeHandleOwnerFour();
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwnerOne")]
  public static extern IntPtr NewNativeHandleOwnerOne();
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwnerSix")]
  public static extern IntPtr NewNativeHandleOwnerSix();
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwnerThree")]
  public static extern IntPtr NewNativeHandleOwnerThree();
  [DllImport("BrateZaEngine2D", EntryPoint="NewNativeHandleOwnerTwo")]
  public static extern IntPtr NewNativeHandleOwnerTwo();
  [DllImport("BrateZaEngine2D", EntryPoint="NewUInt16Resampler")]
  public static extern IntPtr NewUInt16Resampler();
  [DllImport("BrateZaEngine2D", EntryPoint="NewUInt32Resampler")]
  public static extern IntPtr NewUInt32Resampler();
  [DllImport("BrateZaEngine2D", EntryPoint="NewUInt64Resampler")]
  public static extern IntPtr NewUInt64Resampler();
  /// <summary>
  /// Range X values follow the same search and value shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="RangeXValues_FindNearestIndexBinarySearch")]
  public static extern int RangeXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="RangeXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int RangeXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="RangeXValues_GetDoubleValue")]
  public static extern double RangeXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="RangeXValues_SWIGUpcast")]
  public static extern IntPtr RangeXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// SetRange takes two doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="RangeXValues_SetRange")]
  public static extern void RangeXValues_SetRange(HandleRef arg0, double arg1, double arg2);
  /// <summary>
  /// The Request Upcast exports turn one raw address into another.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="RequestCandlestickSeriesDrawingProvider_SWIGUpcast")]
  public static extern IntPtr RequestCandlestickSeriesDrawingProvider_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="RequestScatterSeriesDrawingProvider_SWIGUpcast")]
  public static extern IntPtr RequestScatterSeriesDrawingProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// ResamplingArgs members are read and written one per call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_Data_get")]
  public static extern int ResamplingArgs_Data_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_Data_set")]
  public static extern void ResamplingArgs_Data_set(HandleRef arg0, int arg1);
  /// <summary>
  /// EndIndex and StartIndex are independent ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_EndIndex_get")]
  public static extern int ResamplingArgs_EndIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_EndIndex_set")]
  public static extern void ResamplingArgs_EndIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// FifoCapacity and IsFifo are set independently.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_FifoCapacity_get")]
  public static extern int ResamplingArgs_FifoCapacity_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_FifoCapacity_set")]
  public static extern void ResamplingArgs_FifoCapacity_set(HandleRef arg0, int arg1);
  /// <summary>
  /// ForceMinMaxForSameValues is a bool member.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ForceMinMaxForSameValues_get")]
  public static extern bool ResamplingArgs_ForceMinMaxForSameValues_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ForceMinMaxForSameValues_set")]
  public static extern void ResamplingArgs_ForceMinMaxForSameValues_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// HasNaN is a bool member.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_HasNaN_get")]
  public static extern bool ResamplingArgs_HasNaN_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_HasNaN_set")]
  public static extern void ResamplingArgs_HasNaN_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// InputBaseIndex is an int member.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_InputBaseIndex_get")]
  public static extern int ResamplingArgs_InputBaseIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_InputBaseIndex_set")]
  public static extern void ResamplingArgs_InputBaseIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_IsFifo_get")]
  public static extern bool ResamplingArgs_IsFifo_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_IsFifo_set")]
  public static extern void ResamplingArgs_IsFifo_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// MaxXInclusive and MinXInclusive are doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_MaxXInclusive_get")]
  public static extern double ResamplingArgs_MaxXInclusive_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_MaxXInclusive_set")]
  public static extern void ResamplingArgs_MaxXInclusive_set(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_MinXInclusive_get")]
  public static extern double ResamplingArgs_MinXInclusive_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_MinXInclusive_set")]
  public static extern void ResamplingArgs_MinXInclusive_set(HandleRef arg0, double arg1);
  /// <summary>
  /// NewDataPointCount is an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_NewDataPointCount_get")]
  public static extern int ResamplingArgs_NewDataPointCount_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_NewDataPointCount_set")]
  public static extern void ResamplingArgs_NewDataPointCount_set(HandleRef arg0, int arg1);
  /// <summary>
  /// ResamplingPrecision is a uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ResamplingPrecision_get")]
  public static extern uint ResamplingArgs_ResamplingPrecision_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ResamplingPrecision_set")]
  public static extern void ResamplingArgs_ResamplingPrecision_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Resampling is an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_Resampling_get")]
  public static extern int ResamplingArgs_Resampling_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_Resampling_set")]
  public static extern void ResamplingArgs_Resampling_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Reset takes only the args handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_Reset")]
  public static extern void ResamplingArgs_Reset(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_StartIndex_get")]
  public static extern int ResamplingArgs_StartIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_StartIndex_set")]
  public static extern void ResamplingArgs_StartIndex_set(HandleRef arg0, int arg1);
  /// <summary>
  /// ViewportWidth is an int here, unlike the double on the column params.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ViewportWidth_get")]
  public static extern int ResamplingArgs_ViewportWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ViewportWidth_set")]
  public static extern void ResamplingArgs_ViewportWidth_set(HandleRef arg0, int arg1);
  /// <summary>
  /// ZeroLineY is a double.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ZeroLineY_get")]
  public static extern double ResamplingArgs_ZeroLineY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingArgs_ZeroLineY_set")]
  public static extern void ResamplingArgs_ZeroLineY_set(HandleRef arg0, double arg1);
  /// <summary>
  /// The ResampleMin exports follow the two-handle, one-int, address-out shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodInt16_ResampleMin")]
  public static extern IntPtr ResamplingMethodInt16_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodInt32_ResampleMin")]
  public static extern IntPtr ResamplingMethodInt32_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodInt64_ResampleMin")]
  public static extern IntPtr ResamplingMethodInt64_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodInt8_ResampleMin")]
  public static extern IntPtr ResamplingMethodInt8_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodUint16_ResampleMin")]
  public static extern IntPtr ResamplingMethodUint16_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodUint32_ResampleMin")]
  public static extern IntPtr ResamplingMethodUint32_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodUint64_ResampleMin")]
  public static extern IntPtr ResamplingMethodUint64_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ResamplingMethodUint8_ResampleMin")]
  public static extern IntPtr ResamplingMethodUint8_ResampleMin(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// SByte X values follow the same shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SByteXValues_FindNearestIndexBinarySearch")]
  public static extern int SByteXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="SByteXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int SByteXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="SByteXValues_GetDoubleValue")]
  public static extern double SByteXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SByteXValues_SWIGUpcast")]
  public static extern IntPtr SByteXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// SCharResampler has its own exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SCharResampler_Resample")]
  public static extern IntPtr SCharResampler_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// Usage is an int; the bind, CPU access and misc flags are uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_Usage_get")]
  public static extern int SELLAVEXBufferDescriptor_m_Usage_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_Usage_set")]
  public static extern void SELLAVEXBufferDescriptor_m_Usage_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiBindFlags_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiBindFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiBindFlags_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiBindFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiMiscFlags_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiMiscFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiMiscFlags_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiMiscFlags_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// SizeInBytes and StructureByteStride are uint, so the largest expressible size is 4294967295
  /// bytes.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiSizeInBytes_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiSizeInBytes_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiSizeInBytes_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiSizeInBytes_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiStructureByteStride_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiStructureByteStride_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBufferDescriptor_m_uiStructureByteStride_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiStructureByteStride_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The engine callbacks take the callbacks handle as arg0.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_GetRenderingPipeline")]
  public static extern IntPtr SELLAVEXEngineCallbacks_GetRenderingPipeline(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnDrawFrame")]
  public static extern void SELLAVEXEngineCallbacks_OnDrawFrame(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnDrawInterface")]
  public static extern void SELLAVEXEngineCallbacks_OnDrawInterface(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnEvent")]
  public static extern void SELLAVEXEngineCallbacks_OnEvent(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnFileSystemInitialized")]
  public static extern void SELLAVEXEngineCallbacks_OnFileSystemInitialized(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnInitEngine")]
  public static extern void SELLAVEXEngineCallbacks_OnInitEngine(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnInitGraphics")]
  public static extern void SELLAVEXEngineCallbacks_OnInitGraphics(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnShutdownEngine")]
  public static extern void SELLAVEXEngineCallbacks_OnShutdownEngine(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// OnTouchDelta takes two floats and an int; OnTouchEvent takes four ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnTouchDelta")]
  public static extern void SELLAVEXEngineCallbacks_OnTouchDelta(HandleRef arg0, float arg1, float arg2, int arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnTouchEvent")]
  public static extern void SELLAVEXEngineCallbacks_OnTouchEvent(HandleRef arg0, int arg1, int arg2, int arg3, int arg4);
  /// <summary>
  /// OnUpdate takes one float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineCallbacks_OnUpdate")]
  public static extern void SELLAVEXEngineCallbacks_OnUpdate(HandleRef arg0, float arg1);
  /// <summary>
  /// The Windows init config exposes a messages handler as an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_MessagesHandler_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_MessagesHandler_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_MessagesHandler_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_MessagesHandler_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The config flags are bools using the four-byte conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bLoadSettings_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bLoadSettings_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bLoadSettings_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bLoadSettings_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bUsingWPF_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bUsingWPF_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bUsingWPF_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bUsingWPF_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// Window and instance handles are set through HandleRef, so a raw handle value must first be
  /// wrapped; the wrapper is kept alive only for that call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hInstance_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_hInstance_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hInstance_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_hInstance_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hParentWnd_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_hParentWnd_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hParentWnd_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_hParentWnd_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hWnd_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_hWnd_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hWnd_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_hWnd_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// IconID and MenuID are ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iIconID_get")]
  public static extern int SELLAVEXEngineInitConfigWindows_m_iIconID_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iIconID_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_iIconID_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iMenuID_get")]
  public static extern int SELLAVEXEngineInitConfigWindows_m_iMenuID_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iMenuID_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_iMenuID_set(HandleRef arg0, int arg1);
  /// <summary>
  /// PreferredDeviceId is a uint despite its i prefix.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_get")]
  public static extern uint SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Path strings are read as copies and written as temporary ANSI copies.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_get")]
  public static extern string SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pWorkingPath_get")]
  public static extern string SELLAVEXEngineInitConfigWindows_m_pWorkingPath_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pWorkingPath_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_pWorkingPath_set(HandleRef arg0, string arg1);
  /// <summary>
  /// MultiSamplingQuality is a uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_get")]
  public static extern uint SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// FatalError takes the interface handle and a temporary ANSI string.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXExcpetionThrowerInterface_FatalError")]
  public static extern void SELLAVEXExcpetionThrowerInterface_FatalError(HandleRef arg0, string arg1);
  /// <summary>
  /// The delegate passed here is kept reachable by the marshaler only for the duration of this
  /// call. If the native side stores the function pointer for later callbacks, the caller must hold
  /// a reference to the delegate for as long as those callbacks can happen.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXExcpetionThrowerInterface_director_connect")]
  public static extern void SELLAVEXExcpetionThrowerInterface_director_connect(HandleRef arg0, global::SciChart.Charting2D.Interop.SELLAVEXExcpetionThrowerInterface.SwigDelegateSELLAVEXExcpetionThrowerInterface_0 arg1);
  /// <summary>
  /// Log takes a string and an int; the string is a temporary ANSI copy.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXLoggerInterface_Log")]
  public static extern void SELLAVEXLoggerInterface_Log(HandleRef arg0, string arg1, int arg2);
  /// <summary>
  /// The logger delegate follows the same lifetime rule as the exception delegate.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXLoggerInterface_director_connect")]
  public static extern void SELLAVEXLoggerInterface_director_connect(HandleRef arg0, global::SciChart.Charting2D.Interop.SELLAVEXLoggerInterface.SwigDelegateSELLAVEXLoggerInterface_0 arg1);
  /// <summary>
  /// The address modes are ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeU_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_AddressModeU_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeU_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_AddressModeU_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeV_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_AddressModeV_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeV_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_AddressModeV_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeW_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_AddressModeW_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeW_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_AddressModeW_set(HandleRef arg0, int arg1);
  /// <summary>
  /// BorderColor is an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_BorderColor_get")]
  public static extern IntPtr SELLAVEXSamplerDescriptor_m_BorderColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_BorderColor_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_BorderColor_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// CompareFunc and the three filters are ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_CompareFunc_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_CompareFunc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_CompareFunc_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_CompareFunc_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_MagFilter_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_MagFilter_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_MagFilter_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_MagFilter_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_MinFilter_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_MinFilter_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_MinFilter_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_MinFilter_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_MipFilter_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_MipFilter_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_MipFilter_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_MipFilter_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The LOD values and bias are floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMaxLod_get")]
  public static extern float SELLAVEXSamplerDescriptor_m_fMaxLod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMaxLod_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_fMaxLod_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMinLod_get")]
  public static extern float SELLAVEXSamplerDescriptor_m_fMinLod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMinLod_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_fMinLod_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMipMapLodBias_get")]
  public static extern float SELLAVEXSamplerDescriptor_m_fMipMapLodBias_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMipMapLodBias_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_fMipMapLodBias_set(HandleRef arg0, float arg1);
  /// <summary>
  /// MaxAnisotropy is a uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_get")]
  public static extern uint SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Activate and RefreshConstant take the effect handle, RefreshConstant with one uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderEffect_Activate")]
  public static extern void SELLAVEXShaderEffect_Activate(HandleRef arg0);
  /// <summary>
  /// Load takes a string, a uint, a HandleRef and a uint after the effect handle, the same order as
  /// the fullest constructor.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderEffect_Load")]
  public static extern void SELLAVEXShaderEffect_Load(HandleRef arg0, string arg1, uint arg2, HandleRef arg3, uint arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderEffect_RefreshConstant")]
  public static extern void SELLAVEXShaderEffect_RefreshConstant(HandleRef arg0, uint arg1);
  /// <summary>
  /// Takes only a bool and no handle, so it applies without any particular effect object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderEffect_SetLazyLoadingEnabled")]
  public static extern void SELLAVEXShaderEffect_SetLazyLoadingEnabled(bool arg0);
  /// <summary>
  /// The ShaderResource members are ints and uints read and written one per call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_Type_get")]
  public static extern int SELLAVEXShaderResource_m_Type_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_Type_set")]
  public static extern void SELLAVEXShaderResource_m_Type_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The name string is read as a copy and written as a temporary ANSI copy.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_acName_get")]
  public static extern string SELLAVEXShaderResource_m_acName_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_acName_set")]
  public static extern void SELLAVEXShaderResource_m_acName_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_iBindSlot_get")]
  public static extern int SELLAVEXShaderResource_m_iBindSlot_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_iBindSlot_set")]
  public static extern void SELLAVEXShaderResource_m_iBindSlot_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_iParentIndex_get")]
  public static extern int SELLAVEXShaderResource_m_iParentIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_iParentIndex_set")]
  public static extern void SELLAVEXShaderResource_m_iParentIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_iRegisterSpace_get")]
  public static extern int SELLAVEXShaderResource_m_iRegisterSpace_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_iRegisterSpace_set")]
  public static extern void SELLAVEXShaderResource_m_iRegisterSpace_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_uiOffset_get")]
  public static extern uint SELLAVEXShaderResource_m_uiOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_uiOffset_set")]
  public static extern void SELLAVEXShaderResource_m_uiOffset_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_uiSizeInBytes_get")]
  public static extern uint SELLAVEXShaderResource_m_uiSizeInBytes_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_uiSizeInBytes_set")]
  public static extern void SELLAVEXShaderResource_m_uiSizeInBytes_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_uiStageUsageFlags_get")]
  public static extern uint SELLAVEXShaderResource_m_uiStageUsageFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXShaderResource_m_uiStageUsageFlags_set")]
  public static extern void SELLAVEXShaderResource_m_uiStageUsageFlags_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The blend descriptor members are ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOp_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_BlendOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOp_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_BlendOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlend_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_DestBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlend_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_DestBlend_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Enabled is read and written as an sbyte, a single byte with no bool conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_Enabled_get")]
  public static extern sbyte SELLAVEXSimpleBlendDescriptor_Enabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_Enabled_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_Enabled_set(HandleRef arg0, sbyte arg1);
  /// <summary>
  /// Fill takes two HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_Fill")]
  public static extern void SELLAVEXSimpleBlendDescriptor_Fill(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlend_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_SrcBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlend_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_SrcBlend_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The texture binding members are ints and a uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iBindSlot_get")]
  public static extern int SELLAVEXTextureBinding_m_iBindSlot_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iBindSlot_set")]
  public static extern void SELLAVEXTextureBinding_m_iBindSlot_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iRegisterSpace_get")]
  public static extern int SELLAVEXTextureBinding_m_iRegisterSpace_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iRegisterSpace_set")]
  public static extern void SELLAVEXTextureBinding_m_iRegisterSpace_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iSamplerBindIndex_get")]
  public static extern int SELLAVEXTextureBinding_m_iSamplerBindIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iSamplerBindIndex_set")]
  public static extern void SELLAVEXTextureBinding_m_iSamplerBindIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iTableIndex_get")]
  public static extern int SELLAVEXTextureBinding_m_iTableIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_iTableIndex_set")]
  public static extern void SELLAVEXTextureBinding_m_iTableIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_uiShaderUsageFlags_get")]
  public static extern uint SELLAVEXTextureBinding_m_uiShaderUsageFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureBinding_m_uiShaderUsageFlags_set")]
  public static extern void SELLAVEXTextureBinding_m_uiShaderUsageFlags_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Absolute4 returns an address, not four floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Absolute4")]
  public static extern IntPtr SELLAVEXVector4_Absolute4(HandleRef arg0);
  /// <summary>
  /// Add takes three HandleRefs and returns nothing.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Add")]
  public static extern void SELLAVEXVector4_Add(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// AddLerp takes three HandleRefs and a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_AddLerp")]
  public static extern void SELLAVEXVector4_AddLerp(HandleRef arg0, HandleRef arg1, HandleRef arg2, float arg3);
  /// <summary>
  /// Assign takes four floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Assign")]
  public static extern void SELLAVEXVector4_Assign(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  /// <summary>
  /// ClosestAxis4, MaxAxis4 and MinAxis4 each return an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_ClosestAxis4")]
  public static extern int SELLAVEXVector4_ClosestAxis4(HandleRef arg0);
  /// <summary>
  /// CreateMatrixFromQuaternion takes two HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_CreateMatrixFromQuaternion")]
  public static extern void SELLAVEXVector4_CreateMatrixFromQuaternion(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// CreateQuaternionFromMatrix takes two HandleRefs and an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_CreateQuaternionFromMatrix")]
  public static extern void SELLAVEXVector4_CreateQuaternionFromMatrix(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// Cross takes three HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Cross")]
  public static extern void SELLAVEXVector4_Cross(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// Dot4 and both Dot exports share one managed signature; only the export name decides which
  /// runs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Dot4")]
  public static extern float SELLAVEXVector4_Dot4(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Dot__SWIG_0")]
  public static extern float SELLAVEXVector4_Dot__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Dot__SWIG_1")]
  public static extern float SELLAVEXVector4_Dot__SWIG_1(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Floor returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Floor")]
  public static extern IntPtr SELLAVEXVector4_Floor(HandleRef arg0);
  /// <summary>
  /// Mag and MagSquared return floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Mag")]
  public static extern float SELLAVEXVector4_Mag(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_MagSquared")]
  public static extern float SELLAVEXVector4_MagSquared(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_MaxAxis4")]
  public static extern int SELLAVEXVector4_MaxAxis4(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_MinAxis4")]
  public static extern int SELLAVEXVector4_MinAxis4(HandleRef arg0);
  /// <summary>
  /// Negate takes only the vector handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Negate")]
  public static extern void SELLAVEXVector4_Negate(HandleRef arg0);
  /// <summary>
  /// Normalize returns a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Normalize")]
  public static extern float SELLAVEXVector4_Normalize(HandleRef arg0);
  /// <summary>
  /// Slerp takes three HandleRefs and a float and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Slerp")]
  public static extern IntPtr SELLAVEXVector4_Slerp(HandleRef arg0, HandleRef arg1, HandleRef arg2, float arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Subtract")]
  public static extern void SELLAVEXVector4_Subtract(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// Zero_get, i_get, j_get and k_get take no handle and each return an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_Zero_get")]
  public static extern IntPtr SELLAVEXVector4_Zero_get();
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_i_get")]
  public static extern IntPtr SELLAVEXVector4_i_get();
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_j_get")]
  public static extern IntPtr SELLAVEXVector4_j_get();
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_k_get")]
  public static extern IntPtr SELLAVEXVector4_k_get();
  /// <summary>
  /// v is read as an address and written from a HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_v_get")]
  public static extern IntPtr SELLAVEXVector4_v_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_v_set")]
  public static extern void SELLAVEXVector4_v_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// w, x, y and z are floats read and written one per call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_w_get")]
  public static extern float SELLAVEXVector4_w_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_w_set")]
  public static extern void SELLAVEXVector4_w_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_x_get")]
  public static extern float SELLAVEXVector4_x_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_x_set")]
  public static extern void SELLAVEXVector4_x_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_y_get")]
  public static extern float SELLAVEXVector4_y_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_y_set")]
  public static extern void SELLAVEXVector4_y_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_z_get")]
  public static extern float SELLAVEXVector4_z_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXVector4_z_set")]
  public static extern void SELLAVEXVector4_z_set(HandleRef arg0, float arg1);
  /// <summary>
  /// The viewport members are uints for size, ints for the top-left corner and floats for depth.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_Height_get")]
  public static extern uint SELLAVEXViewPort_Height_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_Height_set")]
  public static extern void SELLAVEXViewPort_Height_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_MaxDepth_get")]
  public static extern float SELLAVEXViewPort_MaxDepth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_MaxDepth_set")]
  public static extern void SELLAVEXViewPort_MaxDepth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_MinDepth_get")]
  public static extern float SELLAVEXViewPort_MinDepth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_MinDepth_set")]
  public static extern void SELLAVEXViewPort_MinDepth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_TopLeftX_get")]
  public static extern int SELLAVEXViewPort_TopLeftX_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_TopLeftX_set")]
  public static extern void SELLAVEXViewPort_TopLeftX_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_TopLeftY_get")]
  public static extern int SELLAVEXViewPort_TopLeftY_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_TopLeftY_set")]
  public static extern void SELLAVEXViewPort_TopLeftY_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_Width_get")]
  public static extern uint SELLAVEXViewPort_Width_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXViewPort_Width_set")]
  public static extern void SELLAVEXViewPort_Width_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Sample1D takes a handle and two ints and returns an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Sample1D")]
  public static extern int Sample1D(HandleRef arg0, int arg1, int arg2);
  /// <summary>
  /// The scaled calculator has its own matrix exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ScaledCoordinateCalculator_CanSupportMatrices")]
  public static extern bool ScaledCoordinateCalculator_CanSupportMatrices(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ScaledCoordinateCalculator_GetDataValue")]
  public static extern double ScaledCoordinateCalculator_GetDataValue(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ScaledCoordinateCalculator_GetMatrixParameters")]
  public static extern void ScaledCoordinateCalculator_GetMatrixParameters(HandleRef arg0, ref double arg1, ref double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ScaledCoordinateCalculator_SWIGUpcast")]
  public static extern IntPtr ScaledCoordinateCalculator_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ScaledCoordinateCalculator_SetMatrix")]
  public static extern void ScaledCoordinateCalculator_SetMatrix(HandleRef arg0, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6);
  /// <summary>
  /// Sequence X values follow the same search shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SequenceXValues_FindNearestIndexBinarySearch")]
  public static extern int SequenceXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="SequenceXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int SequenceXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="SequenceXValues_GetDoubleValue")]
  public static extern double SequenceXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SequenceXValues_SWIGUpcast")]
  public static extern IntPtr SequenceXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// SetSequenceRange takes two doubles and two ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SequenceXValues_SetSequenceRange")]
  public static extern void SequenceXValues_SetSequenceRange(HandleRef arg0, double arg1, double arg2, int arg3, int arg4);
  /// <summary>
  /// The Set exports for pair handles each write one slot.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntDoubleFirstDouble")]
  public static extern void SetIntDoubleFirstDouble(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntDoubleFirstInt")]
  public static extern void SetIntDoubleFirstInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntDoubleSecondDouble")]
  public static extern void SetIntDoubleSecondDouble(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntDoubleSecondInt")]
  public static extern void SetIntDoubleSecondInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntFloatFirstFloat")]
  public static extern void SetIntFloatFirstFloat(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntFloatFirstInt")]
  public static extern void SetIntFloatFirstInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntFloatSecondFloat")]
  public static extern void SetIntFloatSecondFloat(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntFloatSecondInt")]
  public static extern void SetIntFloatSecondInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntLongFirstInt")]
  public static extern void SetIntLongFirstInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntLongFirstLong")]
  public static extern void SetIntLongFirstLong(HandleRef arg0, long arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntLongSecondInt")]
  public static extern void SetIntLongSecondInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntLongSecondLong")]
  public static extern void SetIntLongSecondLong(HandleRef arg0, long arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntTripleFirstInt")]
  public static extern void SetIntTripleFirstInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntTripleFourthInt")]
  public static extern void SetIntTripleFourthInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntTripleSecondInt")]
  public static extern void SetIntTripleSecondInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntTripleThirdInt")]
  public static extern void SetIntTripleThirdInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntUIntFirstInt")]
  public static extern void SetIntUIntFirstInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntUIntFirstUInt")]
  public static extern void SetIntUIntFirstUInt(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntUIntSecondInt")]
  public static extern void SetIntUIntSecondInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntUIntSecondUInt")]
  public static extern void SetIntUIntSecondUInt(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntULongFirstInt")]
  public static extern void SetIntULongFirstInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntULongFirstULong")]
  public static extern void SetIntULongFirstULong(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntULongSecondInt")]
  public static extern void SetIntULongSecondInt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SetIntULongSecondULong")]
  public static extern void SetIntULongSecondULong(HandleRef arg0, ulong arg1);
  /// <summary>
  /// Takes no arguments.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="StallUntilGPUIsIdle")]
  public static extern void StallUntilGPUIsIdle();
  /// <summary>
  /// The WPF target exports take the target handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_Bind")]
  public static extern void TSRWPFTarget_Bind(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_GetHeight")]
  public static extern uint TSRWPFTarget_GetHeight(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_GetRenderingPipeline")]
  public static extern IntPtr TSRWPFTarget_GetRenderingPipeline(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_GetSurface")]
  public static extern IntPtr TSRWPFTarget_GetSurface(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_GetWidth")]
  public static extern uint TSRWPFTarget_GetWidth(HandleRef arg0);
  /// <summary>
  /// ReadPixelsData writes into a raw IntPtr buffer that the marshaler neither pins nor
  /// bounds-checks, so the caller must supply fixed memory of enough size.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_ReadPixelsData")]
  public static extern void TSRWPFTarget_ReadPixelsData(HandleRef arg0, IntPtr arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_ResolveFinalImage")]
  public static extern void TSRWPFTarget_ResolveFinalImage(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget_SetRenderingPipeline")]
  public static extern void TSRWPFTarget_SetRenderingPipeline(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The target constructor takes a HandleRef and two uints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="TSRWPFTarget__SWIG_0")]
  public static extern IntPtr TSRWPFTarget__SWIG_0(HandleRef arg0, uint arg1, uint arg2);
  /// <summary>
  /// TimeSpan X values follow the same shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="TimeSpanXValues_FindNearestIndexBinarySearch")]
  public static extern int TimeSpanXValues_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="TimeSpanXValues_FindNearestIndexBinarySearchInFifoData")]
  public static extern int TimeSpanXValues_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="TimeSpanXValues_GetDoubleValue")]
  public static extern double TimeSpanXValues_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="TimeSpanXValues_SWIGUpcast")]
  public static extern IntPtr TimeSpanXValues_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// Shutdown takes no arguments.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="TwisterEngineShutdown")]
  public static extern void TwisterEngineShutdown();
  /// <summary>
  /// Init takes two uints, a bool and a temporary ANSI string, and returns a bool.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="TwisterInitEngine")]
  public static extern bool TwisterInitEngine(uint arg0, uint arg1, bool arg2, string arg3);
  /// <summary>
  /// The UChar, UInt and UShort resamplers each have their own exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="UCharResampler_Resample")]
  public static extern IntPtr UCharResampler_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="UInt16ResamplerResample")]
  public static extern IntPtr UInt16ResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="UInt32ResamplerResample")]
  public static extern IntPtr UInt32ResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="UInt64ResamplerResample")]
  public static extern IntPtr UInt64ResamplerResample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ULongLongResampler_Resample")]
  public static extern IntPtr ULongLongResampler_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="UShortResampler_Resample")]
  public static extern IntPtr UShortResampler_Resample(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// The base XValuesProvider has search and value exports but no Upcast.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="XValuesProvider_FindNearestIndexBinarySearch")]
  public static extern int XValuesProvider_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="XValuesProvider_FindNearestIndexBinarySearchInFifoData")]
  public static extern int XValuesProvider_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="XValuesProvider_GetDoubleValue")]
  public static extern double XValuesProvider_GetDoubleValue(HandleRef arg0, int arg1);
  /// <summary>
  /// The delete_ exports each take one HandleRef and must match their own new_ export.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORBandStripVertex")]
  public static extern void delete_BRATETORBandStripVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORBandVertexProcessor")]
  public static extern void delete_BRATETORBandVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORBandVertexProcessorArgs")]
  public static extern void delete_BRATETORBandVertexProcessorArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORBubbleSeriesDrawingProvider")]
  public static extern void delete_BRATETORBubbleSeriesDrawingProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORCandleStickInstanceVertex")]
  public static extern void delete_BRATETORCandleStickInstanceVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORCandleStickVertex")]
  public static extern void delete_BRATETORCandleStickVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORCandleVertexProcessor")]
  public static extern void delete_BRATETORCandleVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORCandlestickSeriesDrawingProvider")]
  public static extern void delete_BRATETORCandlestickSeriesDrawingProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColumnDrawingParams")]
  public static extern void delete_BRATETORColumnDrawingParams(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColumnInstanceVertex")]
  public static extern void delete_BRATETORColumnInstanceVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColumnQuadVertex")]
  public static extern void delete_BRATETORColumnQuadVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColumnSeriesDrawingProvider")]
  public static extern void delete_BRATETORColumnSeriesDrawingProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColumnVertexProcessor")]
  public static extern void delete_BRATETORColumnVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORMountainDrawingParams")]
  public static extern void delete_BRATETORMountainDrawingParams(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORMountainSeriesDrawingProvider")]
  public static extern void delete_BRATETORMountainSeriesDrawingProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETOROhlcDrawingParams")]
  public static extern void delete_BRATETOROhlcDrawingParams(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORPointDrawingParams")]
  public static extern void delete_BRATETORPointDrawingParams(HandleRef arg0);
  /// <summary>
  /// delete_BRATETORRenderContext is separate from DestroySingleton.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORRenderContext")]
  public static extern void delete_BRATETORRenderContext(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORScatterSeriesDrawingProvider")]
  public static extern void delete_BRATETORScatterSeriesDrawingProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyColorTextureVertexProcessor")]
  public static extern void delete_BRATETORXyColorTextureVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyColorVertexProcessor")]
  public static extern void delete_BRATETORXyColorVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyColorVertexProcessorArgs")]
  public static extern void delete_BRATETORXyColorVertexProcessorArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyImpulseVertexProcessorArgs")]
  public static extern void delete_BRATETORXyImpulseVertexProcessorArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyStackedColumnVertexProcessorArgs")]
  public static extern void delete_BRATETORXyStackedColumnVertexProcessorArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyTextureVertexProcessor")]
  public static extern void delete_BRATETORXyTextureVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXyVertexProcessor")]
  public static extern void delete_BRATETORXyVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ByteXValues")]
  public static extern void delete_ByteXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_DateTimeXValues")]
  public static extern void delete_DateTimeXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_DiscontinuousCoordinateCalculator")]
  public static extern void delete_DiscontinuousCoordinateCalculator(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_DoubleResampler")]
  public static extern void delete_DoubleResampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_DoubleResampler2")]
  public static extern void delete_DoubleResampler2(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_DoubleXValues")]
  public static extern void delete_DoubleXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_FloatResampler")]
  public static extern void delete_FloatResampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_FloatResampler2")]
  public static extern void delete_FloatResampler2(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_FloatXValues")]
  public static extern void delete_FloatXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_LongLongResampler2")]
  public static extern void delete_LongLongResampler2(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_LongXValues")]
  public static extern void delete_LongXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MatrixCoordinateCalculator")]
  public static extern void delete_MatrixCoordinateCalculator(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodChar")]
  public static extern void delete_MinMaxMethodChar(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodDouble")]
  public static extern void delete_MinMaxMethodDouble(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodFloat")]
  public static extern void delete_MinMaxMethodFloat(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodInt")]
  public static extern void delete_MinMaxMethodInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodSByte")]
  public static extern void delete_MinMaxMethodSByte(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodShort")]
  public static extern void delete_MinMaxMethodShort(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodUInt")]
  public static extern void delete_MinMaxMethodUInt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_MinMaxMethodUShort")]
  public static extern void delete_MinMaxMethodUShort(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_RangeXValues")]
  public static extern void delete_RangeXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingArgs")]
  public static extern void delete_ResamplingArgs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodInt16")]
  public static extern void delete_ResamplingMethodInt16(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodInt32")]
  public static extern void delete_ResamplingMethodInt32(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodInt64")]
  public static extern void delete_ResamplingMethodInt64(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodInt8")]
  public static extern void delete_ResamplingMethodInt8(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodUint16")]
  public static extern void delete_ResamplingMethodUint16(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodUint32")]
  public static extern void delete_ResamplingMethodUint32(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodUint64")]
  public static extern void delete_ResamplingMethodUint64(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ResamplingMethodUint8")]
  public static extern void delete_ResamplingMethodUint8(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SByteXValues")]
  public static extern void delete_SByteXValues(HandleRef arg0);
  /// <summary>
  /// delete_SCRTWPFInterop pairs with new_SCRTWPFInterop.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SCRTWPFInterop")]
  public static extern void delete_SCRTWPFInterop(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SCharResampler")]
  public static extern void delete_SCharResampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXBufferDescriptor")]
  public static extern void delete_SELLAVEXBufferDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXEngineCallbacks")]
  public static extern void delete_SELLAVEXEngineCallbacks(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXEngineInitConfigWindows")]
  public static extern void delete_SELLAVEXEngineInitConfigWindows(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXExcpetionThrowerInterface")]
  public static extern void delete_SELLAVEXExcpetionThrowerInterface(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXLoggerInterface")]
  public static extern void delete_SELLAVEXLoggerInterface(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXSamplerDescriptor")]
  public static extern void delete_SELLAVEXSamplerDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXShaderEffect")]
  public static extern void delete_SELLAVEXShaderEffect(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXShaderResource")]
  public static extern void delete_SELLAVEXShaderResource(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXSimpleBlendDescriptor")]
  public static extern void delete_SELLAVEXSimpleBlendDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXTextureBinding")]
  public static extern void delete_SELLAVEXTextureBinding(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXVector4")]
  public static extern void delete_SELLAVEXVector4(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXViewPort")]
  public static extern void delete_SELLAVEXViewPort(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ScaledCoordinateCalculator")]
  public static extern void delete_ScaledCoordinateCalculator(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SequenceXValues")]
  public static extern void delete_SequenceXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_TSRWPFTarget")]
  public static extern void delete_TSRWPFTarget(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_TimeSpanXValues")]
  public static extern void delete_TimeSpanXValues(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_UCharResampler")]
  public static extern void delete_UCharResampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ULongLongResampler")]
  public static extern void delete_ULongLongResampler(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_UShortResampler")]
  public static extern void delete_UShortResampler(HandleRef arg0);
  /// <summary>
  /// delete_XValuesProvider is separate from the typed provider deletes.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_XValuesProvider")]
  public static extern void delete_XValuesProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_intXValuesProvider")]
  public static extern void delete_intXValuesProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_shortXValuesProvider")]
  public static extern void delete_shortXValuesProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_uintXValuesProvider")]
  public static extern void delete_uintXValuesProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ulongXValuesProvider")]
  public static extern void delete_ulongXValuesProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_ushortXValuesProvider")]
  public static extern void delete_ushortXValuesProvider(HandleRef arg0);
  /// <summary>
  /// The int provider follows the same shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="intXValuesProvider_FindNearestIndexBinarySearch")]
  public static extern int intXValuesProvider_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="intXValuesProvider_FindNearestIndexBinarySearchInFifoData")]
  public static extern int intXValuesProvider_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="intXValuesProvider_GetDoubleValue")]
  public static extern double intXValuesProvider_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="intXValuesProvider_SWIGUpcast")]
  public static extern IntPtr intXValuesProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// These member exports carry no type prefix, so the declaration does not say which native type
  /// arg0 must point to.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="m_bForceShaderMethod_get")]
  public static extern bool m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_bForceShaderMethod_set")]
  public static extern void m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_bIsVerticalChart_get")]
  public static extern bool m_bIsVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_bIsVerticalChart_set")]
  public static extern void m_bIsVerticalChart_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_fY1Line_get")]
  public static extern float m_fY1Line_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_fY1Line_set")]
  public static extern void m_fY1Line_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_fYLine_get")]
  public static extern float m_fYLine_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_fYLine_set")]
  public static extern void m_fYLine_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_iCount_get")]
  public static extern int m_iCount_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_iCount_set")]
  public static extern void m_iCount_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_iStartOffset_get")]
  public static extern int m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_iStartOffset_set")]
  public static extern void m_iStartOffset_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_pXCalc_get")]
  public static extern IntPtr m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_pXCalc_set")]
  public static extern void m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_pYCalc_get")]
  public static extern IntPtr m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_pYCalc_set")]
  public static extern void m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_uiDefaultFillColor_get")]
  public static extern uint m_uiDefaultFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_uiDefaultFillColor_set")]
  public static extern void m_uiDefaultFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="m_uiDefaultStrokeColor_get")]
  public static extern uint m_uiDefaultStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="m_uiDefaultStrokeColor_set")]
  public static extern void m_uiDefaultStrokeColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The new_ exports return raw addresses to wrap.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORBandStripVertex")]
  public static extern IntPtr new_BRATETORBandStripVertex();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORBandVertexProcessor")]
  public static extern IntPtr new_BRATETORBandVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORBandVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORBandVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORBubbleSeriesDrawingProvider")]
  public static extern IntPtr new_BRATETORBubbleSeriesDrawingProvider();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORBubbleVertexProcessor")]
  public static extern IntPtr new_BRATETORBubbleVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORBubbleVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORBubbleVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORCandleStickInstanceVertex")]
  public static extern IntPtr new_BRATETORCandleStickInstanceVertex();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORCandleStickVertex")]
  public static extern IntPtr new_BRATETORCandleStickVertex();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORCandleVertexProcessor")]
  public static extern IntPtr new_BRATETORCandleVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORCandlestickSeriesDrawingProvider")]
  public static extern IntPtr new_BRATETORCandlestickSeriesDrawingProvider();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnDrawingParams")]
  public static extern IntPtr new_BRATETORColumnDrawingParams();
  /// <summary>
  /// Two column instance vertex constructors: one with no arguments, one with two floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnInstanceVertex__SWIG_0")]
  public static extern IntPtr new_BRATETORColumnInstanceVertex__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnInstanceVertex__SWIG_1")]
  public static extern IntPtr new_BRATETORColumnInstanceVertex__SWIG_1(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnQuadVertex")]
  public static extern IntPtr new_BRATETORColumnQuadVertex();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnSeriesDrawingProvider")]
  public static extern IntPtr new_BRATETORColumnSeriesDrawingProvider();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnVertexProcessor")]
  public static extern IntPtr new_BRATETORColumnVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORMountainDrawingParams")]
  public static extern IntPtr new_BRATETORMountainDrawingParams();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORMountainSeriesDrawingProvider")]
  public static extern IntPtr new_BRATETORMountainSeriesDrawingProvider();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETOROhlcDrawingParams")]
  public static extern IntPtr new_BRATETOROhlcDrawingParams();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPointDrawingParams")]
  public static extern IntPtr new_BRATETORPointDrawingParams();
  /// <summary>
  /// The render context constructor takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORRenderContext")]
  public static extern IntPtr new_BRATETORRenderContext(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORScatterSeriesDrawingProvider")]
  public static extern IntPtr new_BRATETORScatterSeriesDrawingProvider();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORStripeVertexProcessor")]
  public static extern IntPtr new_BRATETORStripeVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORStripeVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORStripeVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyColorTextureVertexProcessor")]
  public static extern IntPtr new_BRATETORXyColorTextureVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyColorVertexProcessor")]
  public static extern IntPtr new_BRATETORXyColorVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyColorVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORXyColorVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyColumnVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORXyColumnVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyImpulseVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORXyImpulseVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyStackedColumnVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORXyStackedColumnVertexProcessorArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyTextureVertexProcessor")]
  public static extern IntPtr new_BRATETORXyTextureVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXyVertexProcessor")]
  public static extern IntPtr new_BRATETORXyVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ByteXValues")]
  public static extern IntPtr new_ByteXValues();
  /// <summary>
  /// The data-taking constructor takes a raw IntPtr and an int; the memory is not pinned by the
  /// marshaler.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_ByteXValues__SWIG_1")]
  public static extern IntPtr new_ByteXValues__SWIG_1(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_DateTimeXValues")]
  public static extern IntPtr new_DateTimeXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_DateTimeXValues__SWIG_1")]
  public static extern IntPtr new_DateTimeXValues__SWIG_1(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_DiscontinuousCoordinateCalculator__SWIG_0")]
  public static extern IntPtr new_DiscontinuousCoordinateCalculator__SWIG_0();
  /// <summary>
  /// The discontinuous constructor takes a HandleRef and five doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_DiscontinuousCoordinateCalculator__SWIG_1")]
  public static extern IntPtr new_DiscontinuousCoordinateCalculator__SWIG_1(HandleRef arg0, double arg1, double arg2, double arg3, double arg4, double arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="new_DoubleResampler")]
  public static extern IntPtr new_DoubleResampler();
  [DllImport("BrateZaEngine2D", EntryPoint="new_DoubleResampler2")]
  public static extern IntPtr new_DoubleResampler2();
  [DllImport("BrateZaEngine2D", EntryPoint="new_DoubleXValues")]
  public static extern IntPtr new_DoubleXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_DoubleXValues__SWIG_1")]
  public static extern IntPtr new_DoubleXValues__SWIG_1(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_FloatResampler")]
  public static extern IntPtr new_FloatResampler();
  [DllImport("BrateZaEngine2D", EntryPoint="new_FloatResampler2")]
  public static extern IntPtr new_FloatResampler2();
  [DllImport("BrateZaEngine2D", EntryPoint="new_FloatXValues")]
  public static extern IntPtr new_FloatXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_FloatXValues__SWIG_1")]
  public static extern IntPtr new_FloatXValues__SWIG_1(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_LongLongResampler2")]
  public static extern IntPtr new_LongLongResampler2();
  [DllImport("BrateZaEngine2D", EntryPoint="new_LongXValues")]
  public static extern IntPtr new_LongXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_LongXValues__SWIG_1")]
  public static extern IntPtr new_LongXValues__SWIG_1(IntPtr arg0, int arg1);
  /// <summary>
  /// ManagedHandle has a no-argument constructor and one taking an IntPtr and an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_ManagedHandle__SWIG_0")]
  public static extern IntPtr new_ManagedHandle__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ManagedHandle__SWIG_1")]
  public static extern IntPtr new_ManagedHandle__SWIG_1(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_MatrixCoordinateCalculator__SWIG_0")]
  public static extern IntPtr new_MatrixCoordinateCalculator__SWIG_0();
  /// <summary>
  /// The matrix constructor takes six doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_MatrixCoordinateCalculator__SWIG_1")]
  public static extern IntPtr new_MatrixCoordinateCalculator__SWIG_1(double arg0, double arg1, double arg2, double arg3, double arg4, double arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodChar")]
  public static extern IntPtr new_MinMaxMethodChar();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodDouble")]
  public static extern IntPtr new_MinMaxMethodDouble();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodFloat")]
  public static extern IntPtr new_MinMaxMethodFloat();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodInt")]
  public static extern IntPtr new_MinMaxMethodInt();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodSByte")]
  public static extern IntPtr new_MinMaxMethodSByte();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodShort")]
  public static extern IntPtr new_MinMaxMethodShort();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodUInt")]
  public static extern IntPtr new_MinMaxMethodUInt();
  [DllImport("BrateZaEngine2D", EntryPoint="new_MinMaxMethodUShort")]
  public static extern IntPtr new_MinMaxMethodUShort();
  /// <summary>
  /// NativeRange takes two IntPtrs and an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_NativeRange__SWIG_1")]
  public static extern IntPtr new_NativeRange__SWIG_1(IntPtr arg0, IntPtr arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="new_RangeXValues")]
  public static extern IntPtr new_RangeXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingArgs")]
  public static extern IntPtr new_ResamplingArgs();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodInt16__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodInt16__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodInt32__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodInt32__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodInt64__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodInt64__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodInt8__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodInt8__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodUint16__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodUint16__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodUint32__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodUint32__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodUint64__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodUint64__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ResamplingMethodUint8__SWIG_0")]
  public static extern IntPtr new_ResamplingMethodUint8__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SByteXValues")]
  public static extern IntPtr new_SByteXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SByteXValues__SWIG_1")]
  public static extern IntPtr new_SByteXValues__SWIG_1(IntPtr arg0, int arg1);
  /// <summary>
  /// new_SCRTWPFInterop takes no arguments.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_SCRTWPFInterop")]
  public static extern IntPtr new_SCRTWPFInterop();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SCharResampler")]
  public static extern IntPtr new_SCharResampler();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXBufferDescriptor")]
  public static extern IntPtr new_SELLAVEXBufferDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXEngineInitConfigWindows")]
  public static extern IntPtr new_SELLAVEXEngineInitConfigWindows();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXExcpetionThrowerInterface")]
  public static extern IntPtr new_SELLAVEXExcpetionThrowerInterface();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXLoggerInterface")]
  public static extern IntPtr new_SELLAVEXLoggerInterface();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXSamplerDescriptor")]
  public static extern IntPtr new_SELLAVEXSamplerDescriptor();
  /// <summary>
  /// Five ShaderEffect constructors, each dropping the last parameter of the one before.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_0")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_0(string arg0, uint arg1, HandleRef arg2, uint arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_1")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_1(string arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_2")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_2(string arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_3")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_3(string arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_4")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_4();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXShaderResource")]
  public static extern IntPtr new_SELLAVEXShaderResource();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXSimpleBlendDescriptor")]
  public static extern IntPtr new_SELLAVEXSimpleBlendDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXTextureBinding")]
  public static extern IntPtr new_SELLAVEXTextureBinding();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXVector4__SWIG_0")]
  public static extern IntPtr new_SELLAVEXVector4__SWIG_0();
  /// <summary>
  /// Three Vector4 constructors: no arguments, four floats, or a HandleRef and a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXVector4__SWIG_1")]
  public static extern IntPtr new_SELLAVEXVector4__SWIG_1(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXVector4__SWIG_2")]
  public static extern IntPtr new_SELLAVEXVector4__SWIG_2(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXViewPort")]
  public static extern IntPtr new_SELLAVEXViewPort();
  /// <summary>
  /// The viewport constructor takes two ints, two uints and two floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXViewPort__SWIG_1")]
  public static extern IntPtr new_SELLAVEXViewPort__SWIG_1(int arg0, int arg1, uint arg2, uint arg3, float arg4, float arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="new_ScaledCoordinateCalculator__SWIG_0")]
  public static extern IntPtr new_ScaledCoordinateCalculator__SWIG_0();
  /// <summary>
  /// The scaled constructor takes six doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_ScaledCoordinateCalculator__SWIG_1")]
  public static extern IntPtr new_ScaledCoordinateCalculator__SWIG_1(double arg0, double arg1, double arg2, double arg3, double arg4, double arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="new_SequenceXValues")]
  public static extern IntPtr new_SequenceXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_TimeSpanXValues")]
  public static extern IntPtr new_TimeSpanXValues();
  [DllImport("BrateZaEngine2D", EntryPoint="new_TimeSpanXValues__SWIG_1")]
  public static extern IntPtr new_TimeSpanXValues__SWIG_1(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_UCharResampler")]
  public static extern IntPtr new_UCharResampler();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ULongLongResampler")]
  public static extern IntPtr new_ULongLongResampler();
  [DllImport("BrateZaEngine2D", EntryPoint="new_UShortResampler")]
  public static extern IntPtr new_UShortResampler();
  /// <summary>
  /// Here __SWIG_0 takes data and __SWIG_1 takes none, the opposite of the XValues constructors.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_intXValuesProvider__SWIG_0")]
  public static extern IntPtr new_intXValuesProvider__SWIG_0(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_intXValuesProvider__SWIG_1")]
  public static extern IntPtr new_intXValuesProvider__SWIG_1();
  [DllImport("BrateZaEngine2D", EntryPoint="new_shortXValuesProvider__SWIG_0")]
  public static extern IntPtr new_shortXValuesProvider__SWIG_0(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_shortXValuesProvider__SWIG_1")]
  public static extern IntPtr new_shortXValuesProvider__SWIG_1();
  [DllImport("BrateZaEngine2D", EntryPoint="new_uintXValuesProvider__SWIG_0")]
  public static extern IntPtr new_uintXValuesProvider__SWIG_0(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_uintXValuesProvider__SWIG_1")]
  public static extern IntPtr new_uintXValuesProvider__SWIG_1();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ulongXValuesProvider__SWIG_0")]
  public static extern IntPtr new_ulongXValuesProvider__SWIG_0(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_ulongXValuesProvider__SWIG_1")]
  public static extern IntPtr new_ulongXValuesProvider__SWIG_1();
  [DllImport("BrateZaEngine2D", EntryPoint="new_ushortXValuesProvider__SWIG_0")]
  public static extern IntPtr new_ushortXValuesProvider__SWIG_0(IntPtr arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_ushortXValuesProvider__SWIG_1")]
  public static extern IntPtr new_ushortXValuesProvider__SWIG_1();
  /// <summary>
  /// void exports taking a handle and an int, alternating with exports taking only the handle and
  /// returning an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nsg")]
  public static extern void nsg(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsh")]
  public static extern int nsh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nsi")]
  public static extern void nsi(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsj")]
  public static extern int nsj(HandleRef arg0);
  /// <summary>
  /// The same alternation with short values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nsk")]
  public static extern void nsk(HandleRef arg0, short arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsl")]
  public static extern short nsl(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nsm")]
  public static extern void nsm(HandleRef arg0, short arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsn")]
  public static extern short nsn(HandleRef arg0);
  /// <summary>
  /// nso takes no arguments and returns an address; nsp takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nso")]
  public static extern IntPtr nso();
  [DllImport("BrateZaEngine2D", EntryPoint="nsp")]
  public static extern void nsp(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nsq")]
  public static extern void nsq(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsr")]
  public static extern int nsr(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nss")]
  public static extern void nss(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nst")]
  public static extern int nst(HandleRef arg0);
  /// <summary>
  /// The same alternation with ushort values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nsu")]
  public static extern void nsu(HandleRef arg0, ushort arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsv")]
  public static extern ushort nsv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nsw")]
  public static extern void nsw(HandleRef arg0, ushort arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nsx")]
  public static extern ushort nsx(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nsy")]
  public static extern IntPtr nsy();
  [DllImport("BrateZaEngine2D", EntryPoint="nsz")]
  public static extern void nsz(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nta")]
  public static extern void nta(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntb")]
  public static extern int ntb(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ntc")]
  public static extern void ntc(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntd")]
  public static extern int ntd(HandleRef arg0);
  /// <summary>
  /// The same alternation with byte values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nte")]
  public static extern void nte(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntf")]
  public static extern byte ntf(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ntg")]
  public static extern void ntg(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="nth")]
  public static extern byte nth(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nti")]
  public static extern IntPtr nti();
  [DllImport("BrateZaEngine2D", EntryPoint="ntj")]
  public static extern void ntj(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ntk")]
  public static extern void ntk(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntl")]
  public static extern int ntl(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ntm")]
  public static extern void ntm(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntn")]
  public static extern int ntn(HandleRef arg0);
  /// <summary>
  /// The same alternation with sbyte values.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nto")]
  public static extern void nto(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntp")]
  public static extern sbyte ntp(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ntq")]
  public static extern void ntq(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ntr")]
  public static extern sbyte ntr(HandleRef arg0);
  /// <summary>
  /// No-argument exports returning addresses, each followed by one taking a HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="nts")]
  public static extern IntPtr nts();
  [DllImport("BrateZaEngine2D", EntryPoint="ntt")]
  public static extern void ntt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ntu")]
  public static extern IntPtr ntu();
  [DllImport("BrateZaEngine2D", EntryPoint="ntv")]
  public static extern void ntv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nue")]
  public static extern IntPtr nue();
  [DllImport("BrateZaEngine2D", EntryPoint="nuf")]
  public static extern void nuf(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nuo")]
  public static extern IntPtr nuo();
  [DllImport("BrateZaEngine2D", EntryPoint="nup")]
  public static extern void nup(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="nuy")]
  public static extern IntPtr nuy();
  [DllImport("BrateZaEngine2D", EntryPoint="nuz")]
  public static extern void nuz(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="oan")]
  public static extern IntPtr oan();
  [DllImport("BrateZaEngine2D", EntryPoint="oao")]
  public static extern void oao(HandleRef arg0);
  /// <summary>
  /// oap takes a HandleRef and seven doubles and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="oap")]
  public static extern IntPtr oap(HandleRef arg0, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7);
  /// <summary>
  /// oaq takes two HandleRefs and seven doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="oaq")]
  public static extern void oaq(HandleRef arg0, HandleRef arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
  /// <summary>
  /// oat and oau have the same shape as GetCoordinatesWithOffset and GetCoordinates.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="oat")]
  public static extern void oat(HandleRef arg0, HandleRef arg1, IntPtr arg2, int arg3, int arg4, int arg5, double arg6);
  [DllImport("BrateZaEngine2D", EntryPoint="oau")]
  public static extern void oau(HandleRef arg0, HandleRef arg1, IntPtr arg2, int arg3, int arg4, int arg5);
  /// <summary>
  /// oav, oaw and oax have the same shapes as GetDataValue, GetMatrixParameters and
  /// CanSupportMatrices.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="oav")]
  public static extern double oav(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="oaw")]
  public static extern void oaw(HandleRef arg0, ref double arg1, ref double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="oax")]
  public static extern bool oax(HandleRef arg0);
  /// <summary>
  /// The oay to obi run repeats the oan to oax shapes.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="oay")]
  public static extern IntPtr oay();
  [DllImport("BrateZaEngine2D", EntryPoint="oaz")]
  public static extern void oaz(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="oba")]
  public static extern IntPtr oba(HandleRef arg0, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7);
  [DllImport("BrateZaEngine2D", EntryPoint="obb")]
  public static extern void obb(HandleRef arg0, HandleRef arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
  [DllImport("BrateZaEngine2D", EntryPoint="obe")]
  public static extern void obe(HandleRef arg0, HandleRef arg1, IntPtr arg2, int arg3, int arg4, int arg5, double arg6);
  [DllImport("BrateZaEngine2D", EntryPoint="obf")]
  public static extern void obf(HandleRef arg0, HandleRef arg1, IntPtr arg2, int arg3, int arg4, int arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="obg")]
  public static extern double obg(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="obh")]
  public static extern void obh(HandleRef arg0, ref double arg1, ref double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="obi")]
  public static extern bool obi(HandleRef arg0);
  /// <summary>
  /// obw returns an address; oby has the SetRange shape; oca takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="obw")]
  public static extern IntPtr obw();
  [DllImport("BrateZaEngine2D", EntryPoint="oby")]
  public static extern void oby(HandleRef arg0, double arg1, double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="oca")]
  public static extern void oca(HandleRef arg0);
  /// <summary>
  /// Each takes no arguments and returns an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="och")]
  public static extern int och();
  [DllImport("BrateZaEngine2D", EntryPoint="oci")]
  public static extern int oci();
  [DllImport("BrateZaEngine2D", EntryPoint="ocj")]
  public static extern int ocj();
  /// <summary>
  /// oku returns nint, the same native-size integer as IntPtr.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="oku")]
  public static extern nint oku();
  [DllImport("BrateZaEngine2D", EntryPoint="okv")]
  public static extern void okv(HandleRef arg0);
  /// <summary>
  /// olb has the Resample shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="olb")]
  public static extern IntPtr olb(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="olc")]
  public static extern nint olc();
  [DllImport("BrateZaEngine2D", EntryPoint="old")]
  public static extern void old(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="olj")]
  public static extern IntPtr olj(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="olk")]
  public static extern nint olk();
  [DllImport("BrateZaEngine2D", EntryPoint="oll")]
  public static extern void oll(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="olr")]
  public static extern IntPtr olr(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ols")]
  public static extern nint ols();
  [DllImport("BrateZaEngine2D", EntryPoint="olt")]
  public static extern void olt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="olz")]
  public static extern IntPtr olz(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="oma")]
  public static extern nint oma();
  [DllImport("BrateZaEngine2D", EntryPoint="omb")]
  public static extern void omb(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="omh")]
  public static extern IntPtr omh(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="omi")]
  public static extern nint omi();
  [DllImport("BrateZaEngine2D", EntryPoint="omj")]
  public static extern void omj(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="omp")]
  public static extern IntPtr omp(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="omq")]
  public static extern nint omq();
  [DllImport("BrateZaEngine2D", EntryPoint="omr")]
  public static extern void omr(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="omx")]
  public static extern IntPtr omx(HandleRef arg0, HandleRef arg1, int arg2);
  /// <summary>
  /// ptk takes no arguments and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptk")]
  public static extern IntPtr ptk();
  /// <summary>
  /// A run of no-argument int exports, each a separate native call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pyp")]
  public static extern int pyp();
  [DllImport("BrateZaEngine2D", EntryPoint="pyq")]
  public static extern int pyq();
  [DllImport("BrateZaEngine2D", EntryPoint="pyr")]
  public static extern int pyr();
  [DllImport("BrateZaEngine2D", EntryPoint="pys")]
  public static extern int pys();
  [DllImport("BrateZaEngine2D", EntryPoint="pyt")]
  public static extern int pyt();
  [DllImport("BrateZaEngine2D", EntryPoint="pyu")]
  public static extern int pyu();
  [DllImport("BrateZaEngine2D", EntryPoint="pyv")]
  public static extern int pyv();
  [DllImport("BrateZaEngine2D", EntryPoint="pyw")]
  public static extern int pyw();
  [DllImport("BrateZaEngine2D", EntryPoint="pyx")]
  public static extern int pyx();
  [DllImport("BrateZaEngine2D", EntryPoint="pyy")]
  public static extern int pyy();
  [DllImport("BrateZaEngine2D", EntryPoint="pyz")]
  public static extern int pyz();
  [DllImport("BrateZaEngine2D", EntryPoint="pza")]
  public static extern int pza();
  [DllImport("BrateZaEngine2D", EntryPoint="pzb")]
  public static extern int pzb();
  [DllImport("BrateZaEngine2D", EntryPoint="pzc")]
  public static extern int pzc();
  [DllImport("BrateZaEngine2D", EntryPoint="pzd")]
  public static extern int pzd();
  [DllImport("BrateZaEngine2D", EntryPoint="pze")]
  public static extern int pze();
  [DllImport("BrateZaEngine2D", EntryPoint="pzf")]
  public static extern int pzf();
  [DllImport("BrateZaEngine2D", EntryPoint="pzg")]
  public static extern int pzg();
  [DllImport("BrateZaEngine2D", EntryPoint="pzh")]
  public static extern int pzh();
  [DllImport("BrateZaEngine2D", EntryPoint="pzi")]
  public static extern int pzi();
  /// <summary>
  /// pzj takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pzj")]
  public static extern void pzj(HandleRef arg0);
  /// <summary>
  /// pzk takes no arguments and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pzk")]
  public static extern IntPtr pzk();
  [DllImport("BrateZaEngine2D", EntryPoint="pzl")]
  public static extern int pzl();
  [DllImport("BrateZaEngine2D", EntryPoint="pzm")]
  public static extern int pzm();
  [DllImport("BrateZaEngine2D", EntryPoint="pzn")]
  public static extern int pzn();
  /// <summary>
  /// A run of no-argument int exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qew")]
  public static extern int qew();
  [DllImport("BrateZaEngine2D", EntryPoint="qex")]
  public static extern int qex();
  [DllImport("BrateZaEngine2D", EntryPoint="qey")]
  public static extern int qey();
  [DllImport("BrateZaEngine2D", EntryPoint="qez")]
  public static extern int qez();
  [DllImport("BrateZaEngine2D", EntryPoint="qfa")]
  public static extern int qfa();
  [DllImport("BrateZaEngine2D", EntryPoint="qfb")]
  public static extern int qfb();
  [DllImport("BrateZaEngine2D", EntryPoint="qfc")]
  public static extern int qfc();
  [DllImport("BrateZaEngine2D", EntryPoint="qfd")]
  public static extern int qfd();
  [DllImport("BrateZaEngine2D", EntryPoint="qge")]
  public static extern int qge();
  /// <summary>
  /// A run of no-argument int exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qhv")]
  public static extern int qhv();
  [DllImport("BrateZaEngine2D", EntryPoint="qhw")]
  public static extern int qhw();
  [DllImport("BrateZaEngine2D", EntryPoint="qhx")]
  public static extern int qhx();
  [DllImport("BrateZaEngine2D", EntryPoint="qhy")]
  public static extern int qhy();
  [DllImport("BrateZaEngine2D", EntryPoint="qhz")]
  public static extern int qhz();
  [DllImport("BrateZaEngine2D", EntryPoint="qia")]
  public static extern int qia();
  [DllImport("BrateZaEngine2D", EntryPoint="qib")]
  public static extern int qib();
  [DllImport("BrateZaEngine2D", EntryPoint="qic")]
  public static extern int qic();
  [DllImport("BrateZaEngine2D", EntryPoint="qid")]
  public static extern int qid();
  [DllImport("BrateZaEngine2D", EntryPoint="qie")]
  public static extern int qie();
  [DllImport("BrateZaEngine2D", EntryPoint="qif")]
  public static extern int qif();
  /// <summary>
  /// qkh takes no arguments and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qkh")]
  public static extern IntPtr qkh();
  /// <summary>
  /// Exports taking one temporary ANSI string.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qkq")]
  public static extern void qkq(string arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qkr")]
  public static extern void qkr(string arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qks")]
  public static extern void qks(string arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qkt")]
  public static extern void qkt(string arg0);
  /// <summary>
  /// qku takes one bool.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qku")]
  public static extern void qku(bool arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qkv")]
  public static extern void qkv(string arg0);
  /// <summary>
  /// Exports taking one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qkw")]
  public static extern void qkw(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qkx")]
  public static extern void qkx(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qky")]
  public static extern void qky(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qkz")]
  public static extern void qkz(HandleRef arg0);
  /// <summary>
  /// No-argument int exports.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qla")]
  public static extern int qla();
  [DllImport("BrateZaEngine2D", EntryPoint="qlb")]
  public static extern int qlb();
  /// <summary>
  /// qnr takes two HandleRefs and a float and returns a bool.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qnr")]
  public static extern bool qnr(HandleRef arg0, HandleRef arg1, float arg2);
  /// <summary>
  /// qns to qnw take HandleRefs and return addresses.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qns")]
  public static extern IntPtr qns(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="qnt")]
  public static extern IntPtr qnt(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qnu")]
  public static extern IntPtr qnu(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qnv")]
  public static extern IntPtr qnv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qnw")]
  public static extern IntPtr qnw(HandleRef arg0);
  /// <summary>
  /// Alternating float setters and getters.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qnx")]
  public static extern void qnx(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qny")]
  public static extern float qny(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qnz")]
  public static extern void qnz(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoa")]
  public static extern float qoa(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qob")]
  public static extern void qob(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoc")]
  public static extern float qoc(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qod")]
  public static extern void qod(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoe")]
  public static extern float qoe(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qof")]
  public static extern void qof(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qog")]
  public static extern float qog(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qoh")]
  public static extern void qoh(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoi")]
  public static extern float qoi(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qoj")]
  public static extern void qoj(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qok")]
  public static extern float qok(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qol")]
  public static extern void qol(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qom")]
  public static extern float qom(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qon")]
  public static extern void qon(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoo")]
  public static extern float qoo(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qop")]
  public static extern void qop(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoq")]
  public static extern float qoq(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qor")]
  public static extern void qor(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qos")]
  public static extern float qos(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qot")]
  public static extern void qot(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qou")]
  public static extern float qou(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qov")]
  public static extern void qov(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qow")]
  public static extern float qow(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qox")]
  public static extern void qox(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qoy")]
  public static extern float qoy(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qoz")]
  public static extern void qoz(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qpa")]
  public static extern float qpa(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qpb")]
  public static extern void qpb(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qpc")]
  public static extern float qpc(HandleRef arg0);
  /// <summary>
  /// qpd to qpg alternate HandleRef setters and address getters.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpd")]
  public static extern void qpd(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qpe")]
  public static extern IntPtr qpe(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qpf")]
  public static extern void qpf(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qpg")]
  public static extern IntPtr qpg(HandleRef arg0);
  /// <summary>
  /// qph takes no arguments and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qph")]
  public static extern IntPtr qph();
  /// <summary>
  /// qpi takes sixteen floats by value and returns an address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpi")]
  public static extern IntPtr qpi(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, float arg7, float arg8, float arg9, float arg10, float arg11, float arg12, float arg13, float arg14, float arg15);
  /// <summary>
  /// qpj takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpj")]
  public static extern void qpj(HandleRef arg0);
  /// <summary>
  /// No-argument exports returning addresses.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpk")]
  public static extern IntPtr qpk();
  [DllImport("BrateZaEngine2D", EntryPoint="qpl")]
  public static extern IntPtr qpl();
  [DllImport("BrateZaEngine2D", EntryPoint="qpm")]
  public static extern IntPtr qpm();
  [DllImport("BrateZaEngine2D", EntryPoint="qpn")]
  public static extern IntPtr qpn();
  /// <summary>
  /// qpo takes three HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpo")]
  public static extern void qpo(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// qpp takes two HandleRefs and a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpp")]
  public static extern void qpp(HandleRef arg0, HandleRef arg1, float arg2);
  /// <summary>
  /// qpq takes a HandleRef and a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpq")]
  public static extern IntPtr qpq(HandleRef arg0, float arg1);
  /// <summary>
  /// qpr and qps take a HandleRef and three floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpr")]
  public static extern void qpr(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="qps")]
  public static extern void qps(HandleRef arg0, float arg1, float arg2, float arg3);
  /// <summary>
  /// qpt takes two HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpt")]
  public static extern void qpt(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qpu")]
  public static extern IntPtr qpu(HandleRef arg0);
  /// <summary>
  /// qpv takes four HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpv")]
  public static extern void qpv(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  /// <summary>
  /// qpw takes four floats; qpx takes six.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpw")]
  public static extern void qpw(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="qpx")]
  public static extern void qpx(HandleRef arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6);
  /// <summary>
  /// qpy takes four HandleRefs.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpy")]
  public static extern void qpy(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  /// <summary>
  /// qpz to qqc return addresses.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qpz")]
  public static extern IntPtr qpz(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qqa")]
  public static extern IntPtr qqa(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qqb")]
  public static extern IntPtr qqb(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qqc")]
  public static extern IntPtr qqc(HandleRef arg0);
  /// <summary>
  /// qqd takes three floats.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqd")]
  public static extern void qqd(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="qqe")]
  public static extern void qqe(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qqf")]
  public static extern IntPtr qqf(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="qqg")]
  public static extern void qqg(HandleRef arg0);
  /// <summary>
  /// qqh takes two HandleRefs and two ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqh")]
  public static extern void qqh(HandleRef arg0, HandleRef arg1, int arg2, int arg3);
  /// <summary>
  /// qqi returns a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqi")]
  public static extern float qqi(HandleRef arg0);
  /// <summary>
  /// qqj returns an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqj")]
  public static extern int qqj(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// qqk returns a bool.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqk")]
  public static extern bool qqk(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// qql to qqn return addresses.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qql")]
  public static extern IntPtr qql(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qqm")]
  public static extern IntPtr qqm(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="qqn")]
  public static extern IntPtr qqn(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// qqo takes two HandleRefs and a float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqo")]
  public static extern void qqo(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="qqp")]
  public static extern IntPtr qqp(HandleRef arg0);
  /// <summary>
  /// qqq takes one HandleRef.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqq")]
  public static extern void qqq(HandleRef arg0);
  /// <summary>
  /// qqr returns a bool.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="qqr")]
  public static extern bool qqr(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// raz and rba have the Upcast shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="raz")]
  public static extern IntPtr raz(IntPtr arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="rba")]
  public static extern IntPtr rba(IntPtr arg0);
  /// <summary>
  /// The short provider follows the same shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="shortXValuesProvider_FindNearestIndexBinarySearch")]
  public static extern int shortXValuesProvider_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="shortXValuesProvider_FindNearestIndexBinarySearchInFifoData")]
  public static extern int shortXValuesProvider_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="shortXValuesProvider_GetDoubleValue")]
  public static extern double shortXValuesProvider_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="shortXValuesProvider_SWIGUpcast")]
  public static extern IntPtr shortXValuesProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// The uint provider follows the same shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="uintXValuesProvider_FindNearestIndexBinarySearch")]
  public static extern int uintXValuesProvider_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="uintXValuesProvider_FindNearestIndexBinarySearchInFifoData")]
  public static extern int uintXValuesProvider_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="uintXValuesProvider_GetDoubleValue")]
  public static extern double uintXValuesProvider_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="uintXValuesProvider_SWIGUpcast")]
  public static extern IntPtr uintXValuesProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// The ulong provider follows the same shape; values above 2 to the power 53 lose precision as
  /// doubles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ulongXValuesProvider_FindNearestIndexBinarySearch")]
  public static extern int ulongXValuesProvider_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="ulongXValuesProvider_FindNearestIndexBinarySearchInFifoData")]
  public static extern int ulongXValuesProvider_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="ulongXValuesProvider_GetDoubleValue")]
  public static extern double ulongXValuesProvider_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ulongXValuesProvider_SWIGUpcast")]
  public static extern IntPtr ulongXValuesProvider_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// The ushort provider follows the same shape.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ushortXValuesProvider_FindNearestIndexBinarySearch")]
  public static extern int ushortXValuesProvider_FindNearestIndexBinarySearch(HandleRef arg0, int arg1, int arg2, double arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="ushortXValuesProvider_FindNearestIndexBinarySearchInFifoData")]
  public static extern int ushortXValuesProvider_FindNearestIndexBinarySearchInFifoData(HandleRef arg0, int arg1, int arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="ushortXValuesProvider_GetDoubleValue")]
  public static extern double ushortXValuesProvider_GetDoubleValue(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ushortXValuesProvider_SWIGUpcast")]
  public static extern IntPtr ushortXValuesProvider_SWIGUpcast(IntPtr arg0);
}
