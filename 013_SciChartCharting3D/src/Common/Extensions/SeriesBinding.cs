/*
 * Lets XAML bind a chart's 3D series to one series view model or a collection of them. It builds a
 * standard Binding on the given path with ToRenderableSeries3DCollectionConverter attached and
 * returns that inner binding's ProvideValue result. Mode, UpdateSourceTrigger and RelativeSource
 * read and write the inner binding directly.
 */
namespace SciChart.Charting3D.Common.Extensions
{
    using System;
    using System.Windows.Data;
    using System.Windows.Markup;

    using SciChart.Charting3D.Common.DataBinding;

    public class SeriesBinding : MarkupExtension
    {
        private readonly System.Windows.Data.Binding _binding;

        public SeriesBinding(string path)
        {
            // Path is kept for XAML through ConstructorArgument; later changes to it do not reach
            // the inner binding, whose path is fixed on the next line.
            Path = path;
            this._binding = new System.Windows.Data.Binding(path) { Converter = new ToRenderableSeries3DCollectionConverter() };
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
