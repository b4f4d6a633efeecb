/*
 * Wraps a renderer status text as a typed code, and ToString returns that text unchanged.
 */
namespace SciChart.Charting.Services
{
    using SciChart.Charting.Common;

    public class RendererErrorCode : StringlyTyped
    {
        public RendererErrorCode(string value) : base(value)
        {
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
