using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// What a popup was closed with; null when it was closed without a choice.
    /// </summary>
    public class ResultArg : EventArgs
    {
        public ResultArg(object result)
        {
            Result = result;
        }

        public object Result { get; }
    }

    /// <summary>
    /// Drop-down popup shown under a filter bar. Its Container is the content; Dismiss closes it
    /// and reports the choice through Dismissed.
    /// </summary>
    public class FilterPopup : PopupPage
    {
        public static readonly BindableProperty ContainerProperty =
            BindableProperty.Create(nameof(Container), typeof(View), typeof(FilterPopup), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FilterPopup)bindable).Content = (View)newValue);

        private bool _isShowing;

        public event EventHandler<ResultArg> Dismissed;

        public View Container
        {
            get => (View)GetValue(ContainerProperty);
            set => SetValue(ContainerProperty, value);
        }

        /// <summary>The view the popup was shown under, if any.</summary>
        public View Anchor { get; private set; }

        /// <summary>The animation the drop-down is shown and hidden with; null shows it at once.</summary>
        public Rg.Plugins.Popup.Interfaces.Animations.IPopupAnimation ViewAnimation
        {
            get => Animation;
            set => Animation = value;
        }

        public async Task ShowAsync(View anchor = null)
        {
            Anchor = anchor;
            if (_isShowing) return;
            _isShowing = true;
            await PopupNavigation.Instance.PushAsync(this);
        }

        public async void Dismiss(object result)
        {
            if (_isShowing)
            {
                _isShowing = false;
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    await PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            Dismissed?.Invoke(this, new ResultArg(result));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _isShowing = true;
        }

        protected override bool OnBackgroundClicked()
        {
            Dismiss(null);
            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            Dismiss(null);
            return true;
        }
    }
}
