namespace Athena.Common.Table
{
    /// <summary>
    /// A product test: the values written to P0.00, P0.01, P0.03 and P0.09 before it runs.
    /// </summary>
    public class TestPro
    {
        public int Id { get; set; }
        public int P1 { get; set; }
        public int P2 { get; set; }
        public int P3 { get; set; }
        public int P4 { get; set; }
    }
}
