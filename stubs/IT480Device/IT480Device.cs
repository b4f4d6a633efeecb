// Stand-in for an IT-480 infrared thermometer on a serial port (the instrument cannot be had
// here). Start() makes a pseudo-terminal pair with socat; the program opens PortName (115200 8N1)
// and the stand-in answers on the other end. A request is "CMD[,p1[,p2]]\r", the reply
// "CMD,err[,params]\r" with err 0 for success, 1 for a parameter that is not a number, 2 for a
// value out of range, 99 for a command it does not know. Set values are kept; the
// temperature, ambient temperature and error flags are what the test sets. A Silent device reads
// and never answers. Under Mono a SerialPort opens a pseudo-terminal only with ptymodem.c (beside
// this file) preloaded: the test project builds it and sets LD_PRELOAD for its test host.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace IT480Device
{
    public sealed class IT480Device : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<string> received = new List<string>();
        private readonly string folder;
        private Process socat;
        private SerialPort port;
        private Thread reader;
        private volatile bool stopping;

        public IT480Device(string id, string name)
        {
            this.Id = id;
            this.Name = name;
            this.Model = "IT-480";
            this.Version = "1.00";
            this.GzNo = "GZ0000000001";
            this.Avg = 1;
            this.Emi = 0.95;
            this.Zero = 0;
            this.Fs = 500;
            this.LowerLimit = -50;
            this.UpperLimit = 1000;
            this.ScaleDifference = 10;
            this.Temperature = 25.0;
            this.Ambient = 25.0;
            this.folder = Path.Combine(Path.GetTempPath(), "it480-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>The path the program opens as its serial port.</summary>
        public string PortName
        {
            get { return Path.Combine(this.folder, "port"); }
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Model { get; set; }
        public string Version { get; set; }
        public string GzNo { get; set; }
        public int Avg { get; set; }
        public double Emi { get; set; }
        public double Zero { get; set; }
        public double Fs { get; set; }
        public double LowerLimit { get; set; }
        public double UpperLimit { get; set; }

        /// <summary>The smallest span of the analog scale (full scale less zero).</summary>
        public double ScaleDifference { get; set; }

        /// <summary>Object temperature in °C; G.T answers 7 below and 8 above the range, with the value.</summary>
        public double Temperature { get; set; }

        /// <summary>Sensor (ambient) temperature in °C, the second value of G.TS.</summary>
        public double Ambient { get; set; }

        /// <summary>The error flags G.ERR answers, as hex.</summary>
        public long ErrorFlags { get; set; }

        /// <summary>The current of the 4-20 mA output test, 0 when it is off.</summary>
        public int OutputCurrent { get; private set; }

        public bool Silent { get; set; }

        /// <summary>Every request received, without its CR.</summary>
        public List<string> Received
        {
            get
            {
                lock (this.received)
                {
                    return new List<string>(this.received);
                }
            }
        }

        public IT480Device Start()
        {
            Directory.CreateDirectory(this.folder);
            string device = Path.Combine(this.folder, "device");
            this.socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + this.PortName + " pty,raw,echo=0,link=" + device)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            for (int i = 0; i < 100 && !(File.Exists(this.PortName) && File.Exists(device)); i++)
            {
                Thread.Sleep(50);
            }

            this.port = new SerialPort(device, 115200, Parity.None, 8, StopBits.One) { NewLine = "\r", ReadTimeout = 200 };
            this.port.Open();
            this.reader = new Thread(this.Serve) { IsBackground = true };
            this.reader.Start();
            return this;
        }

        public void Dispose()
        {
            this.stopping = true;
            this.reader?.Join(2000);
            this.port?.Close();
            if (this.socat != null && !this.socat.HasExited)
            {
                this.socat.Kill();
                this.socat.WaitForExit(2000);
            }

            if (Directory.Exists(this.folder))
            {
                Directory.Delete(this.folder, true);
            }
        }

        /// <summary>The reply to one request, without its CR, or null for a silent device.</summary>
        public string Answer(string request)
        {
            string[] parts = request.Split(',');
            string command = parts[0];
            switch (command)
            {
                case "G.CHK": return Reply(command, 0, "InfraredThermometer");
                case "G.NAME": return Reply(command, 0, this.Name);
                case "G.ID": return Reply(command, 0, this.Id);
                case "G.MODEL": return Reply(command, 0, this.Model);
                case "G.VER": return Reply(command, 0, this.Version);
                case "G.GZ": return Reply(command, 0, this.GzNo);
                case "G.AVG": return Reply(command, 0, this.Avg);
                case "G.EMI": return Reply(command, 0, this.Emi.ToString("0.000", Invariant));
                case "G.SCL": return Reply(command, 0, this.Zero, this.Fs);
                case "G.T.RNG": return Reply(command, 0, this.LowerLimit, this.UpperLimit, this.LowerLimit, this.UpperLimit);
                case "G.SCL.RNG": return Reply(command, 0, this.LowerLimit, this.UpperLimit, this.ScaleDifference);
                case "G.ERR": return Reply(command, 0, this.ErrorFlags.ToString("X10"));
                case "G.T": return Reply(command, this.Temperature < this.LowerLimit ? 7 : this.Temperature > this.UpperLimit ? 8 : 0, this.Temperature);
                case "G.TS": return Reply(command, 0, this.Temperature, this.Ambient);
                case "G.ADC2": return Reply(command, 0, 0);
                case "ENT.TEST": return Reply(command, 0);
                case "E.OUT":
                    this.OutputCurrent = 0;
                    return Reply(command, 0);
                case "S.NAME": return this.SetText(parts, 20, v => this.Name = v);
                case "S.ID": return this.SetText(parts, 10, v => this.Id = v);
                case "S.AVG": return this.SetNumber(parts, 1, 0, 99, v => this.Avg = (int)v);
                case "S.EMI": return this.SetNumber(parts, 1, 0.1, 1.999, v => this.Emi = v);
                case "T.OUT": return this.SetNumber(parts, 1, 4, 20, v => this.OutputCurrent = (int)v);
                case "G.FT":
                    double t;
                    return parts.Length > 1 && double.TryParse(parts[1], NumberStyles.Float, Invariant, out t)
                        ? Reply(command, 0, Math.Pow(t + 273.15, 4) / 1e8)
                        : Reply(command, 1);
                case "S.SCL":
                    double zero, fs;
                    if (parts.Length < 3 || !double.TryParse(parts[1], NumberStyles.Float, Invariant, out zero) || !double.TryParse(parts[2], NumberStyles.Float, Invariant, out fs))
                    {
                        return Reply(command, 1);
                    }

                    if (zero < this.LowerLimit || fs > this.UpperLimit || fs - zero < this.ScaleDifference)
                    {
                        return Reply(command, 2);
                    }

                    this.Zero = zero;
                    this.Fs = fs;
                    return Reply(command, 0);
                default:
                    return Reply(command, 99);
            }
        }

        private static string Reply(string command, int error, params object[] values)
        {
            string text = command + "," + error.ToString(Invariant);
            foreach (object value in values)
            {
                text += "," + Convert.ToString(value, Invariant);
            }

            return text;
        }

        private string SetText(string[] parts, int maxLength, Action<string> set)
        {
            string value = parts.Length > 1 ? parts[1] : string.Empty;
            if (value.Length > maxLength)
            {
                return Reply(parts[0], 2);
            }

            set(value);
            return Reply(parts[0], 0);
        }

        private string SetNumber(string[] parts, int index, double min, double max, Action<double> set)
        {
            double value;
            if (parts.Length <= index || !double.TryParse(parts[index], NumberStyles.Float, Invariant, out value))
            {
                return Reply(parts[0], 1);
            }

            if (value < min || value > max)
            {
                return Reply(parts[0], 2);
            }

            set(value);
            return Reply(parts[0], 0);
        }

        private void Serve()
        {
            while (!this.stopping)
            {
                string request;
                try
                {
                    request = this.port.ReadLine();
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (IOException)
                {
                    return;
                }

                lock (this.received)
                {
                    this.received.Add(request);
                }

                if (!this.Silent)
                {
                    this.port.Write(this.Answer(request) + "\r");
                }
            }
        }
    }
}
