// Stand-in for Android.OS.Handler: posts work to a Looper's queue (the main thread's, for the main looper).
using System;

namespace Android.OS
{
    public class Handler
    {
        public Handler() : this(Looper.MyLooper() ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()"))
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        public Looper Looper { get; }

        public bool Post(Action action) => Looper.Queue.Enqueue(action, SystemClock.UptimeMillis());

        public bool PostDelayed(Action action, long delayMillis) =>
            Looper.Queue.Enqueue(action, SystemClock.UptimeMillis() + Math.Max(0, delayMillis));

        public void RemoveCallbacks(Action action) => Looper.Queue.Remove(action);
    }
}
