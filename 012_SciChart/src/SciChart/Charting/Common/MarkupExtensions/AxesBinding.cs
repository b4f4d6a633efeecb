/*
 * A XAML markup extension that binds a path through a converter producing an axis collection.
 * Mode, UpdateSourceTrigger and RelativeSource are passed straight to one inner Binding. That
 * Binding is built in the constructor, and it supplies the value when XAML asks the extension for
 * one.
 */
namespace SciChart.Charting.Common.MarkupExtensions
{
    using System;
    using System.Windows.Data;
    using System.Windows.Markup;

    using SciChart.Charting.Common.Databinding;

    public class AxesBinding : MarkupExtension
    {
        /// <summary>
        /// Every pass-through property writes here, so settings given in XAML reach the binding
        /// that ProvideValue hands out.
        /// </summary>
        private readonly Binding innerBinding;

        private string path;

        public AxesBinding(string path)
        {
            this.Path = path;
            this.innerBinding = new Binding(path) { Converter = new ToAxisCollectionConverter() };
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
        /// Only the constructor's path reaches the inner binding. This property keeps the string so
        /// ConstructorArgument can map it back to the constructor.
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
        /// Binding.ProvideValue gives a binding expression for a dependency property target. It
        /// returns the Binding itself when there is no such target, as in a setter or template.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this.innerBinding.ProvideValue(serviceProvider);
        }
    }
}
