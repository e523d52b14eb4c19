/*
 * Opens a scan page and turns its callbacks into one awaited result: a scan pops the page and
 * yields the scanned text, while leaving the page yields null.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Common;
using ZXing;

namespace LanvoBex.Mobile.Core.JsBridge
{
    public class InformationPageBridge : CommBridge
    {
        public async Task<string> OpenScanner()
        {
            var page = new ProductScanPage();
            var _resultSource = new TaskCompletionSource<string>();

            async void OnResult(Result result)
            {
                // Unsubscribing first stops later scans from re-entering. A call that arrives off
                // the main thread is then re-posted to the main thread.
                page.OnScanResult -= OnResult;
                if (!Xamarin.Essentials.MainThread.IsMainThread)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() => OnResult(result));
                    return;
                }
                // This handler is detached before popping, so the pop's own Disappearing event
                // cannot complete the task with null ahead of the scanned text.
                page.Disappearing -= OnDisappearing;
                await NavigationHelper.PopPageAsync();
                if (!_resultSource.Task.IsCompleted)
                {
                    _resultSource.TrySetResult(result.Text);
                }
            }


            void OnDisappearing(object sender, EventArgs e)
            {
                page.OnScanResult -= OnResult;
                page.Disappearing -= OnDisappearing;
                _resultSource.TrySetResult(null);
            }

            page.OnScanResult += OnResult;
            page.Disappearing += OnDisappearing;
            await NavigationHelper.PushPageAsync(page);


            // Waits until a scan arrives; if the user leaves the page without scanning, this
            // completes with null.
            return await _resultSource.Task;
        }
    }
}
