/*
 * Hosts a barcode scanner in a full-screen dialog and reports one outcome to the caller through
 * ScanCallback. The scanner is a ScanCodeFragment child declared in the layout; a ScanCallback
 * bridge forwards its decoded text to OnScanResult. The cancel button and the dialog's own cancel
 * event both go through SendCanceld. Either way the callback runs first and DismissNow then closes
 * the dialog. The flash button toggles the scanner's light and keeps its on/off state in the
 * view's Selected flag.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Hardware.Camera2;
using AndroidX.Fragment.App;
using Com.Renvedex.Scancodelib;
using Com.Renvedex.Scancodelib.Camera;
using LanvoBex.Mobile.Droid.Extension;
using Java.Lang;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Exception = System.Exception;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System;
    using global::Android.Content;
    using global::Android.Content.Res;
    using global::Android.Graphics;
    using global::Android.Hardware.Camera2;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Widget;
    using AndroidX.Fragment.App;
    using Com.Renvedex.Scancodelib;
    using Com.Renvedex.Scancodelib.Camera;
    using Java.Lang;
    using Core.Helpers;
    using Droid.Extension;
    using Exception = System.Exception;

    /// <summary>
    /// Full-screen scanner dialog: ScanCallback receives the decoded text, or null on cancel or
    /// back press, and the dialog closes immediately afterwards.
    /// </summary>
    public class MYScanCodeFragment : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Set this before showing the dialog; if it is null the outcome is dropped, but the dialog
        /// still closes.
        /// </summary>
        public Action<string> ScanCallback
        {
            get;set;
        }

        /// <summary>
        /// Stays null if the layout has no matching child fragment, and the flash button and
        /// SetFlash then do nothing.
        /// </summary>
        private ScanCodeFragment _scanCodeFragment;

        private View _cancelLayout;
        private View _flashLayout;

        public MYScanCodeFragment()
        {
            SetStyle(StyleNormal, Resource.Style.CustomDialog);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_code_scan, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _cancelLayout = view.FindViewById(Resource.Id.layoutCancel);
            _flashLayout = view.FindViewById(Resource.Id.flashLayout);
            
            // Routes the cancel button through the same path as the dialog's cancel event, so the
            // caller sees one null result either way.
            _cancelLayout.SetOnClickListener(new ActionClickListener(v =>
            {
                SendCanceld();
            }));
            
            _flashLayout.SetOnClickListener(new ActionClickListener(v =>
            {
                // Without a scanner the flag is not flipped, so Selected never claims the light is
                // on when nothing was switched.
                if (_scanCodeFragment != null)
                {
                    // The Selected state of the layout is the only record of whether the light is
                    // on.
                    _flashLayout.Selected = !_flashLayout.Selected;
                    _scanCodeFragment.SetFlashLight(_flashLayout.Selected);
                }
            }));

            // Called here rather than in OnCreate; the dialog window already exists at this point.
            FullScreen();
            
            // The scanner is declared in the layout, so it is looked up as a child fragment of
            // this dialog.
            _scanCodeFragment = ChildFragmentManager.FindFragmentById(Resource.Id.fragment_camera) as ScanCodeFragment;
            // Without this assignment, decoded text from the scanner never reaches this dialog.
            if (_scanCodeFragment != null)
                _scanCodeFragment.ScanCallBack = new ScanCallback(this);
            // Dialog is null when the fragment is not shown as a dialog; back presses are then not
            // turned into a cancel result.
            if (Dialog != null)
                Dialog.SetOnCancelListener(new ScanCancelListener(this));
        }
        
        /// <summary>
        /// Stretches the window to the whole screen, drops the decor padding and hides the system
        /// bars. ImmersiveSticky lets a swipe show the bars only for a short time.
        /// </summary>
        private void FullScreen()
        {
            var attributes = Dialog.Window?.Attributes;
            if (attributes != null)
            {
                attributes.Width = ViewGroup.LayoutParams.MatchParent;
                attributes.Height = ViewGroup.LayoutParams.MatchParent;
                Dialog.Window.DecorView.SetPadding(0, 0, 0, 0);
                //系统状态栏和导航栏下全屏展示App
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    // The cutout mode exists only from API 28, so it is set only from that level.
                    attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
                }
                // ShortEdges 表示允许 window 延伸到的刘海区   
                // Never 表示不允许 window 使用刘海区  
                // Default 只有全屏的 window 可以使用刘海区  
                Dialog.Window.SetNavigationBarColor(Color.Transparent);
                Dialog.Window.DecorView.SetSystemUiVisibility((int) (SystemUiFlags.LowProfile | SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen | SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen | SystemUiFlags.ImmersiveSticky));
                // Reassigning the attributes is what makes the window apply the new size and
                // cutout mode.
                Dialog.Window.Attributes = attributes;
            }
        }

        /// <summary>
        /// Entered from the ScanCallback bridge when the scanner reports decoded text.
        /// </summary>
        public void OnScanResult(string value)
        {
            ScanCallback?.Invoke(value);
            // DismissNow removes the dialog synchronously, so it is gone before any further
            // callback can run.
            DismissNow();
        }

        /// <summary>
        /// Drives the light directly and leaves _flashLayout.Selected unchanged.
        /// </summary>
        public void SetFlash(bool isOpen)
        {
            _scanCodeFragment?.SetFlashLight(isOpen);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Passes null so the caller can tell a cancel apart from a decoded value.
        /// </summary>
        public void SendCanceld()
        {
            ScanCallback?.Invoke(null);
            DismissNow();
        }
    }

    /// <summary>
    /// Adapts the scanner's Java callback interface and forwards each decoded string to the owning
    /// dialog.
    /// </summary>
    class ScanCallback : Java.Lang.Object, ScanCodeFragment.IScanCallback
    {
        private MYScanCodeFragment _scanCodeFragment;

        public ScanCallback(MYScanCodeFragment _scanCodeFragment)
        {
            this._scanCodeFragment = _scanCodeFragment;
        }

        public void OnScanResult(string p0)
        {
            _scanCodeFragment.OnScanResult(p0);
        }
    }

    class ScanCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
    {
        private MYScanCodeFragment _cameraFragment;

        internal ScanCancelListener(MYScanCodeFragment cameraFragment)
        {
            _cameraFragment = cameraFragment;
        }

        /// <summary>
        /// Fires on back press, and on any other cancel of the dialog.
        /// </summary>
        public void OnCancel(IDialogInterface dialog)
        {
            _cameraFragment.SendCanceld();
        }
    }
}
