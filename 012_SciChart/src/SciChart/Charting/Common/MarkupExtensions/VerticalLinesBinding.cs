/*
 * A XAML markup extension that binds a path through a converter producing a vertical line
 * annotation collection. Mode, UpdateSourceTrigger and RelativeSource are thin wrappers over one
 * inner Binding. That Binding is made in the constructor and is asked for the actual value.
 */
namespace SciChart.Charting.Common.MarkupExtensions
{
    using System;
    using System.Windows.Data;
    using System.Windows.Markup;

    using SciChart.Charting.Common.Databinding;

    public class VerticalLinesBinding : MarkupExtension
    {
        /// <summary>
        /// Each wrapper property reads and writes this object, so values set in XAML flow into
        /// whatever ProvideValue hands back.
        /// </summary>
        private readonly Binding innerBinding;

        private string path;

        public VerticalLinesBinding(string path)
        {
            this.Path = path;
            this.innerBinding = new Binding(path) { Converter = new ToVerticalLineAnnotationCollectionConverter() };
        }

        public BindingMode Mode
        {
            get
            {
                return this.innerBinding.Mode;
            }

            set
            {
                this.innerBinding.Mode = value;
            }
        }

        public UpdateSourceTrigger UpdateSourceTrigger
        {
            get
            {
                return this.innerBinding.UpdateSourceTrigger;
            }

            set
            {
                this.innerBinding.UpdateSourceTrigger = value;
            }
        }

        public RelativeSource RelativeSource
        {
            get
            {
                return this.innerBinding.RelativeSource;
            }

            set
            {
                this.innerBinding.RelativeSource = value;
            }
        }

        /// <summary>
        /// Only the path given to the constructor goes into the inner binding. ConstructorArgument
        /// links this property to that parameter so markup can be rebuilt from it.
        /// </summary>
        [ConstructorArgument("path")]
        public string Path
        {
            get
            {
                return this.path;
            }

            set
            {
                this.path = value;
            }
        }

        /// <summary>
        /// This yields a binding expression for a dependency property target, and the Binding
        /// object itself when the target is not one, as inside templates.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this.innerBinding.ProvideValue(serviceProvider);
        }
    }
}
