// Stand-in for Java.Lang.IRunnable and Java.Lang.Runnable: a piece of work to run (e.g. by an executor).
using System;

namespace Java.Lang
{
    public interface IRunnable
    {
        void Run();
    }

    public sealed class Runnable : Object, IRunnable
    {
        private readonly Action _handler;

        public Runnable(Action handler)
        {
            _handler = handler;
        }

        public void Run() => _handler?.Invoke();
    }
}
