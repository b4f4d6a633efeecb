/*
 * Supplies axis views built from axis view models, copying each view model's Id onto its axis and
 * registering view models with MvvmPropertyManager. Inserting an element creates the axis through
 * the base class and then registers only that one view model.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Common.AttachedProperties;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Model.ChartSeries
{
    public class AxesSourceCollection : SourceCollectionBase<IAxis, IAxisViewModel>
    {
        public AxesSourceCollection(IEnumerable<IAxisViewModel> source) : base(source)
        {
        }

        protected override IAxis InsertElement(int i, IAxisViewModel viewModel)
        {
            IAxis axis = base.InsertElement(i, viewModel);

            // An empty or null Id leaves the axis's existing Id unchanged.
            if (!string.IsNullOrEmpty(viewModel.Id))
            {
                axis.Id = viewModel.Id;
            }

            AttachViewModels(viewModel.ToEnumerable());

            return axis;
        }

        protected override void ForceResources(FrameworkElement frameworkView)
        {
            // Merges the shared resource dictionary first, so applying the template can resolve
            // resources from it.
            frameworkView.Resources.MergedDictionaries.Add(_resourceDictionary);
            frameworkView.ApplyTemplate();
        }

        protected override void AttachViewModels(IEnumerable<IAxisViewModel> viewModels)
        {
            MvvmPropertyManager.RegisterAxes(viewModels);
        }

        /// <summary>
        /// Mirrors AttachViewModels by unregistering the same view models.
        /// </summary>
        protected override void DetachViewModels(IEnumerable<IAxisViewModel> viewModels)
        {
            MvvmPropertyManager.UnregisterAxes(viewModels);
        }
    }
}
