using System;

namespace SciChart.Charting.Common.Helpers
{
    /// <summary>
    /// A data template selector that tells when the templates it picks from change, so that the
    /// controls using it select again.
    /// </summary>
    public class DataTemplateSelector : System.Windows.Controls.DataTemplateSelector, IDataTemplateSelector
    {
        public event EventHandler DataTemplateChanged;

        protected void UpdateControlTemplate()
        {
            DataTemplateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
