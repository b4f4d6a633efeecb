namespace SciChart.Core.Framework
{
    /// <summary>
    /// An element that redraws after InvalidateElement.
    /// </summary>
    public interface IInvalidatableElement
    {
        void InvalidateElement();
    }
}
