using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls.Camera;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Shared;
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
    /// The app's own camera page: the device camera (CameraView, which the platform shows in a
    /// window of its own, above any popup) with the watermark lines over its preview. The photo
    /// taken, or null when the camera is closed, is reported through CameraResultHandler and the
    /// page closes, so the page or popup that asked gets it.
    /// </summary>
    public class CameraPage : ContentPage
    {
        private readonly CameraView _cameraView = new CameraView();
        private string[] _watermarks;
        private bool _reported;

        public event EventHandler<CaptureResultArg> CameraResultHandler;

        public StoreCameraMediaOptions Options
        {
            get => _cameraView.Options;
            set => _cameraView.Options = value ?? new StoreCameraMediaOptions();
        }

        /// <summary>The watermark lines: the first is the photo's main line, the others its detail lines.</summary>
        public string[] Watermarks
        {
            get => _watermarks;
            set
            {
                _watermarks = value;
                _cameraView.Watermarkers = value?.Select((text, index) => new WatermarkerInfo
                {
                    Text = text,
                    Area = index == 0 ? WatermarkerArea.MajorIndicator : WatermarkerArea.Detail,
                    TextSize = index == 0 ? 20 : 14,
                    TextBold = index == 0,
                    Sort = index
                }).ToList();
            }
        }

        public CameraPage()
        {
            Title = "拍照";
            _cameraView.Captured += async (sender, args) => await CloseAsync(args.MediaFile);
            _cameraView.Canceled += async (sender, args) => await CloseAsync(null);
            Content = _cameraView;
        }

        private async Task CloseAsync(MediaFile file)
        {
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
