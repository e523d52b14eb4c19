// Stand-in for Rg.Plugins.Popup (Contracts, Services, Events, Extensions): the stack of open popups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }
        public bool IsAnimated { get; }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        event EventHandler<PopupNavigationEventArgs> Pushing;
        event EventHandler<PopupNavigationEventArgs> Pushed;
        event EventHandler<PopupNavigationEventArgs> Popping;
        event EventHandler<PopupNavigationEventArgs> Popped;

        /// <summary>Open popups, the top one last.</summary>
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);
        /// <summary>Pushes a popup laid over the given part of the screen (null: the whole screen).</summary>
        Task PushAsync(PopupPage page, VisualElement target, bool animate);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static IPopupNavigation _instance;

        public static IPopupNavigation Instance => _instance ??= new PopupNavigationImpl();

        public static void SetInstance(IPopupNavigation instance) => _instance = instance;

        /// <summary>The page a popup was pushed over (null: the whole screen), for the host.</summary>
        public static VisualElement GetTarget(PopupPage page) =>
            (Instance as PopupNavigationImpl)?.TargetOf(page);
    }

    internal sealed class PopupNavigationImpl : IPopupNavigation
    {
        readonly object _sync = new object();
        readonly List<PopupPage> _stack = new List<PopupPage>();
        readonly Dictionary<PopupPage, VisualElement> _targets = new Dictionary<PopupPage, VisualElement>();

        public event EventHandler<PopupNavigationEventArgs> Pushing;
        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popping;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (_sync) return _stack.ToList();
            }
        }

        internal VisualElement TargetOf(PopupPage page)
        {
            lock (_sync) return _targets.TryGetValue(page, out var target) ? target : null;
        }

        public Task PushAsync(PopupPage page, bool animate = true) => PushAsync(page, null, animate);

        public async Task PushAsync(PopupPage page, VisualElement target, bool animate)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (_sync)
            {
                if (_stack.Contains(page)) throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
            }
            animate = animate && page.IsAnimationEnabled;
            Pushing?.Invoke(this, new PopupNavigationEventArgs(page, animate));

            if (page.Parent == null && Application.Current != null) page.Parent = Application.Current;
            page.Animation?.Preparing(page.Content, page);
            lock (_sync)
            {
                _stack.Add(page);
                _targets[page] = target;
            }
            page.SendAppearing();
            await page.AppearingAnimationAsync(animate);

            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (_sync)
            {
                if (_stack.Count == 0) throw new InvalidOperationException("No Page in PopupStack");
                top = _stack[_stack.Count - 1];
            }
            return RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            var pages = PopupStack;
            if (pages.Count == 0) throw new InvalidOperationException("No Page in PopupStack");
            foreach (var page in pages.Reverse())
                await RemovePageAsync(page, animate);
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (_sync)
            {
                if (!_stack.Contains(page)) throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            }
            animate = animate && page.IsAnimationEnabled;
            Popping?.Invoke(this, new PopupNavigationEventArgs(page, animate));

            await page.DisappearingAnimationAsync(animate);
            lock (_sync)
            {
                _stack.Remove(page);
                _targets.Remove(page);
            }
            page.SendDisappearing();
            page.Animation?.Disposing(page.Content, page);
            if (page.Parent == Application.Current) page.Parent = null;

            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) =>
            PopupNavigation.Instance.PushAsync(page, animate);

        public static Task PopPopupAsync(this INavigation sender, bool animate = true) =>
            PopupNavigation.Instance.PopAsync(animate);

        public static Task PopAllPopupAsync(this INavigation sender, bool animate = true) =>
            PopupNavigation.Instance.PopAllAsync(animate);

        public static Task RemovePopupPageAsync(this INavigation sender, PopupPage page, bool animate = true) =>
            PopupNavigation.Instance.RemovePageAsync(page, animate);
    }
}
