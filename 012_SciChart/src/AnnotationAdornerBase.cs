using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Visuals.Annotations;

/// <summary>
/// An abstract base class implementation of <see cref="IAnnotationAdorner"/> for <see cref="FrameworkElement"/>s.
/// </summary>
internal abstract class AnnotationAdornerBase : FrameworkElement, IAnnotationAdorner
{
    private Canvas _adornerCanvas;
    private readonly IAnnotation _adornedAnnotation;
    private string _label;

    protected AnnotationAdornerBase(IAnnotation adornedAnnotation)
    {
        _adornedAnnotation = adornedAnnotation;
        // Z-index 100 places the adorner above sibling canvas children that keep a lower z-index.
        Panel.SetZIndex(this, 100);
    }

    /// <summary>
    /// Gets or sets the adorner canvas for the annotation
    /// </summary>
    public Canvas ParentCanvas
    {
        get { return _adornerCanvas; }
        set
        {
            if (_adornerCanvas != null)
            {
                // Detach runs before the field changes so Clear and the removal act on the old
                // canvas, not the new one.
                Detach();
            }

            _adornerCanvas = value;

            if (_adornerCanvas != null)
            {
                Attach();
            }
        }
    }

    public string Label
    {
        get
        {
            return _label;
        }

        set
        {
            _label = value;
        }
    }

    /// <summary>
    /// Gets the adorned annotation
    /// </summary>
    public IAnnotation AdornedAnnotation
    {
        get { return _adornedAnnotation; }
    }

    /// <summary>
    /// Determines whether the adorner is active. (The adorned annotation is selected and ParentCanvas is not null)
    /// </summary>      
    public bool IsActive()
    {
        // Both conditions are needed: a selected annotation without a canvas has nowhere to draw.
        return this.IsAnnotationSelected && this.ParentCanvas != null;
    }

    /// <summary>
    /// Attaches the adorner. (Adds the adorner to the ParentCanvas, and calls the Initialize function)
    /// </summary>
    public virtual void Attach()
    {
        // The adorner is added to the canvas before Initialize, so Initialize sees it already
        // attached.
        _adornerCanvas.Children.Add(this);
        this.Initialize();
    }

    /// <summary>
    /// Detaches the adorner. (Calls the Clear function and removes the adorner from the ParentCanvas)
    /// </summary>
    public virtual void Detach()
    {
        this.Clear();
        // Uses the canvas still stored in the field, so this must run before ParentCanvas is
        // reassigned.
        this.ParentCanvas.Children.Remove(this);
    }

    /// <summary>
    /// Translates a point relative to the adorned annotation into the coordinates of the root grid.
    /// </summary>
    /// <param name="relativePoint">The relative point.</param>
    /// <returns></returns>
    public Point TranslatePointToRootGrid(Point relativePoint)
    {
        var uiElement = this.AdornedAnnotation as UIElement;

        if (uiElement == null)
        {
            // Annotations that are not UIElements cannot be translated, so the point is returned
            // unchanged.
            return relativePoint;
        }

        var rootGrid = this.AdornedAnnotation.ParentSurface.RootGrid as UIElement;

        return uiElement.TranslatePoint(relativePoint, rootGrid);
    }

    /// <summary>
    /// Gets or sets whether the adorned annotation is selected.
    /// </summary>
    public bool IsAnnotationSelected
    {
        // Selection state lives on the annotation; this adorner only forwards reads and writes to
        // it.
        get { return AdornedAnnotation.IsSelected; }
        set { AdornedAnnotation.IsSelected = value; }
    }

    /// <summary>
    /// Initializes the adorner once per attachment. Add all adornerUIElements (like Thumbs, Lines, etc) to the Children collection of the Adorner.
    /// </summary>
    public abstract void Initialize();

    /// <summary>
    /// Updates the adorner. Override this method to update the adornerUIElements positions according to the adorned object.
    /// </summary>
    public abstract void UpdatePositions();

    /// <summary>
    /// Clears the adorner. Every time the adorner is detached the adorner is cleared.
    /// </summary>
    public abstract void Clear();
}
