// Stand-in for Android.App.Activity: a screen of the app. The system (the host, stubs/AndroidDevice) creates the
// launcher activity and drives its lifecycle through the Perform* calls; Finish ends it.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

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

        // The system's side of the lifecycle.
        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
    }
}
