namespace Athena.ViewModels.Models
{
    /// <summary>
    /// A language the program offers; Code is the value stored under the Language setting.
    /// </summary>
    public class SoftLanguage
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
