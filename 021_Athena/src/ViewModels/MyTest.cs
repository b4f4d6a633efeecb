/*
 * Plain data holder with four string properties and no behaviour.
 */
namespace Athena.ViewModels
{
    public class MyTest
    {
        public string PnNo { get; set; }
        public string ParameterName { get; set; }
        
        public string ParamterEngName { get; set; }

        public string SenseEng { get; set; }

    }
}
