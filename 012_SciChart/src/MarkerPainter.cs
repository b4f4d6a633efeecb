internal interface MarkerPainter
{
    bool HasEntry(int index);

    /// <summary>
    /// HasEntry lets a caller choose between AddEntry and UpdateEntry for an index.
    /// </summary>
    void AddEntry(double x, double y, double width, double height, int index);

    void UpdateEntry(double x, double y, double width, double height, int index);

    void ClearEntries();
}
