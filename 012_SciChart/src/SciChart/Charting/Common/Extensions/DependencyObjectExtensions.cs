using System.Linq;
using System.Windows;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Common.Extensions
{
    internal static class DependencyObjectExtensions
    {
        /// <summary>
        /// The first element of type <typeparamref name="T"/> in the visual tree of
        /// <paramref name="parent"/>, the parent itself included; null if there is none.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            return parent.DescendantsAndSelf().OfType<T>().FirstOrDefault();
        }
    }
}
