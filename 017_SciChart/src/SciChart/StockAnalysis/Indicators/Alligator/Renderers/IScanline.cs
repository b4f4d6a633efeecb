namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Builds one row from cells and spans with covers. Reset takes an x range and CompleteLine
    /// takes a y. Spans are read with GetFirstSpan and GetNextSpan.
    /// </summary>
    internal interface IScanline
    {
        void CompleteLine(int y);
        void Reset(int minX, int maxX);
        void ResetSpans();
        int GetY();
        ScanlineSpan GetFirstSpan();
        ScanlineSpan GetNextSpan();
        int GetSpanCount();
        byte[] GetCovers();
        void AddCell(int x, int cover);
        void AddSpan(int x, int length, int cover);
    }
}
