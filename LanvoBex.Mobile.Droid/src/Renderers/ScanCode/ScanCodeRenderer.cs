/*
 * Android renderer for ScanCodeView that shows the camera scanner as a MYScanCodeFragment dialog
 * instead of drawing native content of its own. Results from the fragment's ScanCallback go to the
 * element's SendResult, and changes to IsFlashOn are passed to the fragment's flash. The fragment
 * is dismissed whenever the element changes and when the renderer is disposed.
 */
using System;
using System.ComponentModel;
using Android.Content;
using AndroidX.Fragment.App;
using LanvoBex.Mobile.Core.Controls.Scan;
using LanvoBex.Mobile.Droid.Camera;
using LanvoBex.Mobile.Droid.Renderers;
using LanvoBex.Mobile.Droid.Renderers.ScanCode;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using VisualElement = Xamarin.Forms.VisualElement;

[assembly: ExportRenderer(typeof(ScanCodeView), typeof(ScanCodeRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers.ScanCode
{
    public class ScanCodeRenderer : BaseContentRenderer
    {
        /// <summary>
        /// The scanner dialog currently shown, or null when none is shown.
        /// </summary>
        MYScanCodeFragment _cameraFragment;
        private ScanCodeView _element;

        public ScanCodeRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Each element change replaces any earlier scan fragment with a new one, or only removes it
        /// when there is no new element. With no fragments present it uses the
        /// activity's manager; otherwise it uses the child manager of the last listed fragment.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            if (_cameraFragment != null)
            {
                // Dismissing with state loss allowed works even after the activity has saved its
                // state, where a plain dismiss would throw.
                _cameraFragment.DismissAllowingStateLoss();
                _cameraFragment = null;
            }
            _element = e.NewElement as ScanCodeView;
            if (_element == null)
                return;

            // Fragments need a FragmentActivity; in any other context no scanner is shown.
            var currentContext = this.Context as FragmentActivity;
            if (currentContext == null)
                return;
            var allFragments = currentContext.SupportFragmentManager.Fragments;

            var fragmentManager = (allFragments == null || allFragments.Count == 0) ? currentContext.SupportFragmentManager : allFragments[allFragments.Count - 1].ChildFragmentManager;
            _cameraFragment = new MYScanCodeFragment();
            // The callback reads the _element field when it runs, so results go to whichever
            // element is current and are dropped once that field is null.
            _cameraFragment.ScanCallback = (s) =>
            {
                _element?.SendResult(s);
            };
            // ShowNow adds the fragment right away instead of queueing the transaction, under the
            // tag "dialog_scan_camera".
            _cameraFragment.ShowNow(fragmentManager, "dialog_scan_camera");
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (string.Equals(e.PropertyName, ScanCodeView.IsFlashOnProperty.PropertyName))
            {
                if (_cameraFragment != null)
                {
                    // When there is no element, the flash is turned off.
                    _cameraFragment.SetFlash(_element?.IsFlashOn ?? false);
                }
            }
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose dismisses the fragment; a finalizer call leaves it alone.
            if (disposing && _cameraFragment != null)
            {
                _cameraFragment.DismissAllowingStateLoss();
                _cameraFragment = null;
            }
            base.Dispose(disposing);
        }
        private void CameraFragmentOnCaptureArgHandler(object sender, CaputureResultArg e)
        {
        }
    }
}
