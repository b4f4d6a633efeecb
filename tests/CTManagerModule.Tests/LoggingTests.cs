/*
 * Drives the program's shared logger end to end: set a file name and column choices, start it,
 * feed rows to its queue, close the queue, wait for its thread and read the file back.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CTManagerModule;
using Xunit;

namespace CTManagerModule.Tests
{
    // One class: Logging.log and LoggingModel.loggingModel are the program's shared instances.
    public class LoggingTests
    {
        [Fact]
        public void TheStreamLogHasAHeaderOfTheChosenColumnsAndEveryRow()
        {
            // A fresh name in the temp folder for each run; the logger adds .txt to it.
            var filename = Path.Combine(Path.GetTempPath(), "ctlog_" + Guid.NewGuid().ToString("N"));
            Logging.log.filename = filename;
            // Turning these two off drops CH1 and CH2_LTA from the header checked below.
            LoggingModel.loggingModel.LogCH1ACF = false;
            LoggingModel.loggingModel.LogCH2LTA = false;

            Logging.log.StartLogging();
            for (int row = 0; row < 12; row++)
                Logging.log.log_msgs.Add(new[] { "2024.01.02", "03:04:05." + row, row.ToString() });
            // CompleteAdding marks the end of the rows. Join then waits for the logging thread so
            // that the file is complete before it is read.
            Logging.log.log_msgs.CompleteAdding();
            Logging.log.log_thread.Join();

            var lines = File.ReadAllLines(filename + ".txt");
            File.Delete(filename + ".txt");
            Assert.Equal("", lines[0]);
            Assert.Equal("Date,Time,CH0,CH2,CH3,CH4,CH5,CH6,CH0_LTA,CH1_LTA,CH3_LTA,CH4_LTA,CH5_LTA,CH6_LTA,X Value,Y Value,"
                + "System Flags(hex),Events(hex),Trackpad Flags(hex),ProxChannel0(hex),Touch Channels(hex) ,", lines[1]);
            // The last two rows are written although no tenth follows them.
            Assert.Equal(14, lines.Length);
            // One blank line, the header and 12 rows make 14 lines. Each row is its fields joined
            // by commas, with a trailing comma.
            Assert.Equal("2024.01.02,03:04:05.0,0,", lines[2]);
            Assert.Equal("2024.01.02,03:04:05.11,11,", lines[13]);
        }
    }
}
