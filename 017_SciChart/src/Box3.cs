/*
 * Represents an axis-aligned box in three dimensions by two corner points whose components satisfy
 * lower <= upper on every axis, a rule the constructor enforces and that every method building a
 * new box inherits through it. The corners are fixed after construction, which lets volume and
 * surface area be cached in fields on first use. Transform, the + operator, Union, Intersect and
 * ExpandToInclude each return a new box computed from per-axis minima and maxima rather than
 * changing the receiver.
 */
using System;

internal class Box3 {
  private Vector3 min;

  private Vector3 max;

  /// <summary>
  /// Cached result of ComputeVolume; 0.0 means not yet computed, so a box with zero volume is
  /// recomputed on each call.
  /// </summary>
  private double volume;

  /// <summary>
  /// Cached result of ComputeSurfaceArea, using the same 0.0 marker for not yet computed.
  /// </summary>
  private double surfaceArea;

  public Box3(Vector3 lower, Vector3 upper) {
    // Checked per component: lower (0,5,0) with upper (1,1,1) fails on Y and throws, even though
    // lower is smaller in X. Equal components are allowed, giving a flat box.
    if (upper.rfd < lower.rfd || upper.rfe < lower.rfe || upper.rff < lower.rff)
      throw new ArgumentException("Invalid bounding box! Make sure lower bound 'U' is smaller than upper bound 'V' by value and not by component");
    min = lower;
    max = upper;
  }

  public Vector3 Size {
    get {
      return Max - Min;
    }
  }

  public double SizeX {
    get {
      return Max.rfd - Min.rfd;
    }
  }

  public double SizeY {
    get {
      return Max.rfe - Min.rfe;
    }
  }

  public double SizeZ {
    get {
      return Max.rff - Min.rff;
    }
  }

  public Box3 Transform(Transform3 transform) {
    // Each corner takes X, Y and Z from either this[0] (Min) or this[1] (Max), giving all eight
    // combinations.
    Vector3[] array = new Vector3[8];
    array[0] = new Vector3(this[0].rfd, this[0].rfe, this[0].rff);
    array[1] = new Vector3(this[1].rfd, this[0].rfe, this[0].rff);
    array[2] = new Vector3(this[0].rfd, this[1].rfe, this[0].rff);
    array[3] = new Vector3(this[0].rfd, this[0].rfe, this[1].rff);
    array[4] = new Vector3(this[1].rfd, this[1].rfe, this[0].rff);
    array[5] = new Vector3(this[1].rfd, this[0].rfe, this[1].rff);
    array[6] = new Vector3(this[0].rfd, this[1].rfe, this[1].rff);
    array[7] = new Vector3(this[1].rfd, this[1].rfe, this[1].rff);
    Vector3.lyy(array, transform);
    // The seeds sit at the extremes so the first corner replaces every component. After
    // Vector3.lyy, the loop takes per-axis min and max over the eight entries, giving the
    // axis-aligned box that encloses them.
    Vector3 lower = new Vector3(double.MaxValue, double.MaxValue, double.MaxValue);
    Vector3 upper = new Vector3(double.MinValue, double.MinValue, double.MinValue);
    for (int i = 0; i < 8; i++) {
      lower.rfd = Math.Min(lower.rfd, array[i].rfd);
      lower.rfe = Math.Min(lower.rfe, array[i].rfe);
      lower.rff = Math.Min(lower.rff, array[i].rff);
      upper.rfd = Math.Max(upper.rfd, array[i].rfd);
      upper.rfe = Math.Max(upper.rfe, array[i].rfe);
      upper.rff = Math.Max(upper.rff, array[i].rff);
    }
    return new Box3(lower, upper);
  }

  public Vector3 Min {
    get {
      return min;
    }
  }

  public Vector3 Max {
    get {
      return max;
    }
  }

  public Vector3 Center {
    get {
      return (Min + Max) / 2.0;
    }
  }

  public static double GetDefaultCode() {
    return 132.0;
  }

  public Vector3 GetCenter() {
    return (Min + Max) * 0.5;
  }

  public double CenterX() {
    return (Min.rfd + Max.rfd) * 0.5;
  }

  public double ComputeVolume() {
    if (volume != 0.0)
      return volume;
    // Example: Min (0,0,0) and Max (2,3,4) give 2*3*4 = 24.
    volume = (Max.rfd - Min.rfd) * (Max.rfe - Min.rfe) * (Max.rff - Min.rff);
    return volume;
  }

