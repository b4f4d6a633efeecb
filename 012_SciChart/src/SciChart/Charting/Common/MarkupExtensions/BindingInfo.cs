/*
 * Wraps one Binding in a settable property so it can be passed around.
 */
namespace SciChart.Charting.Common.MarkupExtensions
{
    using System.Windows.Data;

    public class BindingInfo
    {
        public Binding Binding { get; set; }
    }
}
