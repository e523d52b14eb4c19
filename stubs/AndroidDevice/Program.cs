// Stand-in for the Android device: the system that starts the app and the screen it shows.
// The main thread runs Android's main looper (stubs/Mono.Android); the launcher activity of the installed app is
// created and taken through its lifecycle there. Commands come from standard input, one a line (tap N, type N text,
// enter N, back, location <lat>,<lng> [address] to move the device, quit); after each command, and whenever the
// screen changes, the screen is printed once the app has gone quiet. End of input quits.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.OS;
using Environment = System.Environment;
using Xamarin.Essentials;

namespace AndroidDevice
{
    internal static class Program
    {
        private static int Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            Looper.PrepareMainLooper();
            var main = new Handler(Looper.MainLooper);
            MainThread.Dispatcher = action => main.Post(action);
            MainThread.IsMainThreadCheck = () => Looper.MainLooper.IsCurrentThread;

            var phone = new Phone(main);
            main.Post(phone.Launch);
            phone.StartInput();
            Looper.Loop();
            return 0;
        }
    }

    internal sealed class Phone
    {
        /// <summary>How long the app must stay quiet (no main-thread message, no thread-pool work) before the screen
        /// is printed; ANDROIDDEVICE_SETTLE_MS changes it.</summary>
        private readonly int _settleMs = int.TryParse(Environment.GetEnvironmentVariable("ANDROIDDEVICE_SETTLE_MS"), out var ms) && ms > 0 ? ms : 300;
        /// <summary>A screen that never goes quiet is printed after this long all the same.</summary>
        private const int MaxWaitMs = 5000;

        private readonly Handler _main;
        private readonly ManualResetEventSlim _settled = new ManualResetEventSlim(false);
        private Activity _activity;
        private Screen _screen;
        private volatile bool _stopped;
        private volatile bool _printNext = true;
        private string _lastScreen;
        private long _busyAtLaunch, _timersAtLaunch;

        public Phone(Handler main) => _main = main;

        /// <summary>Starts the app's process (its application class) and its launcher activity, as the launcher does.</summary>
        public void Launch()
        {
            var name = typeof(Phone).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "AppAssembly").Value;
            var assembly = Assembly.Load(name);
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            // The app's own application class, if it has one, is created before its first activity.
            var applicationType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            if (applicationType != null) Application.Create(applicationType);
            var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity with MainLauncher = true in " + name);
            var info = launcher.GetCustomAttribute<ActivityAttribute>();
            Console.WriteLine("[device] starting " + (info.Label ?? launcher.Name));

            _activity = (Activity)Activator.CreateInstance(launcher);
            _activity.Finishing += (s, e) => _main.Post(Stop);
            _screen = new Screen(_activity);
            (_busyAtLaunch, _timersAtLaunch) = Background();
            _activity.PerformCreate(null);
            _activity.PerformStart();
            _activity.PerformResume();
            new Thread(Watch) { IsBackground = true, Name = "screen" }.Start();
        }

        /// <summary>The user leaves the app: the activity pauses, stops and is destroyed, and the device stops.</summary>
        private void Stop()
        {
            if (_stopped) return;
            _stopped = true;
            if (_activity != null)
            {
                _activity.PerformPause();
                _activity.PerformStop();
                _activity.PerformDestroy();
            }
            Console.WriteLine("[device] app closed");
            Looper.MainLooper.Quit();
            _settled.Set();
        }

        public void StartInput() => new Thread(ReadInput) { IsBackground = true, Name = "input" }.Start();

        private void ReadInput()
        {
            var echo = Console.IsInputRedirected;
            while (true)
            {
                _settled.Wait();
                if (_stopped) return;
                var line = Console.ReadLine();
                if (line == null)
                {
                    _main.Post(Stop);
                    return;
                }
                line = line.Trim();
                if (line.Length == 0) continue;
                if (echo) Console.WriteLine("> " + line);
                if (line == "quit")
                {
                    _main.Post(Stop);
                    return;
                }
                Send(line);
            }
        }

        /// <summary>A command for the screen (tap N, type N text, back), as if typed.</summary>
        internal void Send(string line)
        {
            _settled.Reset();
            _printNext = true;
            _main.Post(() => _screen.Execute(line));
        }

        /// <summary>Waits until the app has gone quiet and the screen is printed; false on time-out.</summary>
        internal bool WaitSettled(int timeoutMs) => _settled.Wait(timeoutMs);

        /// <summary>The screen as last printed.</summary>
        internal string CurrentScreen => _lastScreen;

        /// <summary>Prints the screen once the app has gone quiet after a change.</summary>
        private void Watch()
        {
            long lastHandled = -1, lastPool = -1;
            var (busyBase, timerBase) = (_busyAtLaunch, _timersAtLaunch);
            var quietSince = Environment.TickCount64;
            var pendingSince = Environment.TickCount64;
            var pending = true;
            long lastAttach = -1, mainQuietSince = Environment.TickCount64;
            while (!_stopped)
            {
                Thread.Sleep(50);
                var now = Environment.TickCount64;
                var handled = Looper.MainLooper.Queue.Handled;
                var pool = ThreadPool.CompletedWorkItemCount;
                var (busy, timers) = Background();
                // Work still under way in the background (a thread-pool thread at work, a timer or timeout
                // running, such as a delay or a web request's) beyond what ran at the last print.
                var working = busy > busyBase || timers > timerBase;
                busyBase = Math.Min(busyBase, busy);
                timerBase = Math.Min(timerBase, timers);
                if (handled != lastHandled || pool != lastPool || working || Looper.MainLooper.Queue.HasDueMessages)
                {
                    if (handled != lastHandled && !pending)
                    {
                        pending = true;
                        pendingSince = now;
                    }
                    lastHandled = handled;
                    lastPool = pool;
                    quietSince = now;
                }
                if (_printNext && !pending)
                {
                    pending = true;
                    pendingSince = now;
                }
                // While background work goes on (a long timeout), the pages pushed meanwhile are shown once the
                // main thread is quiet, as a phone does at once, so their appearing starts their work.
                if (handled != lastAttach || Looper.MainLooper.Queue.HasDueMessages)
                    (lastAttach, mainQuietSince) = (handled, now);
                else if (pending && working && now - mainQuietSince >= _settleMs)
                {
                    mainQuietSince = now;
                    _main.Post(() => { if (!_stopped) _screen.Attach(); });
                }
                if (!pending || (now - quietSince < _settleMs && now - pendingSince < MaxWaitMs))
                    continue;

                var again = false;
                using (var done = new ManualResetEventSlim(false))
                {
                    _main.Post(() =>
                    {
                        try { again = Refresh(now - pendingSince >= MaxWaitMs); }
                        finally { done.Set(); }
                    });
                    while (!done.Wait(200))
                        if (_stopped) return;
                }
                lastHandled = Looper.MainLooper.Queue.Handled;
                lastPool = ThreadPool.CompletedWorkItemCount;
                quietSince = Environment.TickCount64;
                pending = again;
                if (!again) (busyBase, timerBase) = Background();
            }
        }

        /// <summary>Busy thread-pool threads and active timers.</summary>
        private static (long Busy, long Timers) Background()
        {
            ThreadPool.GetMaxThreads(out var maxWorkers, out _);
            ThreadPool.GetAvailableThreads(out var availableWorkers, out _);
            return (maxWorkers - availableWorkers, Timer.ActiveCount);
        }

        /// <summary>On the main thread: shows the pages that are now on top; once they are in place, prints the
        /// screen (after a command, or when it changed). True when the app has to settle again first.</summary>
        private bool Refresh(bool anyway)
        {
            if (_stopped) return false;
            if (_screen.Attach() && !anyway)
                return true;
            var text = _screen.Render();
            if (_printNext || text != _lastScreen)
            {
                Console.Write(text);
                Console.Out.Flush();
                _lastScreen = text;
            }
            _printNext = false;
            _settled.Set();
            return false;
        }
    }
}
