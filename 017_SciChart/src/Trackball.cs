/*
 * Turns 2D pointer input into a 3D view transform, keeping rotation apart from scale and
 * translation. A drag starts with BeginDrag, which records the inverse view and the start point,
 * continues with any number of Drag calls and ends with EndDrag. Rotate drags map points onto a
 * virtual sphere and hold the in-progress rotation separately until EndDrag folds it into the
 * accumulated rotation, while pan drags and Zoom change transform directly. GetRotation combines
 * transform with the committed and in-progress rotation.
 */
using System;

internal class Trackball
{
    private const double EPSILON = 1e-05;
    private Vector2 center;
    private double radius;
    private Trackball.DragMode2 dragMode;
    private Transform3 inverseView;
    private Vector3 dragStart;
    private Vector3 dragCurrent;
    /// <summary>
    /// rotation accumulates finished rotate drags, transform accumulates scale and translation, and
    /// dragRotation holds the current rotate drag, identity otherwise.
    /// </summary>
    private Transform3 rotation = Transform3.Identity;
    private Transform3 transform = Transform3.Identity;
    private Quaternion dragRotation = Quaternion.Identity;
    private Vector2 lastPanPosition = Vector2.Zero;

    public Trackball(Vector2 center, double radius)
    {
        dragStart = default(Vector3);
        dragCurrent = default(Vector3);
        this.center = center;
        this.radius = radius;
    }

    public Trackball(Trackball other)
    {
        // Copies geometry and accumulated transforms only; drag mode, drag points and any
        // in-progress rotation start at their defaults.
        this.center = other.center;
        this.radius = other.radius;
        this.rotation = other.rotation;
        this.transform = other.transform;
    }

    public double Distance
    {
        // The length of the X axis after the full transform, i.e. the scale along X. Setting it
        // scales transform by the ratio, e.g. from 2 to 3 multiplies by 1.5.
        get { return Vector3.TransformVector(Vector3.xAxis, GetRotation()).Length; }
        set
        {
            double factor = value / Distance;
            transform *= Transform3.CreateScale(factor);
        }
    }

    public void RotateBy(Vector3 offset)
    {
        // Prepends a translation, whereas panning appends one to transform.
        transform = Transform3.CreateTranslation(offset) * transform;
    }

    public Trackball.DragMode2 DragMode
    {
        get { return dragMode; }
    }

    private void MapToSphere(Vector2 point, out Vector3 result)
    {
        // Maps a pointer onto a unit sphere around center. Example: center (200,200), radius 100,
        // point (250,200) scales to (0.5,0), inside, so z = sqrt(0.75), about 0.866; point
        // (400,200) scales to (2,0), outside, and is pushed to the rim as (1,0,0). The result is
        // then transformed by inverseView.
        Vector2 scaled = point - center;
        scaled.X = scaled.X / radius;
        scaled.Y = scaled.Y / radius;

        double lengthSquared = scaled.X * scaled.X + scaled.Y * scaled.Y;
        if (lengthSquared > 1.0)
        {
            double norm = 1.0 / Math.Sqrt(lengthSquared);
            result = new Vector3(scaled.X * norm, scaled.Y * norm, 0.0);
        }
        else
        {
            result = new Vector3(scaled.X, scaled.Y, Math.Sqrt(1.0 - lengthSquared));
        }

        result = Vector3.TransformPosition(result, inverseView);
    }

    public virtual void BeginDrag(Vector2 position, Transform3 view, Trackball.DragMode2 mode = Trackball.DragMode2.Rotate)
    {
        // While a drag is active the call is ignored rather than restarting it.
        if (dragMode != Trackball.DragMode2.Idle)
            return;

        inverseView = Transform3.Invert(view);
        dragMode = mode;

        if (dragMode == Trackball.DragMode2.Pan)
        {
            lastPanPosition = position;
            return;
        }

        // Only Pan and Rotate are handled; any other mode, including Dolly, throws.
        if (dragMode != Trackball.DragMode2.Rotate)
            throw new NotSupportedException();

        MapToSphere(position, out dragStart);
    }

    public void Drag(Vector2 position)
    {
        Trackball.DragMode2 mode = dragMode;
        if (mode == Trackball.DragMode2.Pan)
        {
            // Movement is scaled by 4.75 / center.X: with center.X 400 a 100-pixel move gives
            // 1.1875. The offset then goes through the inverse current rotation and the inverse
            // view before being appended to transform.
            Vector2 delta = (position - lastPanPosition) / center.X * 4.75;
            Vector3 offset = new Vector3(delta.X, delta.Y, 0.0);
            offset = Vector3.TransformVector(offset, Transform3.Invert(CurrentRotation));
            offset = Vector3.TransformVector(offset, inverseView);
            transform *= Transform3.CreateTranslation(offset);
            lastPanPosition = position;
            return;
        }

        // Drag throws unless a Pan or Rotate drag is active.
        if (mode != Trackball.DragMode2.Rotate)
            throw new NotSupportedException();

        // Each call measures from dragStart, not the previous position, so dragRotation spans the
        // whole drag. The cross product gives the vector part and the dot product the scalar; for
        // unit points at angle θ this is a unit quaternion rotating by 2θ. At or below EPSILON, as
        // for coincident points, it stays identity.
        dragRotation = Quaternion.Identity;
        MapToSphere(position, out dragCurrent);
        Vector3 axis = Vector3.Cross(dragStart, dragCurrent);
        if (axis.Length > EPSILON)
        {
            dragRotation.X = axis.X;
            dragRotation.Y = axis.Y;
            dragRotation.Z = axis.Z;
            dragRotation.W = Vector3.Dot(dragStart, dragCurrent);
        }
    }

    public void EndDrag()
    {
        Trackball.DragMode2 mode = dragMode;
        if (mode != Trackball.DragMode2.Pan)
        {
            if (mode != Trackball.DragMode2.Rotate)
                throw new NotSupportedException();

            // The in-progress rotation is committed before being reset; resetting first would drop
            // it. Calling EndDrag while idle throws.
            rotation *= Transform3.CreateRotation(dragRotation);
            dragRotation = Quaternion.Identity;
        }

        dragMode = Trackball.DragMode2.Idle;
    }

    public void Zoom(int delta)
    {
        // A positive delta scales by 1.2, a negative one by 0.8, and zero by 1.0; the magnitude is
        // ignored.
        var m = 1.0;
        if (delta > 0)
        {
            m = 1.2;
        }
        else if (delta < 0)
        {
            m = 0.8;
        }

        transform *= Transform3.CreateScale(m);
    }

    private Transform3 CurrentRotation
    {
        get
        {
            // The exact Identity comparison skips the extra rotation after EndDrag or a Drag whose
            // axis fell below EPSILON.
            return dragRotation == Quaternion.Identity ? rotation : rotation * Transform3.CreateRotation(dragRotation);
        }
    }

    public Transform3 GetRotation()
    {
        return transform * CurrentRotation;
    }

    public Vector2 Center
    {
        get { return center; }
        set { center = value; }
    }

    public double Radius
    {
        get { return radius; }
        set { radius = value; }
    }

    public enum DragMode2 : int
    {
        Idle = 0,
        Pan = 1,
        Rotate = 2,
        Dolly = 3
    }
}
