// Stand-in for Xamarin.CommunityToolkit (UI.Views): BasePopup, Popup<T>, Popup.
// A popup holds a Content view shown over the current page. Dismiss(result) closes it, completes Result with the
// result and raises Dismissed; a tap outside a light-dismissable popup (the host calls LightDismiss) closes it with
// the default result. Navigation.ShowPopup/ShowPopupAsync (Extensions) open it.
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public abstract class BasePopup : VisualElement
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(BasePopup), propertyChanged: OnContentChanged);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(BasePopup), Color.Default);

        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(Size), typeof(BasePopup), default(Size));

        public static readonly BindableProperty IsLightDismissEnabledProperty =
            BindableProperty.Create(nameof(IsLightDismissEnabled), typeof(bool), typeof(BasePopup), true);

        public static readonly BindableProperty HorizontalOptionsProperty =
            BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(BasePopup), LayoutOptions.Center);

        public static readonly BindableProperty VerticalOptionsProperty =
            BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(BasePopup), LayoutOptions.Center);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Size Size
        {
            get => (Size)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public bool IsLightDismissEnabled
        {
            get => (bool)GetValue(IsLightDismissEnabledProperty);
            set => SetValue(IsLightDismissEnabledProperty, value);
        }

        public LayoutOptions HorizontalOptions
        {
            get => (LayoutOptions)GetValue(HorizontalOptionsProperty);
            set => SetValue(HorizontalOptionsProperty, value);
        }

        public LayoutOptions VerticalOptions
        {
            get => (LayoutOptions)GetValue(VerticalOptionsProperty);
            set => SetValue(VerticalOptionsProperty, value);
        }

        public bool IsOpen { get; private set; }

        public event EventHandler<PopupOpenedEventArgs> Opened;

        public event EventHandler<PopupDismissedEventArgs> Dismissed;

        // A tap outside the popup: closes it with the default result when light dismiss is on.
        public void LightDismiss()
        {
            if (IsLightDismissEnabled)
                DismissWithDefault();
        }

        internal void OnOpened()
        {
            IsOpen = true;
            PrepareResult();
            Opened?.Invoke(this, new PopupOpenedEventArgs());
        }

        protected void OnDismissed(object result)
        {
            var wasOpen = IsOpen;
            IsOpen = false;
            PopupExtensions.Close(this);
            CompleteResult(result);
            if (wasOpen)
                Dismissed?.Invoke(this, new PopupDismissedEventArgs(result));
        }

        private protected abstract void PrepareResult();

        private protected abstract void CompleteResult(object result);

        private protected abstract void DismissWithDefault();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Content != null)
                SetInheritedBindingContext(Content, BindingContext);
        }

        static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = (BasePopup)bindable;
            if (oldValue is View oldView)
                oldView.Parent = null;
            if (newValue is View newView)
            {
                newView.Parent = popup;
                SetInheritedBindingContext(newView, popup.BindingContext);
            }
        }
    }

    public abstract class Popup<T> : BasePopup
    {
        TaskCompletionSource<T> _taskCompletionSource = new TaskCompletionSource<T>();

        // Completes when the popup is dismissed, with the result given to Dismiss.
        public Task<T> Result => _taskCompletionSource.Task;

        public void Dismiss(T result) => OnDismissed(result);

        private protected override void PrepareResult()
        {
            if (_taskCompletionSource.Task.IsCompleted)
                _taskCompletionSource = new TaskCompletionSource<T>();
        }

        private protected override void CompleteResult(object result) => _taskCompletionSource.TrySetResult(result is T value ? value : default);

        private protected override void DismissWithDefault() => Dismiss(default);
    }

    public class Popup : Popup<object>
    {
    }

    public class PopupOpenedEventArgs : EventArgs
    {
    }

    public class PopupDismissedEventArgs : EventArgs
    {
        public PopupDismissedEventArgs(object result) => Result = result;

        public object Result { get; }
    }
}
