using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Core;

namespace LanvoBex.Mobile.Service.Tests
{
    /// <summary>
    /// A request the listener took in.
    /// </summary>
    public class SeenRequest
    {
        public string Method;
        public string PathAndQuery;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Body;
    }

    /// <summary>
    /// HttpListener on a free 127.0.0.1 port that answers every request with the reply set by the
    /// test and keeps the last request. The service clients are pointed at it once.
    /// </summary>
    public static class LocalServer
    {
        private static readonly HttpListener Listener = Start();
        public static SeenRequest Last;
        public static int Status = 200;
        public static string Reply = "null";

        private static HttpListener Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var seen = new SeenRequest { Method = context.Request.HttpMethod, PathAndQuery = context.Request.Url.PathAndQuery };
                    foreach (string key in context.Request.Headers.AllKeys) seen.Headers[key] = context.Request.Headers[key];
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) seen.Body = reader.ReadToEnd();
                    Last = seen;
                    var bytes = Encoding.UTF8.GetBytes(Reply);
                    context.Response.StatusCode = Status;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            RequestApiManager.Current.Host = $"http://127.0.0.1:{port}";
            return listener;
        }

        public static void Answer(int status, string reply)
        {
            _ = Listener;
            Status = status;
            Reply = reply;
            Last = null;
        }
    }
}
