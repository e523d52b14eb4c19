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
        public bool IsFinishing { get; private set; }

        /// <summary>The orientation the activity asks for.</summary>
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public Application Application => (Application)Application.Context;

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
            OnResume();
            Application.Callbacks(c => c.OnActivityResumed(this));
        }

        internal void PerformPause()
        {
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
