/*
 * Runs a one-step test of a drive over Modbus. A confirmed command loads a stored TestPro row and
 * writes its four parameters, restores defaults and soft-restarts. It then captures two
 * oscilloscope runs whose samples feed two line charts. Confirm runs the steps in order on
 * background tasks, appending a line to the shared StringBuilder and republishing it through
 * OptDesc and Progress after each step. ReadWaveData and RotateWaveData each set the capture
 * registers, start the capture, poll register 12393 for a status bit, then read 100 blocks of 80
 * registers and decode them into 1000 samples, matching the 1000 X-axis labels built in Init.
 */
using Athena.Common;
using Athena.Common.Helper;
using Athena.Common.Table;
using Athena.Properties;
using HandyControl.Controls;
using Prism.Commands;
using SqlSugar;
using System.Buffers;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using TouchSocket.Core;
using TouchSocket.Modbus;
using TouchSocket.SerialPorts;
using LiveChartsCore;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using SkiaSharp;

namespace Athena.ViewModels;

public class TestProViewModel : BaseMainViewModel
{
    #region 属性

    private int progress;

    // 2. 定义图表属性
    private ObservableCollection<Axis> xAxis1;
    private ObservableCollection<Axis> yAxis1;
    /// <summary>
    /// Series1 draws position and lu from ReadWaveData; Series2 draws lqr and lq from
    /// RotateWaveData. Both are replaced with real arrays only when a capture finishes.
    /// </summary>
    private ObservableCollection<LineSeries<decimal>> series1;

    private ObservableCollection<Axis> xAxis2;
    private ObservableCollection<Axis> yAxis2;
    private ObservableCollection<LineSeries<decimal>> series2;

    /// <summary>
    /// Every device read and write in this class goes through modbus.GetInstance() with unit id 1.
    /// </summary>
    private readonly ModbusFactory modbus;
    private readonly SqlSugarScope _sqlSugarScope;
    private string optDesc;
    private ObservableCollection<TestPro> testPros = new ObservableCollection<TestPro>();

    public DelegateCommand<int?> ConfirmCmd { get; set; }

    public TestProViewModel(ModbusFactory modbus, SqlSugarScope sqlSugarScope)
    {
        // 初始化图表属性
        XAxis1 = new ObservableCollection<Axis>
        {
            new Axis { Name = "ms", ShowSeparatorLines = true, Tag = "1",
                Labels = new List<string>() }
        };

        // The Labeler casts the tick value to decimal and prints it with thousands separators and
        // no decimals, so 12345.6 shows as "12,346".
        YAxis1 = new ObservableCollection<Axis>
        {
            new Axis { ShowSeparatorLines = true, Tag = "0",IsVisible=true, Position = AxisPosition.Start, Labeler = value => ((decimal)value).ToString("#,##0") },
            new Axis { ShowSeparatorLines = true, Tag = "1",IsVisible=true, Position = AxisPosition.Start, Labeler = value => ((decimal)value).ToString("#,##0")},

        };

        // Both series scale on Y axis 0, so the second axis in YAxis1 has no series bound to it.
        Series1 = new ObservableCollection<LineSeries<decimal>>
        {
            new LineSeries<decimal>
            {
                Name = "当前位置",
                Values = Array.Empty<decimal>(),
                Fill = null,
                IsVisible = true,
                LineSmoothness = 0,
                GeometrySize = 1,
                ScalesYAt = 0,
                ScalesXAt = 0
            },
            new LineSeries<decimal>
            {
                Name = "lu",
                Values = Array.Empty<decimal>(),
                Fill = null,
                IsVisible = true,
                LineSmoothness = 0,
                GeometrySize = 1, 
                ScalesYAt = 0,
                ScalesXAt = 0
            }
        };
        XAxis2 = new ObservableCollection<Axis>
        {
            new Axis { Name = "ms", ShowSeparatorLines = true, Tag = "1",
                Labels = new List<string>() }
        };

        YAxis2 = new ObservableCollection<Axis>
        {
            new Axis { ShowSeparatorLines = true, Tag = "0",IsVisible=true, Position = AxisPosition.Start, Labeler = value => ((decimal)value).ToString("#,##0") },
            new Axis { ShowSeparatorLines = true, Tag = "1",IsVisible=true, Position = AxisPosition.Start, Labeler = value => ((decimal)value).ToString("#,##0")},

        };

        // lqr scales on Y axis 0 and lq on Y axis 1, so each of the two axes gets its own range.
        Series2 = new ObservableCollection<LineSeries<decimal>>
        {
            new LineSeries<decimal>
            {
                Name = "lqr",
                Values = Array.Empty<decimal>(),
                Fill = null,
                IsVisible = true,
                LineSmoothness = 0,
                GeometrySize = 1,
                ScalesYAt = 0,
                ScalesXAt = 0
            },
            new LineSeries<decimal>
            {
                Name = "lq",
                Values = Array.Empty<decimal>(),
                Fill = null,
                IsVisible = true,
                LineSmoothness = 0,
                GeometrySize = 1, 
                ScalesYAt = 1,
                ScalesXAt = 0
            }
        };
        this.modbus = modbus;
        _sqlSugarScope = sqlSugarScope;
        ConfirmCmd = new DelegateCommand<int?>(Confirm);
        Init();
    }


