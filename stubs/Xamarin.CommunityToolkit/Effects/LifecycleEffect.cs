// Stand-in for Xamarin.CommunityToolkit (Effects): LifecycleEffect.
// An element carrying this effect raises Loaded when it joins the application's visual tree (main page set,
// page pushed, modal shown, view added to a shown page, or its page appearing) and Unloaded when it leaves it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public class LifecycleEffect : RoutingEffect
    {
        public LifecycleEffect()
            : base("Xamarin.CommunityToolkit." + nameof(LifecycleEffect))
        {
            LifecycleTracker.Watch(Application.Current);
        }

        public event EventHandler Loaded;

        public event EventHandler Unloaded;

        internal bool IsLoaded { get; private set; }

        internal void RaiseLoaded(Element element)
        {
            if (IsLoaded)
                return;
            IsLoaded = true;
            Loaded?.Invoke(element, EventArgs.Empty);
        }

        internal void RaiseUnloaded(Element element)
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Unloaded?.Invoke(element, EventArgs.Empty);
        }
    }

    // Follows the application's element tree and tells the LifecycleEffects of the elements that come and go.
    static class LifecycleTracker
    {
        static readonly ConditionalWeakTable<Application, object> Watched = new ConditionalWeakTable<Application, object>();

        internal static void Watch(Application app)
        {
            if (app == null || Watched.TryGetValue(app, out _))
                return;
            Watched.Add(app, null);

            app.DescendantAdded += (s, e) => Notify(e.Element, true);
            app.DescendantRemoved += (s, e) => Notify(e.Element, false);
            app.ModalPushed += (s, e) => NotifyTree(e.Modal, true);
            app.ModalPopped += (s, e) => NotifyTree(e.Modal, false);
            app.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    NotifyTree(app.MainPage, false);
            };
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    NotifyTree(app.MainPage, true);
            };
            app.PageAppearing += (s, page) => NotifyTree(page, true);
            app.PageDisappearing += (s, page) =>
            {
                if (page.Parent == null)
                    NotifyTree(page, false);
            };

            NotifyTree(app.MainPage, true);
        }

        static void NotifyTree(Element root, bool loaded)
        {
            if (root == null)
                return;
            Notify(root, loaded);
            foreach (var child in ((IElementController)root).LogicalChildren.ToList())
                NotifyTree(child, loaded);
        }

        static void Notify(Element element, bool loaded)
        {
            List<LifecycleEffect> effects = element.Effects.OfType<LifecycleEffect>().ToList();
            foreach (var effect in effects)
            {
                if (loaded == effect.IsLoaded)
                    continue;
                if (loaded)
                    Dispatch(() => effect.RaiseLoaded(element));
                else
                    Dispatch(() => effect.RaiseUnloaded(element));
            }
        }

        // Like a native view's attach/detach callbacks, the events come after the current change has finished.
        static void Dispatch(Action action)
        {
            try
            {
                Device.BeginInvokeOnMainThread(action);
            }
            catch (InvalidOperationException)
            {
                action();
            }
        }
    }
}
