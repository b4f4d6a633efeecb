namespace Athena.ViewModels.Models
{
    /// <summary>
    /// One alarm as shown: its number, name, cause and remedy in the chosen language; Key is the
    /// code the drive reports.
    /// </summary>
    public class AlarmModel
    {
        public int Id { get; set; }
        public string No { get; set; }
        public ushort Key { get; set; }
        public string Name { get; set; }
        public string Info { get; set; }
        public string Solution { get; set; }
    }
}
