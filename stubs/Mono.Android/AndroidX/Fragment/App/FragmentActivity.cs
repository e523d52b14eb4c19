// Stand-in for AndroidX.Fragment.App.FragmentActivity: an activity with a lifecycle that others can observe (and,
// as a ComponentActivity, activity-result launchers).
using Android.OS;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : global::AndroidX.Activity.ComponentActivity, ILifecycleOwner
    {
        public FragmentActivity()
        {
            Lifecycle = new global::AndroidX.Lifecycle.Lifecycle(this);
            SupportFragmentManager = new FragmentManager(() => this, null);
        }

        /// <summary>The fragments the activity shows.</summary>
        public FragmentManager SupportFragmentManager { get; }

        public global::AndroidX.Lifecycle.Lifecycle Lifecycle { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnCreate);
        }

        protected override void OnStart()
        {
            base.OnStart();
            Lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnStart);
        }

        protected override void OnResume()
        {
            base.OnResume();
            Lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnResume);
        }

        protected override void OnPause()
        {
            Lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnPause);
            base.OnPause();
        }

        protected override void OnStop()
        {
            Lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnStop);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            Lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnDestroy);
            base.OnDestroy();
        }
    }
}
