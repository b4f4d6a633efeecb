// Stand-in for the licence activation server that the licensing wizard talks to (the vendor's
// server cannot be had here). It listens on 127.0.0.1 only and speaks plain HTTP/1.1:
//   GET  /api/activation/Hello       answers an empty HelloResponse
//   POST /api/activation/LookupUser  a user lookup: no account is ever found
//   POST /api/activation/Activate    refused
//   POST /api/activation/Deactivate  refused
// A POST body that is no JSON object gets 400, any other path 404, each with the error as text. Start: LicenseServer.exe [port].
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LicenseServer
{
    public class LicenseServer : IDisposable
    {
        public const int DefaultPort = 5080;
        private const string ActionPath = "/api/activation/";

        private readonly TcpListener _listener;

        public LicenseServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            using (var server = new LicenseServer(port))
            {
                server.Start();
                Console.WriteLine("Licence server stand-in on http://127.0.0.1:{0}/ (Enter stops it)", port);
                Console.ReadLine();
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var requestLine = ReadLine(stream).Split(' ');
                    var contentLength = 0;
                    string line;
                    while ((line = ReadLine(stream)) != "")
                    {
                        var colon = line.IndexOf(':');
                        var name = line.Substring(0, colon).Trim();
                        var value = line.Substring(colon + 1).Trim();
                        if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                            contentLength = int.Parse(value);
                        else if (name.Equals("Expect", StringComparison.OrdinalIgnoreCase) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                            Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    }

                    var body = new byte[contentLength];
                    for (var read = 0; read < contentLength;)
                    {
                        var count = stream.Read(body, read, contentLength - read);
                        if (count == 0) throw new IOException("The request ended early");
                        read += count;
                    }

                    int status;
                    var answer = Answer(requestLine[0], requestLine[1], Encoding.UTF8.GetString(body), out status);
                    var content = Encoding.UTF8.GetBytes(answer);
                    Write(stream, string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}; charset=utf-8\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                        status, status == 200 ? "OK" : status == 400 ? "Bad Request" : "Not Found", status == 200 ? "application/json" : "text/plain", content.Length));
                    stream.Write(content, 0, content.Length);
                }
                catch (Exception)
                {
                    // The client went away or sent no HTTP: drop the connection.
                }
            }
        }

        /// <summary>
        /// The answer to one request with its HTTP status: JSON, or the error's text.
        /// </summary>
        private static string Answer(string method, string path, string body, out int status)
        {
            status = 200;
            var action = path.StartsWith(ActionPath, StringComparison.OrdinalIgnoreCase) ? path.Substring(ActionPath.Length).Split('?')[0] : null;

            if (method == "GET" && action == "Hello")
                return "{}";

            if (method == "POST" && (action == "LookupUser" || action == "Activate" || action == "Deactivate"))
            {
                JObject request;
                try
                {
                    request = JObject.Parse(body);
                }
                catch (JsonException)
                {
                    status = 400;
                    return "The request is no JSON object";
                }

                if (action == "LookupUser")
                    return JsonConvert.SerializeObject(new { HasUserAccount = false });

                var message = string.Format("The licence server refuses to {0} the licence for user '{1}'.", action.ToLowerInvariant(), (string)request["Username"]);
                return JsonConvert.SerializeObject(new { Success = false, ActivationErrorMessage = message });
            }

            status = 404;
            return "No such action: " + method + " " + path;
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0) throw new IOException("The request ended early");
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
