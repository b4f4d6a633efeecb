/*
 * Provides the shared drawing layer; subclasses supply the abstract Paint overloads, bounds and
 * clip handling. It holds one drawing target at a time, either a surface or a mask figure,
 * together with the history that receives output, and a stack of affine transforms seeded with the
 * identity. The helper methods build a shape such as an ellipse, a line path, a rectangle or a
 * text block and pass it to Paint at index 0, sometimes wrapped in a translation first.
 */
using System;
using System.Collections.Generic;

// Graphics
abstract class CanvasBase
{
    // CONST
    const int MaxColorValue = 255;
    // PROPS
    protected Surface CurrentSurface;
    /// <summary>
    /// Set only by SetMask and cleared by SetSurface, so it is never held at the same time as a
    /// surface assigned through those methods.
    /// </summary>
    protected Figure CurrentMask;
    protected Transform CurrentTransform;
    protected History CurrentOutput;
    // ABSTRACT
    public abstract Brush2 Font { get; set; }

    /// <summary>
    /// PaintDefault and the helpers built on it always pass index 0; only PaintEach supplies a
    /// caller-chosen index for each item.
    /// </summary>
    public abstract void Paint(Canvas2 canvas, int index, RgbaColor color);
    public abstract void Paint(Surface surface, double x, double y, double rotation, double scaleX, double scaleY);
    public abstract void Paint(Figure figure, double x, double y, double rotation, double scaleX, double scaleY);
    public abstract void SetClip(IColorValue clip);
    public abstract void SetBounds(Bounds bounds);
    public abstract Bounds GetBounds();
    // PROTECTED
    protected Stack<AffineTransform> StateStack = new Stack<AffineTransform>();

    // CTOR
    public CanvasBase() { this.StateStack.Push(AffineTransform.Identity()); }
    /// <summary>
    /// Chains to the parameterless constructor, so the identity transform is already on the stack
    /// before the target is assigned.
    /// </summary>
    public CanvasBase(Surface surface, History output)
        : this()
    {
        this.SetSurface(surface, output);
    }

    // METHODS
    public void SetSurface(Surface surface, History output)
    {
        CurrentSurface = surface;
        // Choosing a surface drops any mask, keeping exactly one kind of target active.
        CurrentMask = null;
        CurrentOutput = output;
    }
    public void SetMask(Figure mask, History output)
    {
        // The mirror of SetSurface: choosing a mask drops the surface.
        CurrentSurface = null;
        CurrentMask = mask;
        CurrentOutput = output;
    }
    public AffineTransform PopState()
    {
        // The identity pushed by the constructor is never popped, so the stack never empties and
        // PeekState and ReplaceState always have a top entry.
        if (StateStack.Count == 1)
        {
            throw new Exception(@"Empty stack bug.");
        }

        return StateStack.Pop();
    }
    public void PushState()
    {
        // Pushing is allowed while the count is 1000 or less, so the stack can reach 1001 entries;
        // the next push throws.
        if (StateStack.Count > 1000)
        {
            throw new Exception(@"Stack overflow bug.");
        }

        // The new top starts from the current transform, so nested changes build on the enclosing
        // state.
        StateStack.Push(StateStack.Peek());
    }
    public AffineTransform PeekState()
    {
        return StateStack.Peek();
    }
    public void ReplaceState(AffineTransform transform)
    {
        // Swaps only the top entry, and because the stack is never empty this can also replace the
        // base identity.
        StateStack.Pop();
        StateStack.Push(transform);
    }

    // PROPS
    public History Output
    {
        get
        {
            return this.CurrentOutput;
        }
    }
    public Surface Surface
    {
        get
        {
            return CurrentSurface;
        }
    }
    public Figure Mask
    {
        get
        {
            return CurrentMask;
        }
    }

