/*
 * Lays out one ternary axis from three children found during measure: a Line for the axis, a
 * TernaryAxisCanvas for tick labels, and a TernaryAxisTitle. Each measure pass does three things
 * in order. It computes the axis length from AxisAlignment, runs the AddLabelTicks callback on the
 * tick canvas, and then measures the parts. Arrange places the three parts side by side and
 * rotates the title, using the cached children and their desired sizes.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Annotations;
using System.Windows.Shapes;
using System.ComponentModel;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using System.Windows.Media.Animation;

namespace SciChart.Charting.Themes
{
    public class TernaryAxisPanel : Panel, INotifyPropertyChanged, ITernaryAxisPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Registered under the name AxisAlignment, which the CLR property below wraps; the default
        /// is Default.
        /// </summary>
        public static readonly DependencyProperty TernaryAxisAlignmentProperty = DependencyProperty.Register("AxisAlignment", typeof(TernaryAxisAlignment), typeof(TernaryAxisPanel), new PropertyMetadata(TernaryAxisAlignment.Default));

        /// <summary>
        /// True only once all three parts have been found; until then, every measure pass rescans
        /// the children.
        /// </summary>
        bool hasAxis;
        Line axisLine;
        TernaryAxisCanvas ticks;
        TernaryAxisTitle title;

        public TernaryAxisAlignment AxisAlignment
        {
            get { return (TernaryAxisAlignment)GetValue(TernaryAxisAlignmentProperty); }
            set { SetValue(TernaryAxisAlignmentProperty, value); }
        }

        /// <summary>
        /// Written during measure; with the Default alignment it keeps its previous value.
        /// </summary>
        double axisLineLength;
        public double AxisLineLength
        {
            private set { axisLineLength = value; }
            get { return axisLineLength; }
        }

        /// <summary>
        /// Callback that fills the tick canvas with labels; it is invoked through AddTickLabels on
        /// each measure pass.
        /// </summary>
        Action<TernaryAxisCanvas> addLabelTicks;
        public Action<TernaryAxisCanvas> AddLabelTicks
        {
            get { return addLabelTicks; }
            set { addLabelTicks = value; }
        }

        /// <summary>
        /// A later child of the same type replaces an earlier one.
        /// </summary>
        void InitAxis(UIElement child)
        {
            if(child is Line)
            {
                axisLine = (Line)child;
            }

            if (child is TernaryAxisCanvas)
            {
                ticks = (TernaryAxisCanvas)child;
            }

            if(child is TernaryAxisTitle)
            {
                title = (TernaryAxisTitle)child;
            }

            hasAxis = axisLine != null && ticks != null && title != null;
        }

        /// <summary>
        /// For the X, Y and Z alignments, the tick canvas is set to size its width to content
        /// before labels are added; Default leaves that setting unchanged.
        /// </summary>
        public void AddTickLabels(Action<TernaryAxisCanvas> addOnCanvas)
        {
            switch (AxisAlignment)
            {
                case TernaryAxisAlignment.XAxisAlignment:
                case TernaryAxisAlignment.YAxisAlignment:
                    ticks.SizeWidthToContent = true;
                    break;
                case TernaryAxisAlignment.ZAxisAlignment:
                    {
                        ticks.SizeWidthToContent = true;
                    }
                    break;
            }

            addOnCanvas(ticks);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local keeps an unsubscribe on another thread from nulling
            // it between the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (!hasAxis)
            {
                foreach (UIElement child in Children)
                {
                    InitAxis(child);
                }
            }

            switch (AxisAlignment)
            {
                case TernaryAxisAlignment.ZAxisAlignment:
                case TernaryAxisAlignment.YAxisAlignment:
                    {                 
                        // Y and Z axes run along the diagonal: with 300 by 400 available,
                        // atan(0.75) has cosine 0.8, so the length is 400 / 0.8 = 500.
                        var angle = Math.Atan(availableSize.Width / availableSize.Height);
                        AxisLineLength = (availableSize.Height) / Math.Cos(angle);
                    }
                    break;

                case TernaryAxisAlignment.XAxisAlignment:
                    AxisLineLength = availableSize.Width;
                    break;
            }      

            // Labels are added after the length is set and before the canvas is measured, so the
            // tick measurement includes them.
            AddTickLabels(AddLabelTicks );

            ticks.Measure(availableSize);

            switch (AxisAlignment)
            {
                case TernaryAxisAlignment.ZAxisAlignment:
                case TernaryAxisAlignment.YAxisAlignment:
                case TernaryAxisAlignment.XAxisAlignment:
                    {
                        axisLine.Measure(new Size(availableSize.Width, availableSize.Height));
                        var ticksWidth = ticks.DesiredSize.Width;
                        // The title gets only the width the ticks leave over.
                        title.Measure(new Size(availableSize.Width - ticksWidth, availableSize.Height));

                        // The width is ticks plus title and the height is that of the ticks; the
                        // line's size is not added.
                        return new Size(ticksWidth + title.DesiredSize.Width, ticks.DesiredSize.Height);
                    }
            }

            // Only the Default alignment reaches this point, with the line and title left
            // unmeasured.
            var ticksBounds = ticks.DesiredSize;

            return new Size(ticksBounds.Width, ticksBounds.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var alignment = AxisAlignment;

            switch (alignment)
            {
                case TernaryAxisAlignment.YAxisAlignment:
                    {
                        axisLine.Arrange(new Rect(0, 0, axisLine.DesiredSize.Width, finalSize.Height));
                        // Left to right: the line at 0, the ticks just after it, and the title
                        // after both.
                        double x = axisLine.DesiredSize.Width + ticks.DesiredSize.Width;
                        title.Arrange(new Rect(x, 0, title.DesiredSize.Width, finalSize.Height));
                        // The rotation is assigned after arranging, so this pass used sizes
                        // measured before it was set.
                        title.LayoutTransform = new RotateTransform(90);
                        ticks.Arrange(new Rect(axisLine.DesiredSize.Width, 0, ticks.DesiredSize.Width, finalSize.Height));
                    }
                    break;
                case TernaryAxisAlignment.ZAxisAlignment:
                    {
                        // Right to left from the far edge: a width of 120 with a line of 2, ticks
                        // of 40 and a title of 20 gives x = 118, x1 = 78 and x2 = 58.
                        var x = finalSize.Width - axisLine.DesiredSize.Width;
                        var x1 = x - ticks.DesiredSize.Width;
                        var x2 = x1 - title.DesiredSize.Width;

                        title.Arrange(new Rect(x2, 0, title.DesiredSize.Width, finalSize.Height));
                        ticks.Arrange(new Rect(x1, 0, ticks.DesiredSize.Width, finalSize.Height));
                        axisLine.Arrange(new Rect(x, 0, axisLine.DesiredSize.Width, finalSize.Height));

                        title.LayoutTransform = new RotateTransform(-90);
                    }
                    break;
                // Same placement as Z; only the title's rotation differs.
                case TernaryAxisAlignment.XAxisAlignment:
                    {
                        var x = finalSize.Width - axisLine.DesiredSize.Width;
                        var x1 = x - ticks.DesiredSize.Width;
                        var x2 = x1 - title.DesiredSize.Width;

                        title.Arrange(new Rect(x2, 0, title.DesiredSize.Width, finalSize.Height));
                        ticks.Arrange(new Rect(x1, 0, ticks.DesiredSize.Width, finalSize.Height));
                        axisLine.Arrange(new Rect(x, 0, axisLine.DesiredSize.Width, finalSize.Height));

                        title.LayoutTransform = new RotateTransform(90);
                    }
                    break;
            }

            // With Default nothing is arranged, and every alignment reports the full final size.
            return finalSize;
        }
    }
}
