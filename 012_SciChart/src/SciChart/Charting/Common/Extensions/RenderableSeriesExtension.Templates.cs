using System;
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Common.Extensions
{
    public static partial class RenderableSeriesExtension
    {
        /// <summary>
        /// Builds the template's content, which must be a T, for the owner series, with the given
        /// data context.
        /// </summary>
        public static T CreateFromTemplate<T>(FrameworkElement owner, ControlTemplate template, object dataContext) where T : FrameworkElement
        {
            var element = template.LoadContent() as T;
            if (element == null)
            {
                throw new InvalidOperationException(string.Format("The template given to {0} does not make a {1}", owner.GetType().Name, typeof(T).Name));
            }
            element.DataContext = dataContext;
            return element;
        }
    }
}
