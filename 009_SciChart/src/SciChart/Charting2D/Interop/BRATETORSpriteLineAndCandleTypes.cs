/*
 * Three int-backed enums numbered from zero, each later member one higher, so Nan is 3 and OHLC is
 * 1.
 */
using System.Collections.Generic;

namespace SciChart.Charting2D.Interop
{
    public enum BRATETORSpriteType : int { Normal = 0, FixedSize, Ellipse };

    public enum BRATETORLineType : int { List = 0, Strip, Digital, Nan };

    public enum BRATETORCandleType : int { CandleStick = 0, OHLC, };
}
