using System.Collections.Generic;
using TORSATRA.UI.Common.WPFControls;
using Xunit;

namespace TORSATRA.UI.Common.WPFControls.Tests
{
    public class CSVColumnConfigTests
    {
        [Fact]
        public void HasData_IsTrueOnlyOnceDataHoldsValues()
        {
            var column = new CSVColumnConfig("T1", "Temperature 1");
            Assert.False(column.HasData);

            column.Data = new List<string>();
            Assert.False(column.HasData);

            column.Data.Add("21.5");
            Assert.True(column.HasData);
        }
    }
}
