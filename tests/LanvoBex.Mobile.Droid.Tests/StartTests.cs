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
using Environment = System.Environment;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 1 from the start: the app shows its first page (the privacy consent), signing in with
    /// the seeded user reaches the main tabs, and an empty or a wrong password is refused.
    /// The app runs on the device stand-in as stubs/AndroidDevice runs it, against the server
    /// stand-in on 127.0.0.1.
    /// </summary>
    [Collection("Device")]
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
            WaitFor("web:", "我的");
            Tap("我的");
            Tap("未登录");
            WaitFor("请输入用户名");

            // The terms agreed to, a user name but no password: signing in is refused (the
            // button is off until both are given).
            Tap("ICON_UNCHECK", "image button");
            WaitFor("image button: ICON_CHECKED");
            Type("请输入用户名", "sales01");
            WaitFor("\"sales01\"", "登 录 (disabled)");

            Type("请输入密码", "wrong-password");
            WaitFor("button: 登 录\n");
            Tap("登 录");
            WaitForOutput("[toast] 登录失败，用户名或密码错误");

            // Signed in: new main tabs (the home page carries the token), whose "me" tab shows the user.
            Type("请输入密码", "Sales@123");
            WaitFor("\"*********\"");
            Tap("登 录");
            WaitFor("token=Bearer", "我的");
            Tap("我的");
            Assert.DoesNotContain("请输入用户名", WaitFor("王明", "退出登录"));
        }

        // ---- The server and the device ----

        internal static string StartServer()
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

        /// <summary>As AndroidDevice's Main: the main looper on its own thread (or the one another test
        /// has prepared), the launcher started on it.</summary>
        private void StartDevice()
        {
            MainLooper.Ensure();
            var main = new Handler(Looper.MainLooper);
            MainThread.Dispatcher = action => main.Post(action);
            MainThread.IsMainThreadCheck = () => Looper.MainLooper.IsCurrentThread;
            _phone = new Phone(main);
            main.Post(_phone.Launch);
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

        /// <summary>The number of the line on the screen (of that kind) that shows the text (exactly,
        /// else as a part).</summary>
        private int Find(string text, string kind = null)
        {
            var lines = WaitFor(text).Split('\n')
                .Select(l => Regex.Match(l, @"^\s*\[(\d+)\] ([^:]+): (.*)$"))
                .Where(m => m.Success && (kind == null || m.Groups[2].Value == kind))
                .Select(m => (Number: m.Groups[1].Value, Text: m.Groups[3].Value))
                .Where(l => l.Text.Contains(text)).ToList();
            var line = lines.Any(l => l.Text.Trim() == text) ? lines.First(l => l.Text.Trim() == text) : lines.First();
            return int.Parse(line.Number);
        }

        private void Tap(string text, string kind = null) => _phone.Send("tap " + Find(text, kind));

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
