// Stand-in for AndroidX.Fragment.App.FragmentManager and FragmentTransaction: keeps the fragments of an activity (or
// of a parent fragment), adds and removes them (a transaction runs on the main thread when committed, at once when
// committed "now"), finds them by id or tag, and passes fragment results to the listener set for their key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    public class FragmentManager : Java.Lang.Object
    {
        private readonly Func<FragmentActivity> _host;
        private readonly List<Fragment> _fragments = new List<Fragment>();
        private readonly Dictionary<string, IFragmentResultListener> _resultListeners = new Dictionary<string, IFragmentResultListener>();
        private readonly Dictionary<string, Bundle> _pendingResults = new Dictionary<string, Bundle>();

        internal FragmentManager(Func<FragmentActivity> host, Fragment parent)
        {
            _host = host;
            Parent = parent;
        }

        internal FragmentActivity HostActivity => _host();

        internal Fragment Parent { get; }

        public IList<Fragment> Fragments
        {
            get
            {
                lock (_fragments) return _fragments.ToList();
            }
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id)
        {
            lock (_fragments) return _fragments.LastOrDefault(f => f.Id == id);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            lock (_fragments) return _fragments.LastOrDefault(f => f.Tag == tag);
        }

        public void SetFragmentResultListener(string requestKey, ILifecycleOwner lifecycleOwner, IFragmentResultListener listener)
        {
            Bundle pending;
            lock (_resultListeners)
            {
                _resultListeners[requestKey] = listener;
                if (_pendingResults.TryGetValue(requestKey, out pending)) _pendingResults.Remove(requestKey);
            }
            if (pending != null) listener.OnFragmentResult(requestKey, pending);
        }

        public void ClearFragmentResultListener(string requestKey)
        {
            lock (_resultListeners) _resultListeners.Remove(requestKey);
        }

        /// <summary>Gives the result to the listener of its key; kept for a listener set later when there is none.</summary>
        public void SetFragmentResult(string requestKey, Bundle result)
        {
            IFragmentResultListener listener;
            lock (_resultListeners)
            {
                if (!_resultListeners.TryGetValue(requestKey, out listener)) _pendingResults[requestKey] = result;
            }
            listener?.OnFragmentResult(requestKey, result);
        }

        public bool ExecutePendingTransactions() => true;

        internal void Add(Fragment fragment, int containerId, string tag)
        {
            fragment.Id = containerId;
            fragment.Tag = tag;
            fragment.ParentFragmentManager = this;
            lock (_fragments) _fragments.Add(fragment);
            fragment.PerformCreate(containerId == 0 ? null : FindContainer(containerId));
            if (Parent == null || Parent.IsResumed) fragment.PerformResume();
        }

        internal void Remove(Fragment fragment)
        {
            bool removed;
            lock (_fragments) removed = _fragments.Remove(fragment);
            if (removed) fragment.PerformRemove();
        }

        internal void RemoveAll()
        {
            foreach (var fragment in Fragments.AsEnumerable().Reverse()) Remove(fragment);
        }

        internal void ResumeAll()
        {
            foreach (var fragment in Fragments) fragment.PerformResume();
        }

        /// <summary>The view with the id in the parent fragment's view (in the activity's window for the activity's fragments).</summary>
        private ViewGroup FindContainer(int id) =>
            (Parent != null ? Parent.View?.FindViewById(id) : HostActivity?.FindViewById<View>(id)) as ViewGroup;

        /// <summary>Starts the fragments a layout names in its FragmentContainerViews.</summary>
        internal void CreateNamedFragments(View root)
        {
            foreach (var container in Containers(root))
            {
                var type = FragmentType(container.FragmentName);
                if (type == null) throw new ArgumentException("No fragment class " + container.FragmentName);
                Add((Fragment)Activator.CreateInstance(type), container.Id, null);
            }
        }

        private static IEnumerable<FragmentContainerView> Containers(View view)
        {
            if (view is FragmentContainerView container && !string.IsNullOrEmpty(container.FragmentName))
                yield return container;
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    foreach (var inner in Containers(group.GetChildAt(i)))
                        yield return inner;
        }

        /// <summary>The fragment class of a Java name: in the app's assemblies, loaded or referenced.</summary>
        private static Type FragmentType(string javaName)
        {
            var registered = javaName?.Replace('.', '/');
            var loaded = AppDomain.CurrentDomain.GetAssemblies();
            var referenced = loaded.SelectMany(a => a.GetReferencedAssemblies()).Select(name =>
            {
                try { return Assembly.Load(name); }
                catch (Exception) { return null; }
            });
            foreach (var assembly in loaded.Concat(referenced).Where(a => a != null).Distinct())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var type = types.FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && t.GetCustomAttribute<RegisterAttribute>(false)?.Name == registered)
                    ?? types.FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && string.Equals(t.FullName, javaName, StringComparison.OrdinalIgnoreCase));
                if (type != null) return type;
            }
            return null;
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _steps = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) => _manager = manager;

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _steps.Add(() => _manager.Add(fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _steps.Add(() =>
            {
                foreach (var old in _manager.Fragments.Where(f => f.Id == containerViewId)) _manager.Remove(old);
                _manager.Add(fragment, containerViewId, tag);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _steps.Add(() => _manager.Remove(fragment));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name) => this;

        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        /// <summary>Runs on the main thread after the current work, as Android schedules a commit.</summary>
        public int Commit()
        {
            new Handler(Looper.MainLooper).Post(Run);
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow() => Run();

        public void CommitNowAllowingStateLoss() => Run();

        private void Run()
        {
            foreach (var step in _steps) step();
            _steps.Clear();
        }
    }
}
