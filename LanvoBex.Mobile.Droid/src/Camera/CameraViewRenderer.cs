/*
 * Renders a Xamarin.Forms CameraView by opening a CameraFragment dialog instead of drawing content
 * of its own. On element change it picks a fragment manager and shows the dialog. It then pushes
 * the element's watermarkers and converted options to the dialog, and later property changes
 * forward the same two values. A capture result becomes a MediaFile passed to the element's
 * SetResult, and a cancel is forwarded through SendCanceled. The event handlers are removed when
 * the view leaves the window.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Hardware.Camera2;
using Android.Media;
using Android.Views;
using AndroidX.Fragment.App;
using Com.Renvedex.Scancodelib;
using Java.IO;
using Plugin.Permissions;
using Java.Interop;
using LanvoBex.Mobile.Core.Controls.Camera;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Extension;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CameraView), typeof(LanvoBex.Mobile.Droid.Camera.CameraViewRenderer))]
namespace LanvoBex.Mobile.Droid.Camera
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using global::Android.Content;
    using global::Android.OS;
    using global::Android.Views;
    using AndroidX.Fragment.App;
    using Com.Renvedex.Scancodelib;
    using LanvoBex.Mobile.Core.Controls.Camera;
    using LanvoBex.Mobile.Core.Shared;
    using LanvoBex.Mobile.Droid.Renderers;
    using Android.Graphics;
    using Core;
    using Droid.Extension;
    using Plugin.Media.Abstractions;

    public class CameraViewRenderer: BaseContentRenderer
    {
        private CameraFragment _cameraFragment;

        public CameraViewRenderer(Context context) : base(context)
        {
        }
        
        CameraView _element;
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            // Null when the new element is absent or not a CameraView; in that case no dialog is
            // shown.
            _element = e.NewElement as CameraView;
            
            // Only a FragmentActivity host can show the dialog; with any other context nothing
            // happens.
            var fragmentActivity = this.Context as AndroidX.Fragment.App.FragmentActivity;
            if (fragmentActivity != null && _element != null)
            {
                var fragments = fragmentActivity.SupportFragmentManager.Fragments;
                // Uses the activity's manager when it has no fragments. Otherwise it nests under
                // the last fragment: with two fragments, fragments[1]'s ChildFragmentManager is
                // used.
                var manager = fragments == null || fragments.Count == 0 ? fragmentActivity.SupportFragmentManager : fragments[fragments.Count-1].ChildFragmentManager;
                _cameraFragment = new CameraFragment();
                // Handlers are attached before Show so no result or cancel from the dialog is
                // missed.
                _cameraFragment.CaptureArgHandler += CameraFragmentOnCaptureArgHandler;
                _cameraFragment.Canceled += CameraFragmentOnCanceled;
                _cameraFragment.Show(manager, "dialog_camera");
                if (_cameraFragment != null)
                    _cameraFragment.WatermarkerInfos = _element.Watermarkers;
                if(_cameraFragment != null)
                    _cameraFragment.CaptureOption = CameraExtension.ToNative(_element.Options);
            }
        }

        private void CameraFragmentOnCanceled(object sender, EventArgs e)
        {
            this._element?.SendCanceled();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Matches on bindable property names; changes to any other property are ignored here.
            if (string.Equals(e.PropertyName, CameraView.WatermarkersProperty.PropertyName))
            {
                if (_cameraFragment != null)
                    _cameraFragment.WatermarkerInfos = _element.Watermarkers;
            }
            else if (string.Equals(e.PropertyName, CameraView.OptionsProperty.PropertyName))
            {
                if (_cameraFragment != null)
                    _cameraFragment.CaptureOption = CameraExtension.ToNative(_element.Options);
            }
            
        }

        protected override void OnDetachedFromWindow()
        {
            if (_cameraFragment != null)
            {
                // Unsubscribing stops the fragment from calling back into this renderer. The
                // dialog itself is not dismissed here.
                _cameraFragment.CaptureArgHandler -= CameraFragmentOnCaptureArgHandler;
                _cameraFragment.Canceled -= CameraFragmentOnCanceled;
            }
            base.OnDetachedFromWindow();
        }

        private void CameraFragmentOnCaptureArgHandler(object sender, CaputureResultArg e)
        {
            OnCmeraResult(e.Path, e.AlbumPath);
        }

            public void OnCmeraResult(string path, string albumPath)
        {
            // Both stream factories open a new read-only stream on the same file on every call, so
            // each caller must dispose the stream it gets.
            var file = new Plugin.Media.Abstractions.MediaFile(path, 
            () =>
            {
                return File.OpenRead(path);
            }, () =>
            {
                return File.OpenRead(path);
            }, albumPath);
            this._element?.SetResult(file);
        }
    }
}
