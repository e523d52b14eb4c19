// Stand-in for Rg.Plugins.Popup (Pages): a ContentPage shown above the current page through PopupNavigation.
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty IsAnimationEnabledProperty =
            BindableProperty.Create(nameof(IsAnimationEnabled), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), null,
                defaultValueCreator: _ => new ScaleAnimation());

        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasKeyboardOffsetProperty =
            BindableProperty.Create(nameof(HasKeyboardOffset), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty BackgroundInputTransparentProperty =
            BindableProperty.Create(nameof(BackgroundInputTransparent), typeof(bool), typeof(PopupPage), false);

        public PopupPage()
        {
            BackgroundColor = Color.FromHex("#80000000");
        }

        /// <summary>Raised when the area around the popup's content is tapped.</summary>
        public event EventHandler BackgroundClicked;

        public bool IsAnimationEnabled
        {
            get => (bool)GetValue(IsAnimationEnabledProperty);
            set => SetValue(IsAnimationEnabledProperty, value);
        }

        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public bool HasSystemPadding
        {
            get => (bool)GetValue(HasSystemPaddingProperty);
            set => SetValue(HasSystemPaddingProperty, value);
        }

        public bool HasKeyboardOffset
        {
            get => (bool)GetValue(HasKeyboardOffsetProperty);
            set => SetValue(HasKeyboardOffsetProperty, value);
        }

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        /// <summary>When set, taps on the background go through to the page below.</summary>
        public bool BackgroundInputTransparent
        {
            get => (bool)GetValue(BackgroundInputTransparentProperty);
            set => SetValue(BackgroundInputTransparentProperty, value);
        }

        /// <summary>A tap on the background, from the host.</summary>
        public void SendBackgroundClicked() => SendBackgroundClick();

        /// <summary>
        /// A tap on the background (from the host, or from a page through reflection, as the package's
        /// pages are called): raises BackgroundClicked, then removes the popup when OnBackgroundClicked says so.
        /// </summary>
        internal async void SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            if (OnBackgroundClicked() && PopupNavigation.Instance.PopupStack.Contains(this))
                await PopupNavigation.Instance.RemovePageAsync(this);
        }

        /// <summary>Whether a background tap closes the popup: CloseWhenBackgroundIsClicked by default.</summary>
        protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

        /// <summary>Not handled by default, so the host's back press closes the popup.</summary>
        protected override bool OnBackButtonPressed() => false;

        // Steps of showing and hiding, in the order PopupNavigation calls them.
        internal async Task AppearingAnimationAsync(bool animate)
        {
            OnAppearingAnimationBegin();
            await OnAppearingAnimationBeginAsync();
            if (animate && Animation != null) await Animation.Appearing(Content, this);
            OnAppearingAnimationEnd();
            await OnAppearingAnimationEndAsync();
        }

        internal async Task DisappearingAnimationAsync(bool animate)
        {
            OnDisappearingAnimationBegin();
            await OnDisappearingAnimationBeginAsync();
            if (animate && Animation != null) await Animation.Disappearing(Content, this);
            OnDisappearingAnimationEnd();
            await OnDisappearingAnimationEndAsync();
        }

        protected virtual void OnAppearingAnimationBegin()
        {
        }

        protected virtual void OnAppearingAnimationEnd()
        {
        }

        protected virtual void OnDisappearingAnimationBegin()
        {
        }

        protected virtual void OnDisappearingAnimationEnd()
        {
        }

        protected virtual Task OnAppearingAnimationBeginAsync() => Task.CompletedTask;

        protected virtual Task OnAppearingAnimationEndAsync() => Task.CompletedTask;

        protected virtual Task OnDisappearingAnimationBeginAsync() => Task.CompletedTask;

        protected virtual Task OnDisappearingAnimationEndAsync() => Task.CompletedTask;
    }
}
