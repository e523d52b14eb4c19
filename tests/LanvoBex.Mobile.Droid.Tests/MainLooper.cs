using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.OS;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>The device's main thread for the tests of the "Device" collection: prepared once, as the host prepares it.</summary>
    internal static class MainLooper
    {
        public static void Ensure()
        {
            if (Looper.MainLooper != null) return;
            using var prepared = new ManualResetEventSlim();
            new Thread(() => { Looper.PrepareMainLooper(); prepared.Set(); Looper.Loop(); }) { IsBackground = true, Name = "main" }.Start();
            prepared.Wait();
        }

        /// <summary>Runs the action on the main thread and waits for it; its exception is thrown here.</summary>
        public static void Run(Action action)
        {
            Ensure();
            Exception error = null;
            using var done = new ManualResetEventSlim();
            new Handler(Looper.MainLooper).Post(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
