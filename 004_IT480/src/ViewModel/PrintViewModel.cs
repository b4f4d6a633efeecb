/*
 * Collects the current measurement data for a print view. The constructor copies device info and
 * per-channel table rows from the data manager's current data, and builds a channel label and
 * color list from the graph settings. Setting Current refreshes DevInfo, and the print date and
 * file name are computed on each read.
 */
using IT_480.Common;
using IT_480.Model;
using Microsoft.Practices.Prism.Commands;
using SciChart.Charting.Visuals;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Forms;

namespace IT_480.ViewModel
{
    public class PrintViewModel : ViewModelBase
    {
        private CurrentData current;
        private List<DevInfo> devInfo;
        private List<ChannelTableData> tableData;

        private DataManager dataM = Manager.DataManager;
        private GraphSettings graphSettings = GraphSettings.Instance;

        public PrintViewModel()
        {
            current = Manager.DataManager.Current;
            DevInfo = Current.ResData.DevInfoList.Values.ToList();
            // Each DataList entry contributes its Data, so TableData has one row per entry.
            TableData = Current.DataList.Select(n => n.Data).ToList();
            ChColor = new List<ChColor>();
            foreach (var v in graphSettings.Channel.Setting)
            {
                // Channel numbers are zero-based, so ChNo 0 gets the DeviceCH resource text
                // followed by "1".
                ChColor.Add(new ChColor { Ch = IT_480.Properties.Resources.DeviceCH + (v.ChNo + 1).ToString(), Color = v.ColorInfo });
            }
        }

        public System.Windows.Media.Imaging.BitmapSource ChartSource { get; set; }
        public List<ChColor> ChColor { get; set; }

        public CurrentData Current
        {
            get { return current; }
            set
            {
                SetProperty(ref current, value);
                // Reads Current after SetProperty, so DevInfo follows the newly assigned value; a
                // null value throws here.
                DevInfo = Current.ResData.DevInfoList.Values.ToList();
            }
        }
        public List<DevInfo> DevInfo
        {
            get { return devInfo; }
            set { SetProperty(ref devInfo, value); }
        }
        public List<ChannelTableData> TableData
        {
            get { return tableData; }
            set { SetProperty(ref tableData, value); }
        }

        public DateTime PrintDate
        {
            get
            {
                return DateTime.Now;
            }
        }
        public string PrintDataFileName
        {
            get
            {
                // For example, "run1" becomes "run1.itb".
                return Current.FileName + ".itb";
            }
        }
        void OnWindowLoaded(object sender, EventArgs e)
        {
            Content = dataM.Current;
        }
    }

    public class ChColor
    {
        public string Ch { get; set; }
        public System.Windows.Media.Color Color { get; set; }
    }
}
