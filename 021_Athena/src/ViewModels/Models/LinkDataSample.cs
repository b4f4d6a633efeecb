namespace Athena.ViewModels.Models
{
    /// <summary>
    /// One raw register access on the link page: for a read, Data is the register count (1 or 2);
    /// for a write, the value.
    /// </summary>
    public class LinkDataSample
    {
        public byte SlaveId { get; set; } = 1;
        public ushort Address { get; set; }
        public int Data { get; set; } = 1;
    }
}
