// Stand-in for Acr.UserDialogs: alerts, confirms and action sheets go through Xamarin.Forms' page API on
// Application.Current.MainPage (the stand-in host shows them and takes the answer); toasts and loading
// dialogs are only shown, so they are printed.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null);

        IDisposable Confirm(ConfirmConfig config);
        Task<bool> ConfirmAsync(string message, string title = null, string confirmText = null, string cancelText = null, CancellationToken? cancelToken = null);

        IDisposable ActionSheet(ActionSheetConfig config);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);

        void ShowLoading(string message = null, MaskType? maskType = null);
        void HideLoading();
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
        IProgressDialog Progress(ProgressDialogConfig config);

        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
        IDisposable Toast(ToastConfig cfg);
    }

    public class UserDialogs : IUserDialogs
    {
        static IUserDialogs _instance;

        public static IUserDialogs Instance
        {
            get => _instance ??= new UserDialogs();
            set => _instance = value;
        }

        static Page MainPage =>
            Application.Current?.MainPage ?? throw new InvalidOperationException("No main page to show the dialog on");

        /// <summary>Waits for the answer; a cancelled token ends the wait with OperationCanceledException.</summary>
        static async Task<T> WaitAsync<T>(Task<T> answer, CancellationToken? cancelToken)
        {
            if (cancelToken == null || !cancelToken.Value.CanBeCanceled) return await answer;
            var cancelled = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (cancelToken.Value.Register(() => cancelled.TrySetCanceled(cancelToken.Value)))
                return await await Task.WhenAny(answer, cancelled.Task);
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            _ = AlertAsync(message, title, okText);
            return Disposable.Empty;
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null) =>
            AlertAsync(new AlertConfig { Message = message, Title = title, OkText = okText ?? AlertConfig.DefaultOkText }, cancelToken);

        public async Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null)
        {
            var shown = MainPage.DisplayAlert(config.Title, config.Message, config.OkText ?? AlertConfig.DefaultOkText);
            await WaitAsync(Answered(shown), cancelToken);
        }

        static async Task<bool> Answered(Task shown)
        {
            await shown;
            return true;
        }

        public IDisposable Confirm(ConfirmConfig config)
        {
            _ = ConfirmAndReportAsync(config);
            return Disposable.Empty;
        }

        static async Task ConfirmAndReportAsync(ConfirmConfig config)
        {
            var ok = await MainPage.DisplayAlert(config.Title, config.Message,
                config.OkText ?? ConfirmConfig.DefaultOkText, config.CancelText ?? ConfirmConfig.DefaultCancelText);
            config.OnAction?.Invoke(ok);
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string confirmText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            WaitAsync(MainPage.DisplayAlert(title, message, confirmText ?? ConfirmConfig.DefaultOkText, cancelText ?? ConfirmConfig.DefaultCancelText), cancelToken);

        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            _ = ActionSheetAndRunAsync(config);
            return Disposable.Empty;
        }

        static async Task ActionSheetAndRunAsync(ActionSheetConfig config)
        {
            var options = config.Options ?? Array.Empty<ActionSheetOption>();
            var chosen = await MainPage.DisplayActionSheet(config.Title, config.Cancel?.Text, config.Destructive?.Text,
                options.Select(o => o.Text).ToArray());
            if (chosen == null) return;
            if (config.Cancel != null && chosen == config.Cancel.Text) config.Cancel.Action?.Invoke();
            else if (config.Destructive != null && chosen == config.Destructive.Text) config.Destructive.Action?.Invoke();
            else options.FirstOrDefault(o => o.Text == chosen)?.Action?.Invoke();
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons) =>
            WaitAsync(MainPage.DisplayActionSheet(title, cancel, destructive, buttons), cancelToken);

        bool _loadingShown;

        public void ShowLoading(string message = null, MaskType? maskType = null)
        {
            _loadingShown = true;
            Console.WriteLine("[loading] " + (message ?? ProgressDialogConfig.DefaultTitle));
        }

        public void HideLoading()
        {
            if (!_loadingShown) return;
            _loadingShown = false;
            Console.WriteLine("[loading] hidden");
        }

        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null) =>
            Progress(new ProgressDialogConfig
            {
                Title = title ?? ProgressDialogConfig.DefaultTitle,
                OnCancel = onCancel,
                CancelText = cancelText ?? ProgressDialogConfig.DefaultCancelText,
                AutoShow = show,
                MaskType = maskType,
                IsDeterministic = false
            });

        public IProgressDialog Progress(ProgressDialogConfig config)
        {
            var dialog = new ProgressDialog(config);
            if (config.AutoShow) dialog.Show();
            return dialog;
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null) =>
            Toast(new ToastConfig(title) { Duration = dismissTimer ?? ToastConfig.DefaultDuration });

        public IDisposable Toast(ToastConfig cfg)
        {
            Console.WriteLine("[toast] " + cfg.Message);
            return Disposable.Empty;
        }

        sealed class Disposable : IDisposable
        {
            public static readonly IDisposable Empty = new Disposable();
            public void Dispose()
            {
            }
        }

        /// <summary>Prints when shown, when its title or percentage changes while shown, and when hidden.</summary>
        sealed class ProgressDialog : IProgressDialog
        {
            readonly ProgressDialogConfig _config;
            string _title;
            int _percent;

            public ProgressDialog(ProgressDialogConfig config)
            {
                _config = config;
                _title = config.Title;
            }

            public string Title
            {
                get => _title;
                set
                {
                    _title = value;
                    if (IsShowing) Print();
                }
            }

            public int PercentComplete
            {
                get => _percent;
                set
                {
                    _percent = Math.Max(0, Math.Min(100, value));
                    if (IsShowing) Print();
                }
            }

            public bool IsShowing { get; private set; }

            void Print() =>
                Console.WriteLine("[loading] " + _title + (_config.IsDeterministic ? $" {_percent}%" : string.Empty));

            public void Show()
            {
                IsShowing = true;
                Print();
            }

            public void Hide()
            {
                if (!IsShowing) return;
                IsShowing = false;
                Console.WriteLine("[loading] hidden");
            }

            public void Dispose() => Hide();
        }
    }
}
