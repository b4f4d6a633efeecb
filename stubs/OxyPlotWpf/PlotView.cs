// Stand-in for OxyPlot.Wpf's PlotView, the WPF control of a renderer that cannot be had here: it
// attaches the bound PlotModel (from the served OxyPlot.Core), and on each InvalidatePlot, from any
// thread, and on each resize it updates the model and renders it through DrawingContextRenderContext.
// No tracker, zooming, panning or clipboard: the CT Manager's views use none.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using OxyPlot;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control, IPlotView
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView),
                new PropertyMetadata(null, (d, e) => ((PlotView)d).OnModelChanged((IPlotModel)e.OldValue, (IPlotModel)e.NewValue)));

        private int updateDataPending;

        public PlotModel Model
        {
            get => (PlotModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        /// <summary>
        /// A model only calls back the view it is attached to, so PlotModel.InvalidatePlot reaches this view.
        /// </summary>
        private void OnModelChanged(IPlotModel oldModel, IPlotModel newModel)
        {
            oldModel?.AttachPlotView(null);
            newModel?.AttachPlotView(this);
            ((IPlotView)this).InvalidatePlot(true);
        }

        /// <summary>
        /// Called by PlotModel.InvalidatePlot, mostly on the modules' worker threads, so the redraw is
        /// queued on the view's own thread. A data update asked for is kept until the next render.
        /// </summary>
        void IPlotView.InvalidatePlot(bool updateData)
        {
            if (updateData)
            {
                Interlocked.Exchange(ref updateDataPending, 1);
            }
            Dispatcher.BeginInvoke(new Action(InvalidateVisual));
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            PlotModel model = Model;
            if (model == null)
            {
                return;
            }
            lock (model.SyncRoot)
            {
                ((IPlotModel)model).Update(Interlocked.Exchange(ref updateDataPending, 0) == 1);
                var renderContext = new DrawingContextRenderContext(drawingContext, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                ((IPlotModel)model).Render(renderContext, ActualWidth, ActualHeight);
            }
        }

        // The rest of IPlotView: the tracker, zoom rectangle, cursor, controller and clipboard that
        // mouse and keys would drive; the CT Manager's views have none of them.
        PlotModel IPlotView.ActualModel => Model;
        Model IView.ActualModel => Model;
        IController IView.ActualController => null;
        OxyRect IView.ClientArea => new OxyRect(0, 0, ActualWidth, ActualHeight);
        void IPlotView.HideTracker() { }
        void IPlotView.ShowTracker(TrackerHitResult trackerHitResult) { }
        void IPlotView.SetClipboardText(string text) { }
        void IView.SetCursorType(CursorType cursorType) { }
        void IView.HideZoomRectangle() { }
        void IView.ShowZoomRectangle(OxyRect rectangle) { }
    }
}
