/*
 * Holds the plot model for an XY trackpad display: a fixed 0–127 by 0–255 grid with one scatter
 * series and one line series. Colour, active series and history length are read from static
 * OptionsModel settings. Producers add int[] values (index 0 x, index 1 y) to XYValues, and
 * StartXY starts a background thread that drains the queue and passes the values to PlotXY in
 * groups of eight. PlotXY and ClearXY change the series only under XYPlotModel.SyncRoot. The
 * currentX/currentY properties raise PropertyChanged so bound views can show the latest point.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Media;
using GUIOptionsMenu;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;


namespace XYModule
{

    public class XYModel : INotifyPropertyChanged
    {

       /// <summary>
       /// Unbounded queue shared between producers and the consumer thread started by StartXY.
       /// </summary>
       public BlockingCollection<int[]> XYValues;
       private Axis yaxis;
       private Axis xaxis;
       public ScatterSeries scatter_series;
       public LineSeries line_series;
       public event PropertyChangedEventHandler PropertyChanged;
       private int currentx;
       private int currenty;
       List<int> xlist;
       List<int> ylist;
       /// <summary>
       /// Remembers the amount_of_points value in effect at the previous point, so PlotXY can
       /// detect that the setting changed; it is 0 until the first point.
       /// </summary>
       private int count;
       public Thread xy_thread;

       protected virtual void OnPropertyChanged(string propertyName)
       {
           // Copying the delegate to a local means a handler removed after the null check cannot
           // cause a null call.
           PropertyChangedEventHandler handler = PropertyChanged;
           if (handler != null)
               handler(this, new PropertyChangedEventArgs(propertyName));
       }

       public PlotModel XYPlotModel { get; private set; }

       public int currentX
       {
           get { return currentx; }
           set
           {
               currentx = value;
               OnPropertyChanged("currentX");
           }
       }

       public int currentY
       {
           get { return currenty; }
           set
           {
               currenty = value;
               OnPropertyChanged("currentY");
           }
       }
       
       public XYModel()
       {
           XYValues = new BlockingCollection<int[]>();
           // With range 0–255 and step 85, the gridlines fall at 0, 85, 170 and 255. The x axis
           // below uses step 63.5 for lines at 0, 63.5 and 127.
           yaxis = new LinearAxis
           {
               Position = AxisPosition.Left,
               IsZoomEnabled = false,
               IsPanEnabled = false,
               AbsoluteMinimum = 0,
               Minimum = 0,
               Maximum = 255,
               MajorGridlineStyle = LineStyle.Solid,
               MajorStep = 85
           };

           xaxis = new LinearAxis
           {
               Position = AxisPosition.Bottom,
               IsZoomEnabled = false,
               IsPanEnabled = false,
               Minimum = 0,
               Maximum = 127,
               MajorGridlineStyle = LineStyle.Solid,
               MajorStep = 63.5
               
           };


           // The colour is read once here; PlotXY reapplies OptionsModel.xy_color on every point,
           // so later colour changes still take effect.
           scatter_series = new ScatterSeries()
           {
               MarkerFill = OxyColor.FromRgb(OptionsModel.xy_color.R, OptionsModel.xy_color.G, OptionsModel.xy_color.B)
           };

           line_series = new LineSeries()
           {
               Color = OxyColor.FromRgb(OptionsModel.xy_color.R, OptionsModel.xy_color.G, OptionsModel.xy_color.B) 
           };

           xlist = new List<int>();
           ylist = new List<int>();
           

           XYPlotModel = new PlotModel
           {
               Title = "XY trackpad",
           };
           

        XYPlotModel.Axes.Add(yaxis);
           XYPlotModel.Axes.Add(xaxis);
           XYPlotModel.Series.Add(scatter_series);
           XYPlotModel.Series.Add(line_series);


        
       }



       public void StartXY()
       {
           xy_thread = new Thread(() => HandleQueue(XYValues));
           // A background thread does not keep the process alive when the application exits.
           xy_thread.IsBackground = true;
           xy_thread.Start();
       }

       public void HandleQueue(BlockingCollection<int[]> XYValues)
       {
           List<int[]> batch = new List<int[]>();
           int batchCount = 0;

           // This blocks while the queue is empty and only ends once adding is marked complete and
           // every item has been taken.
           foreach (int[] xy_values in XYValues.GetConsumingEnumerable())
           {               
               batchCount++;
               batch.Add(xy_values);
               // Values are plotted only in full groups of eight; up to seven values wait in batch
               // until the eighth arrives.
               if (batchCount == 8)
               {

                   PlotXY(batch);
                   batchCount = 0;
                   // The list is reused, which is possible because PlotXY has finished with it
                   // synchronously by this point.
                   batch.Clear();
               }
           }
       }

       public void ClearXY()
       {
           // Takes the same lock as PlotXY so clearing never interleaves with adding or trimming
           // points. Only series whose option is checked are cleared.
           lock (XYPlotModel.SyncRoot)
           {
           if (OptionsModel.scatter_series_checked)
           {
               scatter_series.Points.Clear();
           }
           if (OptionsModel.line_series_checked)
           {
               line_series.Points.Clear();
           }
           }

           XYPlotModel.InvalidatePlot(true);
           
       }

       public void PlotXY(List<int[]> xyvalues)
       {
           
            
           lock (XYPlotModel.SyncRoot)
           {
           foreach (int[] point in xyvalues)
           {
               
               // A change in amount_of_points clears both series. For example, if count is 100 and
               // the setting is now 50, both are emptied, then count becomes 50.
               if((count != 0) && (count != OptionsModel.amount_of_points))
               {
                   line_series.Points.Clear();
                   scatter_series.Points.Clear();
               }

               scatter_series.MarkerFill = OxyColor.FromRgb(OptionsModel.xy_color.R, OptionsModel.xy_color.G, OptionsModel.xy_color.B);
               line_series.Color = OxyColor.FromRgb(OptionsModel.xy_color.R, OptionsModel.xy_color.G, OptionsModel.xy_color.B);

               count = OptionsModel.amount_of_points;

               // Each mode empties the other series so only one shows data. If both options are
               // checked, the line branch runs second and clears the scatter point just added.
               if (OptionsModel.scatter_series_checked)
               {
                   line_series.Points.Clear();
                   scatter_series.Points.Add(new ScatterPoint(point[0], point[1],double.NaN,double.NaN,null) { Size = 1 });
                   // Scatter mode reports x mirrored around 127 (x = 27 gives 100), while line
                   // mode reports x unchanged.
                   currentX = Math.Abs(point[0] - 127);
                   currentY = point[1];

               }
               if (OptionsModel.line_series_checked)
               {
                   scatter_series.Points.Clear();
                   line_series.Points.Add(new DataPoint(point[0], point[1]));
                   currentX = point[0];
                   currentY = point[1];

               }
               XYPlotModel.InvalidatePlot(true);

               if (OptionsModel.line_series_checked)
               {
                   // Trimming runs after the add, so at most amount_of_points − 1 points remain
                   // after each iteration. With 3, adding the third point removes the first,
                   // leaving 2.
                   if(line_series.Points.Count == OptionsModel.amount_of_points)
                   {
                       line_series.Points.RemoveAt(0);
                   }

               }

               if (OptionsModel.scatter_series_checked)
               {
                   if(scatter_series.Points.Count == OptionsModel.amount_of_points)
                   {
                       scatter_series.Points.RemoveAt(0);
                   }
               }
           }
           }

       }
    }
}