  public double ComputeSurfaceArea() {
    var cached = surfaceArea;
    if (cached != 0.0)
      return surfaceArea;
    // Each face pair counts twice: for the 2 by 3 by 4 box, 16 + 24 + 12 = 52.
    double xz = (Max.rfd - Min.rfd) * (Max.rff - Min.rff) * 2.0;
    double yz = (Max.rfe - Min.rfe) * (Max.rff - Min.rff) * 2.0;
    double xy = (Max.rfd - Min.rfd) * (Max.rfe - Min.rfe) * 2.0;
    surfaceArea = xz + yz + xy;
    return surfaceArea;
  }

  public Vector3 this[int index] {
    get {
      // Index 0 is Min and 1 is Max; Transform relies on this to pick corner components.
      switch (index) {
      case 0:
        return Min;
      case 1:
        return Max;
      default:
        throw new IndexOutOfRangeException();
      }
    }
  }

  public static Box3 operator +(Box3 A, Box3 B) {
    // Gives the smallest box containing both inputs, the same result as Union.
    Vector3 lower = default(Vector3);
    Vector3 upper = default(Vector3);
    lower.rfd = Math.Min(A.Min.rfd, B.Min.rfd);
    lower.rfe = Math.Min(A.Min.rfe, B.Min.rfe);
    lower.rff = Math.Min(A.Min.rff, B.Min.rff);
    upper.rfd = Math.Max(A.Max.rfd, B.Max.rfd);
    upper.rfe = Math.Max(A.Max.rfe, B.Max.rfe);
    upper.rff = Math.Max(A.Max.rff, B.Max.rff);
    return new Box3(lower, upper);
  }

  public static Box3 Union(Box3 first, Box3 second) {
    // Each component of the Vector3.rfj seeds is overwritten below, so only the per-axis maxima
    // and minima reach the result.
    var upper = Vector3.rfj;
    Vector3 lower = Vector3.rfj;
    upper.rfd = Math.Max(first.Max.rfd, second.Max.rfd);
    upper.rfe = Math.Max(first.Max.rfe, second.Max.rfe);
    upper.rff = Math.Max(first.Max.rff, second.Max.rff);
    lower.rfd = Math.Min(first.Min.rfd, second.Min.rfd);
    lower.rfe = Math.Min(first.Min.rfe, second.Min.rfe);
    lower.rff = Math.Min(first.Min.rff, second.Min.rff);
    return new Box3(lower, upper);
  }

  public static Box3 Intersect(Box3 first, Box3 second) {
    Vector3 upper = Vector3.rfj;
    Vector3 lower = Vector3.rfj;
    // Overlap runs from the larger minimum to the smaller maximum on each axis. Disjoint boxes,
    // such as X ranges 0..1 and 2..3, give lower 2 above upper 1, so the constructor throws; boxes
    // that only touch give a flat box.
    lower.rfd = Math.Max(first.Min.rfd, second.Min.rfd);
    lower.rfe = Math.Max(first.Min.rfe, second.Min.rfe);
    lower.rff = Math.Max(first.Min.rff, second.Min.rff);
    upper.rfd = Math.Min(first.Max.rfd, second.Max.rfd);
    upper.rfe = Math.Min(first.Max.rfe, second.Max.rfe);
    upper.rff = Math.Min(first.Max.rff, second.Max.rff);
    return new Box3(lower, upper);
  }

  public static Box3 ExpandToInclude(Box3 box, Vector3 point) {
    var lower = Vector3.rfj;
    Vector3 upper = Vector3.rfj;
    // Example: box (0,0,0)-(1,1,1) with point (2,-1,0.5) gives (0,-1,0)-(2,1,1); a point already
    // inside returns an equal box.
    upper.rfd = Math.Max(box.Max.rfd, point.rfd);
    upper.rfe = Math.Max(box.Max.rfe, point.rfe);
    upper.rff = Math.Max(box.Max.rff, point.rff);
    lower.rfd = Math.Min(box.Min.rfd, point.rfd);
    lower.rfe = Math.Min(box.Min.rfe, point.rfe);
    lower.rff = Math.Min(box.Min.rff, point.rff);
    return new Box3(lower, upper);
  }
}
