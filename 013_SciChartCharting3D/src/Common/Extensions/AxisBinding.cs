/*
 * Lets XAML bind an axis property straight to an axis view model. It builds a standard Binding on
 * the given path with ToAxis3DConverter attached and returns that inner binding's own ProvideValue
 * result. Mode, UpdateSourceTrigger and RelativeSource read and write the inner binding directly.
 */
namespace SciChart.Charting3D.Common.Extensions
{
    using System;
    using System.Windows.Data;
    using System.Windows.Markup;

    using SciChart.Charting3D.Common.DataBinding;

    public class AxisBinding : MarkupExtension
    {
        private readonly System.Windows.Data.Binding _binding;

        public AxisBinding(string path)
        {
            // Path is kept only so XAML can map it back to the constructor parameter through
            // ConstructorArgument; the inner binding keeps the path passed here even if Path
            // changes later.
            this.Path = path;
            this._binding = new System.Windows.Data.Binding(path) { Converter = new ToAxis3DConverter() };
        }

        public BindingMode Mode
        {
            get { return this._binding.Mode; }
            set { this._binding.Mode = value; }
        }

        public UpdateSourceTrigger UpdateSourceTrigger
        {
            get { return this._binding.UpdateSourceTrigger; }
            set { this._binding.UpdateSourceTrigger = value; }
        }

        public RelativeSource RelativeSource
        {
            get { return this._binding.RelativeSource; }
            set { this._binding.RelativeSource = value; }
        }

        [ConstructorArgument("path")]
        public string Path { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this._binding.ProvideValue(serviceProvider);
        }
    }
}
