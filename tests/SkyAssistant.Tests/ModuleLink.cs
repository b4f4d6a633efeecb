using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SkyAssistant.Skylink;
using SkylinkModule;

namespace SkyAssistant.Tests
{
    /// <summary>
    /// A Skylink module stand-in on one end of a socat pseudo-terminal pair, and the program's end
    /// of it: received bytes go to SkylinkDecode as MainWindow's DataReceived hands them on, and
    /// frames go out through SkylinkSend.Format as its send loop writes them.
    /// </summary>
    sealed class ModuleLink : IDisposable
    {
        private readonly Process socat;
        private readonly FileStream port;
        private readonly SkylinkDecode decode = new SkylinkDecode();
        private SkylinkMsg msg = new SkylinkMsg();
        private byte seq;

        public ModuleLink(byte type, byte model)
        {
            string name = Path.Combine(Path.GetTempPath(), "skylink-" + Guid.NewGuid().ToString("N"));
            socat = Process.Start(new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={name}-module pty,raw,echo=0,link={name}-program") { UseShellExecute = false });
            WaitFor(() => File.Exists(name + "-module") && File.Exists(name + "-program"));
            Module = new Module(name + "-module", type, model);
            Module.Start();
            port = new FileStream(name + "-program", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public Module Module { get; }

        public static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) throw new TimeoutException();
                Thread.Sleep(5);
            }
        }

        /// <summary>Sends a CMD frame with the command's parameters, as SkylinkSendLoop does.</summary>
        public unsafe void SendCmd(CMD_t data)
        {
            var frame = SkylinkSend.Format(seq++, (byte)SkylinkMsgID.CMD, data, (byte)sizeof(CMD_t));
            port.Write(frame.ToArray(), 0, frame.Count);
            port.Flush();
        }

        private void Receive()
        {
            var buffer = new byte[256];
            try
            {
                int n;
                while ((n = port.Read(buffer, 0, buffer.Length)) > 0)
                {
                    var chunk = new byte[n];
                    Array.Copy(buffer, chunk, n);
                    decode.ParseChar(ref msg, chunk);
                }
            }
            catch (IOException)
            {
            }
        }

        public void Dispose()
        {
            Module.Dispose();
            socat.Kill();
            socat.WaitForExit();
            port.Dispose();
        }
    }
}