    /// <summary>
    /// Shared log of finished steps. Confirm clears it at the start of each run and copies it into
    /// OptDesc after every append.
    /// </summary>
    private readonly StringBuilder sb = new StringBuilder();

    /// <summary>
    /// Runs the whole test for the TestPro row whose key is id. The two Task.Run blocks run one
    /// after the other, so sb, OptDesc and Progress are never written from both at once.
    /// </summary>
    private async void Confirm(int? id)
    {
        try
        {
            if (!id.HasValue)
            {
                Growl.WarningGlobal("主键为空");
                return;
            }
            if (HandyControl.Controls.MessageBox.Ask("即将一步检测，是否继续？") == MessageBoxResult.OK)
            {
                // Sets a global typeface that has a glyph for a Chinese character, so the Chinese
                // series names can be drawn on the charts.
                LiveCharts.Configure(config =>
                 config.HasGlobalSKTypeface(SKFontManager.Default.MatchCharacter('汉')));

                IsLoading = true;
                sb.Clear();
                Progress = 0;
                // 1.预设参数
                await Task.Run(async () =>
                {
                    // Begin must come first so the stored parameters are on the device before the
                    // default restore and the restart that follow.
                    await Begin(id.Value);
                    await Task.Delay(1000);
                    sb.AppendLine("1.写入数据 P0.00, P0.01,P0.03,P0.09");
                    OptDesc = sb.ToString();

                    // 2.恢复出厂设置
                    Progress = 10;
                    await Reset();
                    await Task.Delay(1000);
                    sb.AppendLine("2.恢复出厂设置");
                    OptDesc = sb.ToString();
                    Progress = 20;
                    // 3.软重启
                    await PowerRestAsync();
                    // The device gets 10 s to come back after the soft restart before sampling
                    // begins.
                    await Task.Delay(10000);
                    sb.AppendLine("3.软重启");
                    OptDesc = sb.ToString();
                });


                // 4.采集当前位置数据 
                await Task.Run(async () =>
                {
                    await Task.Delay(1000);
                    sb.AppendLine("4.1开始采样当前位置和lu且对象");
                    OptDesc = sb.ToString();
                    Progress = 40;
                    var waveResult = await ReadWaveData();
                    await Task.Delay(1000);
                    // Indices 100 and 900 are in range because ReadWaveData always returns 1000
                    // samples (100 blocks of 10).
                    sb.AppendLine($"4.2结束采样当前位置和lu以及二次对象值[{waveResult.current[100]},{waveResult.current[900]},{waveResult.yd},{waveResult.ced}]");
                    OptDesc = sb.ToString();
                    Progress = 70;
                    // yd and ced are uint, so the subtraction wraps in the default unchecked
                    // context. For example, yd 100 and ced 700 give 4294966696, which the int cast
                    // turns into -600, so Abs gives 600.
                    if (Math.Abs((int)(waveResult.yd - waveResult.ced)) > 500)
                    {

                        HandyControl.Controls.MessageBox.Warning("两次对象值大于等于500，人工干预");
                        // This return only ends the lambda. The awaited task completes normally,
                        // steps 5 and 6 are skipped, and finally still clears IsLoading.
                        return;
                    }
                    // When the position at sample 900 is lower than at sample 100, register 8200
                    // (logged as P0.08) is set to 1 and the capture is repeated. If the second
                    // capture still falls, the run stops.
                    if (waveResult.current[900] < waveResult.current[100])
                    {
                        // 从当前位置反向
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 8200, 1);
                        await Task.Delay(1000);
                        sb.AppendLine("A.P0.08设置成1");
                        OptDesc = sb.ToString();
                        await Task.Delay(1000);
                        sb.AppendLine("4.1.1开始采样当前位置和lu且对象");
                        OptDesc = sb.ToString();
                        var reversedWaveResult = await ReadWaveData();
                        sb.AppendLine($"4.2.1结束采样当前位置和lu以及二次对象值[{reversedWaveResult.current[100]},{reversedWaveResult.current[900]},{reversedWaveResult.yd},{reversedWaveResult.ced}]---");
                        OptDesc = sb.ToString();
                        if (Math.Abs((int)(reversedWaveResult.yd - reversedWaveResult.ced)) > 500)
                        {

                            HandyControl.Controls.MessageBox.Warning("两次对象值大于等于500，人工干预");
                            return;
                        }
                        if (reversedWaveResult.current[900] < reversedWaveResult.current[100])
                        {
                            HandyControl.Controls.MessageBox.Warning("[P0.08设置成1依然失败]");
                            return;
                        }

                    }

                    // 5.开启使能
                    await Task.Delay(1000);
                    sb.AppendLine("5.开启使能旋转[500,500,500,右]  并采集lqr,lq");
                    OptDesc = sb.ToString();
                    Progress = 80;
                    // The returned samples are not used here; they reach the chart through Series2
                    // inside RotateWaveData.
                    await RotateWaveData();

                    // 6.关闭使能P4.16
                    await modbus.GetInstance().WriteSingleRegisterAsync(1, 12368, 0); //关示波器
                    //P4.16
                    await modbus.GetInstance().WriteSingleRegisterAsync(1, 12292, 0);//关使能
                    // By this point registers 12368 and 12292 have both been written to 0, after
                    // RotateWaveData had left 12292 at 1.
                    sb.AppendLine("6.结束  --- 关闭示波器  -- 关闭使能");
                    OptDesc = sb.ToString();
                    Progress = 100;
                });

            }

        }
        catch (Exception ex)
        {
            // Exceptions thrown inside either Task.Run surface through await here, including the
            // TimeoutException from the polling loops.
            HandyControl.Controls.MessageBox.Error(ex.Message);
        }
        finally
        {
            IsLoading = false;
        }
    }


    /// <summary>
    /// 一键检测开始前的准备
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private async Task Begin(int id)
    {
        // Loads the row by primary key; its P1 to P4 are written in order to the four addresses
        // below.
        var para = _sqlSugarScope.Queryable<TestPro>().InSingle(id);
        ushort[] address = [8192,//P0.00
            8193,//P0.01
            8195,//P0.03
            8201//P0.09
            ];

        int[] values = [para.P1, para.P2, para.P3, para.P4];
        for (int i = 0; i < address.Length; i++)
        {
            // The cast keeps only the low 16 bits, so a stored value of 40000 is sent as -25536.
            await modbus.GetInstance().WriteSingleRegisterAsync(1, address[i], (short)values[i]);
        }
    }

    // P4.58.0
    private async Task PowerRestAsync()
    {
        // Any exception from this write is swallowed, so the restart command never stops Confirm.
        // Confirm then waits 10 s regardless.
        try
        {

            await modbus.GetInstance().WriteSingleRegisterAsync(1, 12458, 1);
        }
        catch (Exception)
        {

        }
    }


    //恢复出厂设置
    private async Task Reset()
    {
        //P4.07
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12319, 1); //恢复默认值
    }


    //一次对象
    private async Task<uint> Antiphase()
    {
        //P4.3.3
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12299, 1);
        // tryNum is decremented before the check, so 10 allows 9 reads, each after a 3 s delay,
        // about 27 s in total before the timeout.
        int tryNum = 10;
        string byteStr;
        do
        {
            tryNum--;
            if (tryNum <= 0)
            {
                throw new TimeoutException(Resources.Message_Timeout);
            }
            await Task.Delay(3000);
            //P438 
            var result = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12393, 1);
            // Data[1] is the low byte of the register. byteStr[6] and byteStr[7] are its bits 1
            // and 0, so the loop exits only when bit 1 is set and bit 0 is clear. For example,
            // 0x02 ("00000010") exits and 0x03 ("00000011") keeps polling.
            byteStr = Convert.ToString(result.Data[1], 2).PadLeft(8, '0');
        }
        while (byteStr[6] != '1' || byteStr[7] != '0');

        //拿对象
        var response = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12300, 1);
        var reader = response.CreateReader();
        // One 16-bit register is read and widened to uint for the caller.
        return reader.ReadUInt16();

    }


    /// <summary>
    /// 采集当前位置和lu
    /// </summary>
    /// <returns></returns>
    public async Task<(IList<decimal> current, IList<decimal> lu, uint yd, uint ced)> ReadWaveData()
    {

        // P4.09 写入0
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12377, 0); //1.修改间隔

        // 修改 Sample P4.10 1250
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12380, 250);

        //写入数据 5个数据 250*2*5
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12369, 12342);
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12370, 12343);
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12371, 12348);

        // 开启 
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12368, 1);//writeValues 4 

        // 一次对象值P4.05 对象值
        var antiphaseResult = await Antiphase();

        //等待2秒
        await Task.Run(async () =>
        {
            // As in Antiphase, 10 allows 9 reads, about 18 s, before the timeout.
            int tryNum = 10;
            string byteStr;
            do
            {
                tryNum--;
                if (tryNum <= 0)
                {
                    throw new TimeoutException(Resources.Message_Timeout);
                }
                //等待 
                await Task.Delay(2000);
                var result = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12393, 1);
                // Only the top bit of the high byte is tested.
                byteStr = Convert.ToString(result.Data[0], 2).PadLeft(8, '0');
            }
            while (byteStr[0] != '1');
           
        });


        // Block i starts at 16384 + 80*i, so the 100 blocks read registers 16384 to 24383, and the
        // last block starts at 24304.
        ushort readBeginAddress = 16384; //读取的开始地址 8192+8192=16384
        const int groupNum = 100;


        // 开始地址 结束地址
        var samples = await Task.Run(async () =>
        {
            // The lists are filled on a worker thread and then handed to Series1 as arrays,
            // replacing the empty initial Values.
            IList<decimal> current = new List<decimal>();
            IList<decimal> lu = new List<decimal>();
            for (var i = 0; i < groupNum; i++)
            {
                // Each 80-register block is 160 bytes, which is 10 samples of 16 bytes. Each
                // sample is one Int32 position and six Int16 words, and only the first Int16 is
                // kept, as lu.
                var blockResponse = await modbus.GetInstance().ReadHoldingRegistersAsync(1, (ushort)(readBeginAddress + (i * 80)), 80);
                using var blockReader = blockResponse.CreateReader();
                for (var j = 0; j < 10; j++)
                {
                    decimal current1 = blockReader.ReadInt32();
                    decimal lu1 = blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    current.Add(current1);
                    lu.Add(lu1);
                }

            }
            // 2. 构建 LineSeries<decimal>（index 0 = 当前位置，index 1 = 力矩）
            Series1[0].Values = new DoubleBuffer<decimal>(current.ToArray());
            Series1[1].Values = new DoubleBuffer<decimal>(lu.ToArray());
            return (current, lu);
        });



        //一次对象
        var antiphaseResult2 = await Antiphase();
        // yd is the value read before the samples and ced the value read after them. Confirm
        // compares the two to decide whether to continue.
        return (samples.current, samples.lu, antiphaseResult, antiphaseResult2);
    }


    /// <summary>
    /// 旋转右1000
    /// </summary>
    /// <returns></returns>
    public async Task<(IList<decimal> current, IList<decimal> lu)> RotateWaveData()
    {
        //开启使能
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12292, 1);//writeValues 4 

        //写入lu参数
        using var block = new ValueByteBlock(6);
        // Three words of 500 are sent in one write starting at 8709, matching the [500,500,500]
        // logged by Confirm.
        block.WriteUInt16(500);
        block.WriteUInt16(500);
        block.WriteUInt16(500);
        await this.modbus.GetInstance().WriteMultipleRegistersAsync(1, 8709, block.ToArray());

        //如果不开启使能 会出现等待很久并且示波器处于关闭状态,设置使能写入P4.17为1
        //P4.17
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 1);

        // P4.09 写入0
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12377, 0); //1.修改间隔

        // 修改 Sample P4.10 1250
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12380, 150);

        //写入数据
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12369, 12352);
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12370, 12353);

        // 开启 
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12368, 1);//writeValues 4 

        // Same wait as in ReadWaveData: up to 9 reads 2 s apart until the top bit of the high byte
        // of 12393 is set.
        await Task.Run(async () =>
        {
            int tryNum = 10;
            string byteStr;
            do
            {
                tryNum--;
                if (tryNum <= 0)
                {
                    throw new TimeoutException(Resources.Message_Timeout);
                }
                await Task.Delay(2000);
                var result = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12393, 1);
                byteStr = Convert.ToString(result.Data[0], 2).PadLeft(8, '0');
            }
            while (byteStr[0] != '1');
        });

        ushort readBeginAddress = 16384; //读取的开始地址 8192 8192 = 16384
        const int groupNum = 100;


        // 开始地址 结束地址
        var samples = await Task.Run(async () =>
        {
            IList<decimal> lqr = new List<decimal>();
            IList<decimal> lq = new List<decimal>();
            for (var i = 0; i < groupNum; i++)
            {
                // Each 16-byte sample here is eight Int16 words. Only the first two are kept, as
                // lqr and lq, and the rest are read just to advance the reader.
                var blockResponse = await modbus.GetInstance().ReadHoldingRegistersAsync(1, (ushort)(readBeginAddress + (i * 80)), 80);
                using var blockReader = blockResponse.CreateReader();
                for (var j = 0; j < 10; j++)
                {
                    decimal current1 = blockReader.ReadInt16();
                    decimal lu1 = blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    blockReader.ReadInt16();
                    lqr.Add(current1);
                    lq.Add(lu1);
                }

            }
            // 2. 构建 LineSeries<decimal>（index 0 = 当前位置，index 1 = 力矩）
            Series2[0].Values = new DoubleBuffer<decimal>(lqr.ToArray());
            Series2[1].Values = new DoubleBuffer<decimal>(lq.ToArray());
            return (lqr, lq);
        });

        // After the samples are read, 12293 is cleared, the device gets a 2 s pause, and 12292 is
        // written to 1 again. Confirm later clears 12292.
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 0);
        await Task.Delay(2000);

        //开启使能
        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12292, 1);
        // The tuple holds the same 1000-sample lists that were copied into Series2.
        return samples;
    }


    /// <summary>
    /// 数据初始化
    /// </summary>
    private void Init()
    {
        try
        {

            // A new collection is built and assigned whole, so bound views see a single TestPros
            // change instead of one per row.
            var testpros = new ObservableCollection<TestPro>();
            foreach (var item in _sqlSugarScope.Queryable<TestPro>().ToArray())
            {
                testpros.Add(item);
            }

            this.TestPros = testpros;

            // Label i is the step times (i + 1). The first chart runs 31, 62, … 31000 and the
            // second runs 18, 36, … 18000, giving 1000 labels each, one per sample.
            decimal xValue_ms = 31;
            decimal xValue_ms2 = 18;
            for (int i = 0; i < 1000; i++)
            {
                XAxis1[0]?.Labels?.Add((xValue_ms * (i + 1)) + string.Empty);
                XAxis2[0]?.Labels?.Add((xValue_ms2 * (i + 1)) + string.Empty);
            }
        }
        catch (Exception ex)
        {
            // A failed load or label build is shown as a warning with the full exception text, and
            // the constructor still completes.
            Growl.WarningGlobal(ex.ToString());
        }
    }

    public ObservableCollection<TestPro> TestPros
    {
        get => testPros;
        set => SetProperty(ref testPros, value);
    }

    public string OptDesc
    {
        get => this.optDesc;
        set => SetProperty(ref this.optDesc, value);
    }
    public ObservableCollection<Axis> XAxis1
    {
        get => xAxis1;
        set => SetProperty(ref xAxis1, value);
    }

    public ObservableCollection<Axis> YAxis1
    {
        get => yAxis1;
        set => SetProperty(ref yAxis1, value);
    }

    public ObservableCollection<LineSeries<decimal>> Series1
    {
        get => series1;
        set => SetProperty(ref series1, value);
    }
    
    public ObservableCollection<Axis> XAxis2
    {
        get => xAxis2;
        set => SetProperty(ref xAxis2, value);
    }

    public ObservableCollection<Axis> YAxis2
    {
        get => yAxis2;
        set => SetProperty(ref yAxis2, value);
    }

    public ObservableCollection<LineSeries<decimal>> Series2
    {
        get => series2;
        set => SetProperty(ref series2, value);
    }

    /// <summary>
    /// Confirm sets this to 0, 10, 20, 40, 70, 80 and 100 as its steps finish, and an early stop
    /// leaves it at the last value reached.
    /// </summary>
    public int Progress
    {
        get => this.progress;
        set => SetProperty(ref this.progress, value);
    }
    #endregion
}
