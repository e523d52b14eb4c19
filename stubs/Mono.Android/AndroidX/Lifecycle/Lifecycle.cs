// Stand-in for AndroidX.Lifecycle.Lifecycle, ILifecycleOwner and the observers: an activity's lifecycle, which
// tells its observers of each step (created, started, ..., destroyed).
using System.Collections.Generic;

namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner
    {
        Lifecycle Lifecycle { get; }
    }

    public interface ILifecycleObserver
    {
    }

    public interface ILifecycleEventObserver : ILifecycleObserver
    {
        void OnStateChanged(ILifecycleOwner p0, Lifecycle.Event p1);
    }

    public class Lifecycle : Java.Lang.Object
    {
        public enum Event
        {
            OnCreate,
            OnStart,
            OnResume,
            OnPause,
            OnStop,
            OnDestroy
        }

        private readonly ILifecycleOwner _owner;
        private readonly List<ILifecycleObserver> _observers = new List<ILifecycleObserver>();

        internal Lifecycle(ILifecycleOwner owner)
        {
            _owner = owner;
        }

        public void AddObserver(ILifecycleObserver observer)
        {
            lock (_observers) _observers.Add(observer);
        }

        public void RemoveObserver(ILifecycleObserver observer)
        {
            lock (_observers) _observers.Remove(observer);
        }

        internal void HandleLifecycleEvent(Event e)
        {
            ILifecycleObserver[] observers;
            lock (_observers) observers = _observers.ToArray();
            foreach (var observer in observers)
                (observer as ILifecycleEventObserver)?.OnStateChanged(_owner, e);
        }
    }
}
