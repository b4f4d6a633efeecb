using System.Windows.Controls;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// A content control whose look comes from its <see cref="ContentControl.ContentTemplate"/> or
    /// from the theme style keyed by its type. The base of the axes and the label and tooltip
    /// controls.
    /// </summary>
    public class TemplatableControl : ContentControl
    {
        public TemplatableControl()
        {
            DefaultStyleKey = typeof(TemplatableControl);
        }

        /// <summary>
        /// The named part of the applied template; throws when the template has no such part of
        /// the type asked for.
        /// </summary>
        protected T GetAndAssertTemplateChild<T>(string childName) where T : class
        {
            var child = GetTemplateChild(childName) as T;
            if (child == null)
            {
                throw new System.InvalidOperationException(string.Format("The template of {0} has no part {1} of type {2}", GetType().Name, childName, typeof(T).Name));
            }
            return child;
        }
    }
}
