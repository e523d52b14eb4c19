using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.OS;
using AndroidDevice;
using Xamarin.Essentials;
using Xunit;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 1 from the start: the app shows its first page (the privacy consent), signing in with
    /// the seeded user reaches the main tabs, and an empty or a wrong password is refused.
    /// The app runs on the device stand-in as stubs/AndroidDevice runs it, against the server
    /// stand-in on 127.0.0.1.
    /// </summary>
    public sealed class StartTests
    {
        private static readonly StringBuilder Output = new StringBuilder();
        private Phone _phone;

        [Fact]
        public void SignInFromTheStart()
        {
            var url = StartServer();
            Environment.SetEnvironmentVariable("LANVOBEX_GATEWAY", url);
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", Path.Combine(Path.GetTempPath(), "lanvobex-start-" + Guid.NewGuid().ToString("N")));
            Console.SetOut(new CapturingWriter(Console.Out));
            StartDevice();

            // First page: the privacy consent over the main tabs.
            WaitFor("用户隐私政策保护");
            Tap("同意");
            WaitFor("[tab]", "我的");
            Tap("我的");
            Tap("未登录");
            WaitFor("请输入用户名");

            Tap("我已阅读并同意");
            Type("请输入用户名", "sales01");
            Assert.Contains("登 录 (disabled)", WaitFor("登 录"));

            Type("请输入密码", "wrong-password");
            Tap("登 录");
            WaitForOutput("[toast] 登录失败，用户名或密码错误");

            Type("请输入密码", "Sales@123");
            Tap("登 录");
            WaitFor("--- popup");
            var tabs = WaitFor("首页", "王明");
            Assert.DoesNotContain("请输入用户名", tabs);
        }

        // ---- The server and the device ----

        private static string StartServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var url = "http://127.0.0.1:" + port;
            var entry = typeof(ApiServer.Auth).Assembly.EntryPoint;
            new Thread(() => entry.Invoke(null, new object[] { new[] { "--urls", url } })) { IsBackground = true }.Start();
            using var http = new HttpClient();
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    http.GetAsync(url + "/mobile/api/sys/appversion").GetAwaiter().GetResult();
                    return url;
                }
                catch (HttpRequestException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("the server stand-in did not start");
        }

        /// <summary>As AndroidDevice's Main: the main looper on its own thread, the launcher started on it.</summary>
        private void StartDevice()
        {
            var ready = new ManualResetEventSlim();
            new Thread(() =>
            {
                Looper.PrepareMainLooper();
                var main = new Handler(Looper.MainLooper);
                MainThread.Dispatcher = action => main.Post(action);
                MainThread.IsMainThreadCheck = () => Looper.MainLooper.IsCurrentThread;
                _phone = new Phone(main);
                main.Post(_phone.Launch);
                ready.Set();
                Looper.Loop();
            }) { IsBackground = true, Name = "main" }.Start();
            ready.Wait();
        }

        // ---- The screen ----

        /// <summary>Waits until the printed screen holds every text; returns it.</summary>
        private string WaitFor(params string[] texts)
        {
            for (var i = 0; i < 150; i++)
            {
                _phone.WaitSettled(200);
                var screen = _phone.CurrentScreen ?? "";
                if (texts.All(screen.Contains)) return screen;
                Thread.Sleep(200);
            }
            throw new TimeoutException($"not on the screen: {string.Join(", ", texts)}\n{_phone.CurrentScreen}");
        }

        private static void WaitForOutput(string text)
        {
            for (var i = 0; i < 150; i++)
            {
                lock (Output) if (Output.ToString().Contains(text)) return;
                Thread.Sleep(200);
            }
            throw new TimeoutException("not printed: " + text);
        }

        /// <summary>The number of the first line on the screen that holds the text.</summary>
        private int Find(string text)
        {
            var screen = WaitFor(text);
            var line = screen.Split('\n').First(l => l.Contains(text) && l.TrimStart().StartsWith("["));
            return int.Parse(Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        private void Tap(string text) => _phone.Send("tap " + Find(text));

        private void Type(string hint, string value) => _phone.Send($"type {Find(hint)} {value}");

        /// <summary>Keeps what the app prints (toasts) while still writing it out.</summary>
        private sealed class CapturingWriter : TextWriter
        {
            private readonly TextWriter _inner;

            public CapturingWriter(TextWriter inner) => _inner = inner;

            public override Encoding Encoding => Encoding.UTF8;

            public override void Write(char value)
            {
                lock (Output) Output.Append(value);
                _inner.Write(value);
            }

            public override void Write(string value)
            {
                lock (Output) Output.Append(value);
                _inner.Write(value);
            }
        }
    }
}
