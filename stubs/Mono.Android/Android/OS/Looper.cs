// Stand-in for Android.OS.Looper, MessageQueue and SystemClock: the message loop of the device's main (UI) thread.
// The host (stubs/AndroidDevice) prepares the main looper on its main thread and runs Loop(); work posted through
// a Handler or the main thread's SynchronizationContext runs there, one message at a time, in time order.
// An exception thrown by a message ends the loop and the process, as an uncaught exception on Android's main
// thread ends the app.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public sealed partial class Looper
    {
        static Looper _mainLooper;
        [ThreadStatic] static Looper _myLooper;

        readonly System.Threading.Thread _thread;

        Looper()
        {
            _thread = System.Threading.Thread.CurrentThread;
            Queue = new MessageQueue();
        }

        public static Looper MainLooper => _mainLooper;

        public MessageQueue Queue { get; }

        public bool IsCurrentThread => System.Threading.Thread.CurrentThread == _thread;

        /// <summary>The thread the looper runs on.</summary>
        public Java.Lang.Thread Thread => new Java.Lang.Thread(_thread);

        public static Looper MyLooper() => _myLooper;

        /// <summary>Makes the calling thread the main thread: its looper, and a SynchronizationContext that posts to it.</summary>
        public static void PrepareMainLooper()
        {
            if (_mainLooper != null)
                throw new InvalidOperationException("The main Looper has already been prepared.");
            _mainLooper = _myLooper = new Looper();
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(_mainLooper));
        }

        /// <summary>Runs the calling thread's message loop until Quit.</summary>
        public static void Loop()
        {
            var looper = _myLooper ?? throw new InvalidOperationException("No Looper; Looper.prepare() wasn't called on this thread.");
            looper.Queue.Run();
        }

        public void Quit() => Queue.Quit();
    }

    public sealed class MessageQueue
    {
        sealed class Message
        {
            public long When;
            public long Sequence;
            public Action Callback;
        }

        readonly object _lock = new object();
        readonly List<Message> _messages = new List<Message>();
        long _sequence;
        bool _quitting;
        long _handled;

        /// <summary>How many messages have run so far (for the host, to tell when the app has gone quiet).</summary>
        internal long Handled => Interlocked.Read(ref _handled);

        /// <summary>Whether a message is due now.</summary>
        internal bool HasDueMessages
        {
            get
            {
                lock (_lock)
                    return _messages.Count > 0 && _messages[0].When <= SystemClock.UptimeMillis();
            }
        }

        internal bool Enqueue(Action callback, long uptimeMillis)
        {
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            lock (_lock)
            {
                if (_quitting) return false;
                var message = new Message { When = uptimeMillis, Sequence = _sequence++, Callback = callback };
                var index = _messages.FindIndex(m => m.When > uptimeMillis);
                if (index < 0) _messages.Add(message);
                else _messages.Insert(index, message);
                Monitor.PulseAll(_lock);
                return true;
            }
        }

        internal void Remove(Action callback)
        {
            lock (_lock) _messages.RemoveAll(m => m.Callback == callback);
        }

        internal void Quit()
        {
            lock (_lock)
            {
                _quitting = true;
                Monitor.PulseAll(_lock);
            }
        }

        internal void Run()
        {
            while (true)
            {
                var message = Next();
                if (message == null) return;
                message.Callback();
                Interlocked.Increment(ref _handled);
            }
        }

        Message Next()
        {
            lock (_lock)
            {
                while (true)
                {
                    if (_quitting) return null;
                    var now = SystemClock.UptimeMillis();
                    if (_messages.Count > 0 && _messages[0].When <= now)
                    {
                        var message = _messages[0];
                        _messages.RemoveAt(0);
                        return message;
                    }
                    var wait = _messages.Count > 0 ? (int)Math.Min(int.MaxValue, _messages[0].When - now) : Timeout.Infinite;
                    Monitor.Wait(_lock, wait);
                }
            }
        }
    }

    public static class SystemClock
    {
        /// <summary>Milliseconds since the device started.</summary>
        public static long UptimeMillis() => System.Environment.TickCount64;
    }

    /// <summary>The main thread's SynchronizationContext: awaits that start on the main thread resume there.</summary>
    sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper _looper;

        public LooperSynchronizationContext(Looper looper) => _looper = looper;

        public override void Post(SendOrPostCallback d, object state) =>
            _looper.Queue.Enqueue(() => d(state), SystemClock.UptimeMillis());

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            Exception error = null;
            Post(_ =>
            {
                try { d(state); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }, null);
            done.Wait();
            if (error != null) throw error;
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
