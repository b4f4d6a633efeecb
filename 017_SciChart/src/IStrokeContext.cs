/// <summary>
/// Holds stroke settings as get/set pairs for cap, join and alignment styles, miter limit, width,
/// scale, offset, tolerance and an enabled flag. Opacity has a setter but no getter. Open, CurveTo,
/// SetDashIndex and Locate handle points tagged with an Iteration.ElementKind, and Locate can
/// change x and y through ref.
/// </summary>
internal interface IStrokeContext
{
    void Open();

    void CurveTo(double x, double y, Iteration.ElementKind kind);

    void SetDashIndex(int index);

    Iteration.ElementKind Locate(ref double x, ref double y);

    CapStyle GetCapStyle();

    JoinStyle GetJoinStyle();

    AlignMode GetAlignMode();

    void SetCapStyle(CapStyle capStyle);

    void SetJoinStyle(JoinStyle joinStyle);

    void SetAlignMode(AlignMode alignMode);

    void SetMiterLimit(double miterLimit);

    void SetWidth(double width);

    void SetOpacity(double opacity);

    void SetScale(double scale);

    void SetOffset(double offset);

    double GetMiterLimit();

    double GetWidth();

    double GetScale();

    double GetOffset();

    void SetEnabled(bool enabled);

    bool IsEnabled();

    void SetTolerance(double tolerance);

    double GetTolerance();
}
