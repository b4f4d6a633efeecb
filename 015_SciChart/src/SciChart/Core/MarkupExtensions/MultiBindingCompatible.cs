// ReSharper disable once CheckNamespace
namespace SciChart.Core.MarkupExtensions
{
    using System.Windows.Data;

    /// <summary>
    /// A WPF MultiBinding subclass adding only an explicit parameterless constructor.
    /// </summary>
    public class MultiBindingCompatible : MultiBinding
    {
        public MultiBindingCompatible()
        {
        }
    }
}
