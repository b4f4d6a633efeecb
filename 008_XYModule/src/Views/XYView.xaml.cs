/*
 * Code-behind for the XY plot view. It binds every view instance to one static XYModel. When the
 * start button is clicked, it reconfigures device 1 from the device dictionary and sets up
 * address-based streaming. It also keeps the plot's width in proportion to its height.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using OxyPlot.Wpf;
using TempBackEnd;



namespace XYModule.Views
{
    public partial class XYView : UserControl
    {

        List<int> xarray = new List<int>();
        List<int> yarray = new List<int>();



        public XYView()
        {
            InitializeComponent();
            DataContext = xyModel;
              
           

        }

        /// <summary>
        /// Static, so every XYView created shares the same model, series and queue rather than each
        /// having its own.
        /// </summary>
        public static XYModel xyModel = new XYModel();


        private void StartXY_Click(object sender, RoutedEventArgs e)
        {
            // Parallel arrays passed together to LongStreamSetupByAddr: index 0 of each pairs
            // device number 2 with address value 0x03.
            int[] dev_nums = { 2 };
            byte[] add_vals = { 0x03 };

            DeviceWrapper nextdev = DeviceDictionary.GetDevDict(1);

            // Streaming is stopped first so the IC type, comms settings and event mode are applied
            // before power-on and the new stream setup.
            nextdev.StopStreaming();
            nextdev.SetICType(CT210_constants.IC_TYPE.ICType_HIDL);
            nextdev.SetupComms(CT210_constants.COMMS_TYPE.CommsType_HID, CT210_constants.COMMS_SPEED.CommsSpeed_HID_HS);
            nextdev.EventMode(2, 100, 100, 20);
            nextdev.PowerOn();
            Thread.Sleep(5);
            nextdev.LongStreamSetupByAddr(add_vals, dev_nums);

        }

        private void xyPlot_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var height = xyPlot.Height;
        }



        private void xyGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var parentHeight = xyPlot.ActualHeight;
            // The ratio 127/255 matches the model's x range 0–127 against its y range 0–255. A
            // height of 510 gives a width of 510 * 127 / 255 = 254, computed as a double.
            xyPlot.Width = parentHeight * 127/255; 
        }


    }

    

   
}
