/*
 * Number display styles: none, normalized, E, or two logarithmic base variants.
 */
namespace SciChart.Charting
{
    public enum ScientificNotation
    {
        None = 0,
        Normalized = 1,
        E = 2,
        LogarithmicBase = 3,
        LogarithmicBaseIntegerExponent = 4,
    }
}
