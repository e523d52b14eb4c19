// Stand-in for Android.App.Application: the app's process-wide context, which outlives its activities. The system
// (the host, stubs/AndroidDevice) creates the app's own application class (the one marked [Application]), if it has
// one, before any activity, and calls its OnCreate; activities tell its lifecycle callbacks as they go.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.App
{
    public class Application : Android.Content.Context
    {
        private static Application _current;
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        /// <summary>The application context.</summary>
        public static Android.Content.Context Context => _current ??= new Application();

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (_callbacks) _callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (_callbacks) _callbacks.Remove(callback);
        }

        /// <summary>The system creates the app's application object (before its first activity).</summary>
        internal static void Create(Type applicationType)
        {
            var application = (Application)Activator.CreateInstance(applicationType);
            _current = application;
            application.OnCreate();
        }

        internal static void Callbacks(Action<IActivityLifecycleCallbacks> call)
        {
            if (!(_current is Application application)) return;
            IActivityLifecycleCallbacks[] callbacks;
            lock (application._callbacks) callbacks = application._callbacks.ToArray();
            foreach (var callback in callbacks) call(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }
    }

    /// <summary>Marks the app's application class (one a process).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
    }
}
