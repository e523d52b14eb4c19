using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Filter popup that is awaited: ExecuteResultAsync shows it under an anchor and completes
    /// with what it was dismissed with (default when it was closed without a T).
    /// </summary>
    public class TaskFilterPopup<T> : FilterPopup
    {
        private TaskCompletionSource<T> _resultSource;

        public TaskFilterPopup()
        {
            Dismissed += (sender, args) =>
            {
                var source = _resultSource;
                _resultSource = null;
                source?.TrySetResult(args.Result is T result ? result : default);
            };
        }

        public async Task<T> ExecuteResultAsync(View anchor = null)
        {
            // A second call while the popup is open waits for the same result.
            if (_resultSource == null)
            {
                _resultSource = new TaskCompletionSource<T>();
                await ShowAsync(anchor);
            }
            return await _resultSource.Task;
        }
    }
}
