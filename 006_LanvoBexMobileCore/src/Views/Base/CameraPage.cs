using System;
using LanvoBex.Mobile.Core.Helpers;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    public class CaptureResultArg : EventArgs
    {
        public CaptureResultArg(MediaFile mediaFile)
        {
            MediaFile = mediaFile;
        }

        /// <summary>The photo taken; null when the capture was cancelled or failed.</summary>
        public MediaFile MediaFile { get; }
    }

    /// <summary>
    /// The app's own camera page: takes one photo with the device camera, stamps the watermark
    /// lines on it, reports it through CameraResultHandler and closes.
    /// </summary>
    public class CameraPage : ContentPage
    {
        private bool _reported;

        public event EventHandler<CaptureResultArg> CameraResultHandler;

        public StoreCameraMediaOptions Options { get; set; }

        public string[] Watermarks { get; set; }

        public CameraPage()
        {
            Title = "拍照";
            var takeButton = new Button { Text = "拍照" };
            takeButton.Clicked += async (sender, args) => await CaptureAsync();
            var cancelButton = new Button { Text = "取消" };
            cancelButton.Clicked += async (sender, args) =>
            {
                Report(null);
                await NavigationHelper.PopPageAsync();
            };
            Content = new StackLayout
            {
                Padding = new Thickness(16),
                VerticalOptions = LayoutOptions.Center,
                Children = { takeButton, cancelButton }
            };
        }

        private async System.Threading.Tasks.Task CaptureAsync()
        {
            MediaFile file = null;
            try
            {
                file = await CrossMedia.Current.TakePhotoAsync(Options ?? new StoreCameraMediaOptions());
                if (file != null && Watermarks != null && Watermarks.Length > 0)
                {
                    if (!await ImageHelper.AddWatermark(file.Path, Watermarks))
                    {
                        file = null;
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Track();
                file = null;
            }
            Report(file);
            await NavigationHelper.PopPageAsync();
        }

        private void Report(MediaFile file)
        {
            if (_reported) return;
            _reported = true;
            CameraResultHandler?.Invoke(this, new CaptureResultArg(file));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Report(null);
        }
    }
}
