/*
 * Row type for alarm definitions, with a number plus a name, description and solution each in
 * Chinese and in English.
 */
namespace Athena.Common.Table
{
    public class AlarmSetting
    {
        public int Id { get; set; }
       
        public string No { get; set; }
        /// <summary>
        /// 与报警表连接的Key
        /// </summary>
        public ushort Key { get; set; }

        public string ChName { get; set; }
        public string ChInfo { get; set; }
        public string ChSolution { get; set; }


        public string EnName { get; set; }
        public string EnInfo { get; set; }
        public string EnSolution { get; set; }

    }

    
}