    // METHODS
    public void FillPoint(Surface surface, IntVector2 point)
    {
        this.FillCoordinates(surface, point.X, point.Y);
    }
    public void FillLocation(Surface surface, Vector2 location)
    {
        this.FillCoordinates(surface, location.X, location.Y);
    }
    public void FillCoordinates(Surface surface, double x, double y)
    {
        // Rotation 0 and scale 1 place the surface unrotated and at its own size at (x, y).
        this.Paint(surface, x, y, 0d, 1d, 1d);
    }
    public void PaintEach(Canvas2 canvas, RgbaColor[] colors, int[] indices, int count)
    {
        // Only the first count entries are read, so both arrays must hold at least count items.
        for (int i = 0; i < count; ++i)
        {
            this.Paint(canvas, indices[i], colors[i]);
        }
    }
    public void PaintDefault(Canvas2 canvas, RgbaColor color)
    {
        this.Paint(canvas, 0, color);
    }
    public void PaintAtCoordinates(Canvas2 canvas, double x, double y, RgbaColor color)
    {
        // The translation is carried by a wrapper around the canvas, so the shape moves without
        // touching the state stack.
        this.Paint(new ClipWrapper(canvas, AffineTransform.Translation(x, y)), 0, color);
    }
    public void PaintAtLocation(Canvas2 canvas, Vector2 location, RgbaColor color)
    {
        this.Paint(new ClipWrapper(canvas, AffineTransform.Translation(location.X, location.Y)), 0, color);
    }
    public void DrawText(string text, double x, double y, double size = 12d, FontStyle2 style = FontStyle2.Left, TextAlign align = TextAlign.Top, RgbaColor color = default(RgbaColor), bool useVisitor = false)
    {
        TextBlock2 textBlock = new TextBlock2(text, size, new Vector2(x, y), style, align);

        // An alpha of zero, including the default color, is treated as "not given" and becomes
        // black, so fully transparent text cannot be drawn through this method.
        if (color.Alpha == 0)
        {
            color = RgbaColor.Black;
        }

        // With the flag set, the text block dispatches itself back to this canvas through Accept;
        // otherwise it is painted like any other shape.
        if (useVisitor)
        {
            textBlock.Accept(this, color);
        }
        else
        {
            this.PaintDefault(textBlock, color);
        }
    }
    public void PaintCircleAt(Vector2 center, double radius, RgbaColor color)
    {
        this.PaintCircle(center.X, center.Y, radius, color);
    }
    public void PaintCircle(double x, double y, double radius, RgbaColor color)
    {
        // Equal horizontal and vertical radii make the ellipse a circle.
        Ellipse2 ellipse = new Ellipse2(x, y, radius, radius, 0, false);
        this.PaintDefault(ellipse, color);
    }
    public void PaintLine(Vector2 start, Vector2 end, RgbaColor color)
    {
        this.PaintLineCoordinates(start.X, start.Y, end.X, end.Y, color);
    }
    public void PaintLineCoordinates(double x1, double y1, double x2, double y2, RgbaColor color)
    {
        PathEditor path = new PathEditor();
        path.Reset();
        path.AddMoveTo(x1, y1);
        path.AddLineTo(x2, y2);
        // The second argument is the stroke thickness, as in PaintRectangle, so lines are drawn
        // one unit wide.
        Transform lineInfo = new Transform(path, 1d);
        this.PaintDefault(lineInfo, color);
    }
    public void PaintRectangle(double left, double top, double right, double bottom, RgbaColor color, double thickness = 1D)
    {
        // Each edge is moved half a unit inward; for left 10 and right 20 the edges sit at 10.5
        // and 19.5, so a one-unit stroke centred on them covers 10 to 20.
        Transform rectInfo = new Transform(new Rectangle2(left + 0.5, top + 0.5, right - 0.5, bottom - 0.5, 0d), thickness);
        this.PaintDefault(rectInfo, color);
    }
    public void PaintRectangleFromBounds(Bounds bounds, RgbaColor color)
    {
        this.PaintRectangle(bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MaxY, color);
    }
    public void PaintRectangleFromBox(BoundingRect box, RgbaColor color)
    {
        this.PaintRectangle(box.Left, box.Top, box.Right, box.Bottom, color);
    }
    public void ClipRectangleFromBounds(Bounds bounds, IColorValue color)
    {
        this.ClipRectangle(bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MaxY, color);
    }
    public void ClipRectangleFromBox(BoundingRect box, IColorValue color)
    {
        this.ClipRectangle(box.Left, box.Top, box.Right, box.Bottom, color);
    }
    public void ClipRectangle(double left, double top, double right, double bottom, IColorValue color)
    {
        // Inverted edges are rejected, but equal edges, giving a zero-width or zero-height
        // rectangle, are accepted.
        if (right < left || bottom < top)
        {
            throw new ArgumentException();
        }

        // Unlike PaintRectangle, there is no half-unit inset and no thickness wrapper; the
        // rectangle goes straight to Paint.
        var rect = new Rectangle2(left, top, right, bottom, 0d);
        this.PaintDefault(rect, color.ToRgba());
    }
}
