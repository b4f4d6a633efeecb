/*
 * Keeps two WPF Line shapes in step with a shared data context, styles and a theme, and raises
 * MarkersChanged when any of five tracked properties changes on either line: the end point X2/Y2,
 * the stroke, its thickness or its dash array. Adding the first handler attaches value-change
 * listeners to both lines, and removing the last handler detaches them. SetDataContext,
 * SetLineStyles and ApplyTheme refresh the bindings while a flag is raised, so the changes they
 * cause are not reported as marker changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Shapes;
using SciChart.Charting;

internal class LineThemeController
{
    /// <summary>
    /// True only while SetDataContext, SetLineStyles or ApplyTheme runs, which makes
    /// OnMarkersChanged drop notifications. Each of them resets it in a finally block, so an
    /// exception cannot leave events suppressed.
    /// </summary>
    private bool setDataContext;

    private event EventHandler MarkersChanged;

    public LineThemeController()
    {
    }

    public Line FirstLine { get; } = new Line();

    public Line SecondLine { get; } = new Line();

    public void AddStyleChangedHandler(EventHandler eventHandler)
    {
        // Listeners are attached only when no handler exists yet, so a second subscriber does not
        // attach duplicate listeners.
        if (!SubscribedForMarkersChange())
        {
            this.UpdateBindings();

            foreach (var lineAnnotationProperty in this.DependentLinePropertyList)
            {
                DependencyPropertyDescriptor.FromProperty(lineAnnotationProperty, typeof(Line)).AddValueChanged(this.FirstLine, this.OnMarkersChanged);
                DependencyPropertyDescriptor.FromProperty(lineAnnotationProperty, typeof(Line)).AddValueChanged(this.SecondLine, this.OnMarkersChanged);
            }
        }

        // Removing before adding keeps a single copy: adding the same handler twice still leaves
        // one entry in the invocation list.
        this.MarkersChanged -= eventHandler;
        this.MarkersChanged += eventHandler;
    }

    public void RemoveStyleChangedHandler(EventHandler eventHandler)
    {
        this.MarkersChanged -= eventHandler;

        // Once the last handler is gone, the property listeners are detached from both lines.
        if (!SubscribedForMarkersChange())
        {
            foreach (var lineAnnotationProperty in this.DependentLinePropertyList)
            {
                DependencyPropertyDescriptor.FromProperty(lineAnnotationProperty, typeof(Line)).RemoveValueChanged(this.FirstLine, this.OnMarkersChanged);
                DependencyPropertyDescriptor.FromProperty(lineAnnotationProperty, typeof(Line)).RemoveValueChanged(this.SecondLine, this.OnMarkersChanged);
            }
        }
    }

    public void SetDataContext(object dataContext)
    {
        try
        {
            this.setDataContext = true;

            this.FirstLine.DataContext = dataContext;
            this.SecondLine.DataContext = dataContext;
            
            this.UpdateBindings();
        }
        finally
        {
            this.setDataContext = false;
        }
    }

    public void SetLineStyles(Style lineStyle, Style arrowStyle)
    {
        try
        {
            this.setDataContext = true;

            // A style is applied only when its TargetType is exactly Line, so a style that targets
            // Shape is ignored and the line keeps its current style.
            if ((lineStyle != null) && lineStyle.TargetType == typeof(Line))
            {
                this.FirstLine.Style = lineStyle;
            }

            if (arrowStyle != null && arrowStyle.TargetType == typeof(Line))
            {
                this.SecondLine.Style = arrowStyle;
            }

            this.UpdateBindings();
        }
        finally
        {
            this.setDataContext = false;
        }
    }

    public void ApplyTheme(string themeUri)
    {
        try
        {
            this.setDataContext = true;

            // A null or empty URI leaves the theme and the bindings unchanged.
            if ((!string.IsNullOrEmpty(themeUri)))
            {
                ThemeManager.SetTheme(this.FirstLine, themeUri);
                ThemeManager.SetTheme(this.SecondLine, themeUri);

                this.UpdateBindings();
            }
        }
        finally
        {
            this.setDataContext = false;
        }
    }

    private void UpdateBindings()
    {
        // For each tracked property that has a binding, UpdateTarget pushes the source value into
        // the line again. Properties without a binding are skipped.
        foreach (var lineAnnotationProperty in this.DependentLinePropertyList)
        {
            var firstLineBindingExpression = this.FirstLine.GetBindingExpression(lineAnnotationProperty);

            if (firstLineBindingExpression != null)
            {
                firstLineBindingExpression.UpdateTarget();
            }

            var secondLineBindingExpression = this.SecondLine.GetBindingExpression(lineAnnotationProperty);

            if (secondLineBindingExpression != null)
            {
                secondLineBindingExpression.UpdateTarget();
            }
        }
    }

    private bool SubscribedForMarkersChange()
    {
        if (this.MarkersChanged == null)
        {
            return false;
        }

        return this.MarkersChanged.GetInvocationList().Length > 0;
    }

    private void OnMarkersChanged(object sender, EventArgs e)
    {
        if (!this.setDataContext)
        {
            var handler = this.MarkersChanged;

            if (handler == null)
            {
                return;
            }
            handler(sender, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Subscribing, unsubscribing and refreshing all iterate this array, so a property added here
    /// is tracked in all three.
    /// </summary>
    private readonly DependencyProperty[] DependentLinePropertyList = 
    {
        Line.X2Property, Line.Y2Property, Shape.StrokeProperty, Shape.StrokeThicknessProperty,
        Shape.StrokeDashArrayProperty
    };
}
