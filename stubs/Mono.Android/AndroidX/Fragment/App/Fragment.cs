// Stand-in for AndroidX.Fragment.App.Fragment, IFragmentResultListener and FragmentContainerView: a part of a screen
// with its own views and lifecycle, kept by a FragmentManager (its host's or a parent fragment's). When it is added,
// its manager takes it through its lifecycle (OnAttach, OnCreate, OnCreateView, OnViewCreated, OnStart, OnResume),
// puts its view into the container it was added to, and creates the fragments its layout names in a
// FragmentContainerView (android:name); when it is removed, back down (OnPause ... OnDestroy, OnDetach).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    public interface IFragmentResultListener
    {
        void OnFragmentResult(string requestKey, Bundle result);
    }

    public class Fragment : Java.Lang.Object, ILifecycleOwner
    {
        private FragmentManager _childFragmentManager;

        public Fragment()
        {
            Lifecycle = new global::AndroidX.Lifecycle.Lifecycle(this);
        }

        public Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Lifecycle = new global::AndroidX.Lifecycle.Lifecycle(this);
        }

        public AndroidX.Lifecycle.Lifecycle Lifecycle { get; }

        /// <summary>The lifecycle of the fragment's view (the same steps as the fragment's here).</summary>
        public ILifecycleOwner ViewLifecycleOwner => this;

        public Context Context => Activity;

        public FragmentActivity Activity => ParentFragmentManager?.HostActivity;

        public View View { get; private set; }

        public Bundle Arguments { get; set; }

        public bool IsAdded => ParentFragmentManager != null && !IsRemoving;

        public bool IsRemoving { get; private set; }

        public bool IsResumed { get; private set; }

        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        /// <summary>The fragment that holds this one, if it was added to a fragment's child manager.</summary>
        public Fragment ParentFragment => ParentFragmentManager?.Parent;

        public FragmentManager ParentFragmentManager { get; internal set; }

        public FragmentManager FragmentManager => ParentFragmentManager;

        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(() => Activity, this);

        public Context RequireContext() => Context ?? throw new InvalidOperationException("Fragment " + this + " not attached to a context.");

        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException("Fragment " + this + " not attached to an activity.");

        public View RequireView() => View ?? throw new InvalidOperationException("Fragment " + this + " did not return a View from onCreateView().");

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        /// <summary>The state to keep when the fragment is taken down and made again (the device keeps none).</summary>
        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public bool IsDetached { get; private set; }

        // The manager's side of the lifecycle: created (with its view) when added, then started and resumed (a
        // child fragment once its parent is resumed).
        internal void PerformCreate(ViewGroup container)
        {
            IsRemoving = false;
            IsDetached = false;
            OnAttach(Context);
            OnCreate(null);
            Lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnCreate);
            BeforeCreateView();
            View = OnCreateView(LayoutInflater.From(Context), container, null);
            if (View != null)
            {
                PlaceView(View, container);
                ChildFragmentManager.CreateNamedFragments(View);
                OnViewCreated(View, null);
            }
            AfterViewCreated();
        }

        internal void PerformResume()
        {
            if (IsResumed || IsRemoving) return;
            OnStart();
            Lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnStart);
            IsResumed = true;
            OnResume();
            Lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnResume);
            ChildFragmentManager.ResumeAll();
        }

        /// <summary>Before the view is made (a dialog fragment makes its dialog here).</summary>
        internal virtual void BeforeCreateView()
        {
        }

        /// <summary>Puts the view in its container (a dialog fragment's goes into its dialog).</summary>
        internal virtual void PlaceView(View view, ViewGroup container) => container?.AddView(view);

        /// <summary>After the view is made (a dialog fragment shows its dialog here).</summary>
        internal virtual void AfterViewCreated()
        {
        }

        internal void PerformRemove()
        {
            if (IsRemoving) return;
            IsRemoving = true;
            ChildFragmentManager.RemoveAll();
            if (IsResumed)
            {
                IsResumed = false;
                Lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnPause);
                OnPause();
            }
            Lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnStop);
            OnStop();
            if (View != null)
            {
                (View.Parent as ViewGroup)?.RemoveView(View);
                OnDestroyView();
                View = null;
            }
            Lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnDestroy);
            OnDestroy();
            OnDetach();
            IsDetached = true;
            ParentFragmentManager = null;
        }
    }

    /// <summary>A view that holds fragments; android:name in a layout names the fragment class it starts with.</summary>
    [Register("androidx/fragment/app/FragmentContainerView")]
    public class FragmentContainerView : Android.Widget.FrameLayout
    {
        public FragmentContainerView(Context context) : base(context)
        {
        }

        public FragmentContainerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            FragmentName = attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "name");
        }

        /// <summary>The fragment class the layout names (a Java name), or null.</summary>
        internal string FragmentName { get; }
    }
}
