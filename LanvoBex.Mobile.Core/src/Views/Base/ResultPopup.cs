using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Popup that is awaited for a result: ExecuteAsync shows it and returns it once it closes,
    /// with ResultData set by Dismiss (default when closed without a choice).
    /// </summary>
    public class ResultPopup<T> : BasePopupPage
    {
        private TaskCompletionSource<ResultPopup<T>> _completionSource;

        public T ResultData { get; set; }

        public async Task<ResultPopup<T>> ExecuteAsync()
        {
            ResultData = default(T);
            IsCancel = false;
            _completionSource = new TaskCompletionSource<ResultPopup<T>>();
            await PopupNavigation.Instance.PushAsync(this);
            return await _completionSource.Task;
        }

        public async void Dismiss(T data)
        {
            ResultData = data;
            if (PopupNavigation.Instance.PopupStack.Contains(this))
            {
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
            _completionSource?.TrySetResult(this);
        }

        /// <summary>
        /// Set when the popup was closed through Cancel, the way out without a choice.
        /// </summary>
        public bool IsCancel { get; private set; }

        public void Cancel()
        {
            IsCancel = true;
            Dismiss(default(T));
        }

        /// <summary>
        /// Closes the popup with ResultData as it stands.
        /// </summary>
        public Task PopAsync()
        {
            Dismiss(ResultData);
            return Task.CompletedTask;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _completionSource?.TrySetResult(this);
        }
    }
}
