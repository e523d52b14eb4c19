/*
 * Stops the watchdog when the observed lifecycle reaches its destroy event, so the background loop
 * does not outlive its owner; all other events are ignored.
 */
using AndroidX.Lifecycle;

namespace LanvoBex.Mobile.Droid.Toolkit
{
    class WatchDogLifecycleObserver : Java.Lang.Object, ILifecycleEventObserver
    {
        private ANRWatchDog _watchDog;

        public WatchDogLifecycleObserver(ANRWatchDog watchDog)
        {
            _watchDog = watchDog;
        }

        public void OnStateChanged(ILifecycleOwner source, Lifecycle.Event e)
        {
            if(e == Lifecycle.Event.OnDestroy)
            {
                _watchDog.Stop();
            }
        }
    }
}
