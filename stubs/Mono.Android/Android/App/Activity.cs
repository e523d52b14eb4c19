// Stand-in for Android.App.Activity: a screen of the app. The system (the host, stubs/AndroidDevice) creates the
// launcher activity and drives its lifecycle through the Perform* calls, telling the application's lifecycle
// callbacks; Finish ends it (FinishAndRemoveTask also takes it out of the recent apps).
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        public Activity()
        {
        }

        /// <summary>An activity bound from a Java library (the handle names it).</summary>
        protected Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool IsFinishing { get; private set; }

        /// <summary>The orientation the activity asks for.</summary>
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public Application Application => (Application)Application.Context;

        private Android.Views.Window _window;

        /// <summary>The activity's window (made the first time it is asked for).</summary>
        public virtual Android.Views.Window Window => _window ??= new Android.Views.Window(this);

        public string Title { get; set; }

        public T FindViewById<T>(int id) where T : Android.Views.View => Window.DecorView.FindViewById<T>(id);

        /// <summary>The intent that started the activity.</summary>
        public Intent Intent { get; set; }

        /// <summary>Raised when the activity finishes, so the system can take it down.</summary>
        internal event EventHandler Finishing;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>The back key with nothing left to go back to: the activity finishes.</summary>
        public virtual void OnBackPressed() => Finish();

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Finishing?.Invoke(this, EventArgs.Empty);
        }

        public virtual void FinishAndRemoveTask() => Finish();

        // The system's side of the lifecycle.
        internal void PerformCreate(Bundle savedInstanceState)
        {
            Application.Callbacks(c => c.OnActivityCreated(this, savedInstanceState));
            OnCreate(savedInstanceState);
        }

        internal void PerformStart()
        {
            OnStart();
            Application.Callbacks(c => c.OnActivityStarted(this));
        }

        internal void PerformRestart() => OnRestart();

        internal void PerformResume()
        {
            ActivityManager.Resumed(true);
            OnResume();
            Application.Callbacks(c => c.OnActivityResumed(this));
        }

        internal void PerformPause()
        {
            ActivityManager.Resumed(false);
            Application.Callbacks(c => c.OnActivityPaused(this));
            OnPause();
        }

        internal void PerformStop()
        {
            Application.Callbacks(c => c.OnActivityStopped(this));
            OnStop();
        }

        internal void PerformDestroy()
        {
            Application.Callbacks(c => c.OnActivityDestroyed(this));
            OnDestroy();
        }
    }
}
