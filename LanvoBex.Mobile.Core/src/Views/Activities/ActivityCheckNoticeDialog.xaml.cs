/*
 * Shows a modal confirm/cancel popup and lets callers await the user's choice as a bool. ShowAsync
 * builds the dialog, subscribes to the popup navigation's Popped event and pushes the dialog. A
 * button click records Result and pops the page, and the Popped handler then completes the awaited
 * task.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityCheckNoticeDialog : PopupPage
    {
        public static readonly BindableProperty CancelTextProperty = BindableProperty.Create(nameof(CancelText), typeof(string), typeof(ActivityCheckNoticeDialog), "取消", BindingMode.OneWay);
        public static readonly BindableProperty ConfirmTextProperty = BindableProperty.Create(nameof(ConfirmText), typeof(string), typeof(ActivityCheckNoticeDialog), "确认", BindingMode.OneWay);
        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(ActivityCheckNoticeDialog), string.Empty, BindingMode.OneWay);

        public string CancelText
        {
            get => (string)GetValue(CancelTextProperty);
            set => SetValue(CancelTextProperty, value);
        }

        public string ConfirmText
        {
            get => (string)GetValue(ConfirmTextProperty);
            set => SetValue(ConfirmTextProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// Stays null until a recognised button is clicked; ShowAsync reads null as false.
        /// </summary>
        private bool? Result { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityCheckNoticeDialog" /> class.
        /// </summary>
        public ActivityCheckNoticeDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An event that handles the confirm and cancel button clicks
        /// </summary>
        private void OnButtonClicked(object sender, EventArgs args)
        {
            if (!(sender is Button button))
            {
                return;
            }

            // The XAML buttons are expected to carry "yes" or "no"; any other parameter leaves
            // Result unchanged but still closes the popup.
            switch (button.CommandParameter as string)
            {
                case "yes":
                    Result = true;
                    break;
                case "no":
                    Result = false;
                    break;
                default:
                    break;
            }
            // Not awaited: the caller learns the outcome through the Popped event, not through
            // this call.
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back button, so the dialog closes only through its
            // buttons.
            return true;
        }

        public static async Task<bool> ShowAsync(string message, string confirmText, string cancelText)
        {
            var dialog = new ActivityCheckNoticeDialog() { Message = message, ConfirmText = confirmText, CancelText = cancelText };
            var tcs = new TaskCompletionSource<bool>();

            void handle(object sender, Rg.Plugins.Popup.Events.PopupNavigationEventArgs args)
            {
                // The handler detaches itself first, so it completes the task at most once and
                // does not react to later pops.
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.Popped -= handle;
                tcs.SetResult(dialog.Result.GetValueOrDefault());
            }

            // Subscribed before the push, so a close that happens right after the push cannot be
            // missed.
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.Popped += handle;
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
            // Completes only after the popup is popped, so the caller waits for the user's answer.
            return await tcs.Task;
        }
    }
}
