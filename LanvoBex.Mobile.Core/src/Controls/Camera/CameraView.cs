using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Shared;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.Camera
{
    /// <summary>
    /// The app's camera view: the platform shows the device camera with the watermarks over the
    /// preview and reports the photo taken (SetResult) or that the user closed the camera
    /// (SendCanceled).
    /// </summary>
    public class CameraView : View
    {
        public static readonly BindableProperty WatermarkersProperty = BindableProperty.Create(nameof(Watermarkers), typeof(IEnumerable<WatermarkerInfo>), typeof(CameraView));

        public IEnumerable<WatermarkerInfo> Watermarkers
        {
            get => (IEnumerable<WatermarkerInfo>)GetValue(WatermarkersProperty);
            set => SetValue(WatermarkersProperty, value);
        }

        public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(StoreCameraMediaOptions), typeof(CameraView), new StoreCameraMediaOptions());

        public StoreCameraMediaOptions Options
        {
            get => (StoreCameraMediaOptions)GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        /// <summary>The photo taken.</summary>
        public event EventHandler<CaptureResultArg> Captured;

        public event EventHandler Canceled;

        public void SetResult(MediaFile file)
        {
            Captured?.Invoke(this, new CaptureResultArg(file));
        }

        public void SendCanceled()
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }
    }
}
