using System.IO;
using System.Diagnostics;
using Athena.Common;
using ModbusDrive;
using Prism.Events;
using SqlSugar;
using TouchSocket.Core;
using TouchSocket.Modbus;

namespace Athena.Tests
{
    /// <summary>
    /// What the program is joined to at start, made for the tests: the drive stand-in on one end of
    /// a socat pseudo-terminal pair, the settings database built from the program's script, and the
    /// one ModbusFactory (linked to the other end) and event aggregator the pages share.
    /// </summary>
    public sealed class DriveLink : IDisposable
    {
        private readonly List<Process> socats = new List<Process>();

        public DriveLink()
        {
            Folder = Directory.CreateTempSubdirectory("athena").FullName;
            Drive = new Drive(PseudoTerminalPair("drive", "athena"));
            Drive.Start();
            Database = new SqlSugarScope(new ConnectionConfig
            {
                DbType = SqlSugar.DbType.Sqlite,
                ConnectionString = $"DataSource={Path.Combine(Folder, "mydb.db")}",
                IsAutoCloseConnection = true,
            });
            Database.Ado.ExecuteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "mydb.sql")));
            Modbus = new ModbusFactory(Events);
            Modbus.CreateInstance(AthenaPort, 9600, 8);
            // The first exchange on the new pair pays for its set-up and can miss its one-second
            // reply time: it is made here, so that no page's single read is that one.
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    Modbus.GetInstance().ReadHoldingRegistersAsync(1, 12388, 1).GetAwaiter().GetResult();
                    break;
                }
                catch (Exception) when (attempt < 5)
                {
                }
            }
        }

        public string Folder { get; }
        public Drive Drive { get; }
        public SqlSugarScope Database { get; }
        public EventAggregator Events { get; } = new EventAggregator();
        public ModbusFactory Modbus { get; }
        public string AthenaPort => Path.Combine(Folder, "athena");

        /// <summary>Makes a linked pair of pseudo-terminals; returns the path of the first.</summary>
        public string PseudoTerminalPair(string first, string second)
        {
            var a = Path.Combine(Folder, first);
            var b = Path.Combine(Folder, second);
            socats.Add(Process.Start("socat", $"pty,raw,echo=0,link={a},ignoreeof pty,raw,echo=0,link={b},ignoreeof"));
            var deadline = DateTime.Now.AddSeconds(10);
            while (!(File.Exists(a) && File.Exists(b)) && DateTime.Now < deadline)
                Thread.Sleep(50);
            return a;
        }

        /// <summary>Waits for what an async command sets, at most the given time.</summary>
        public static async Task Until(Func<bool> condition, int milliseconds = 10000)
        {
            var deadline = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > deadline)
                    throw new TimeoutException("The condition was not met in time.");
                await Task.Delay(50);
            }
        }

        public void Dispose()
        {
            Modbus.GetInstance().SafeDispose();
            Drive.Dispose();
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }
}
