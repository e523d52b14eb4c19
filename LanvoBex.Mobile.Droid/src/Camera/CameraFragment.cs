/*
 * Shows a full-screen camera dialog that takes a photo, stamps the on-screen watermark overlay
 * onto it, saves it as a JPEG and hands it to a preview fragment for confirmation. The view setup
 * checks permission, binds a CameraX controller and wires the buttons. A capture tap goes to
 * CaptureCallback on a single-thread executor, which decodes, rotates, mirrors, overlays and
 * writes the file, then shows PreviewCapturePhotoFragment. PreviewResultListener then either calls
 * OnSaveResult (optional gallery copy, fragment result, event, dismiss) or Close. IsCaptureImage
 * blocks overlapping captures until CaptureCompleted runs, and _closed stops late callbacks from
 * acting after dismissal.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Camera.Core;
using AndroidX.Camera.Core.Impl.Utils;
using AndroidX.Camera.Core.Internal.Utils;
using AndroidX.Camera.Lifecycle;
using AndroidX.Camera.View;
using AndroidX.Fragment.App;
using Java.Util.Concurrent;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Extension;
using LanvoBex.Mobile.Droid.Helpers;


using FFImageLoading.Forms;

using Xamarin.CommunityToolkit.Extensions;
using Device = Xamarin.Forms.Device;
using FormsLabel = Xamarin.Forms.Label;
using FormsColor = Xamarin.Forms.Color;

using AX = AndroidX;
using AndroidLabel = Android.Widget.TextView;
using AndroidColor = Android.Graphics.Color;

namespace LanvoBex.Mobile.Droid.Camera
{
    /// <summary>
    /// A dialog fragment, so it can be shown over other content; results leave through the parent
    /// FragmentManager under KeyRequest and through the CaptureArgHandler and Canceled events.
    /// </summary>
    public class CameraFragment : DialogFragment
    {
        private PreviewView _previewView;
        /// <summary>
        /// Created in code rather than inflated, and drawn both on screen and into every saved
        /// photo, so its on-screen size is the source rectangle that gets stretched over the photo.
        /// </summary>
        private WatermarkTextureView _watermarkerView;
        internal ImageCapture _imageCapture;
        /// <summary>
        /// Single-thread executor that CameraX uses to call CaptureCallback, so decoding and
        /// drawing run off the UI thread and queued captures are handled one after another.
        /// </summary>
        private IExecutor _executor;
        private ImageButton _buttonCapture;
        private ImageButton _buttonSwitchCamera;
        private View _buttonClose;

        /// <summary>
        /// Stays null until the permission check passes and OpenCamera runs; the capture and switch
        /// buttons get their listeners only there, so they cannot reach a null controller.
        /// </summary>
        private LifecycleCameraController _cameraController;
        internal ICamera _currentCamera;
        private bool _destroyed;

        private IEnumerable<WatermarkerInfo> _watermarkerInfos;
        internal string _savePath;
        private OrientationEventListener _orientationEventListener;
        private Handler _handler;
        private bool _photoing;
        /// <summary>
        /// Copy of the controller's selector, read by CaptureCallback on the executor thread to
        /// decide whether the photo must be mirrored for the front camera.
        /// </summary>
        internal CameraSelector _currentCameraSelector;
        /// <summary>
        /// Set by DismissAllowingStateLoss; OnSaveResult and CaptureCallback check it so results
        /// arriving after dismissal are dropped.
        /// </summary>
        private bool _closed;

        /// <summary>
        /// Raised from OnSaveResult with the saved private file path once the user commits a photo.
        /// </summary>
        public event EventHandler<CaputureResultArg> CaptureArgHandler;
        /// <summary>
        /// Raised by Close, before the dialog is dismissed.
        /// </summary>
        public event EventHandler Canceled;

        /// <summary>
        /// Fragment-result request key and bundle key under which OnSaveResult publishes the saved
        /// path to the parent FragmentManager.
        /// </summary>
        public const string KeyRequest = "key_request";
        public const string ResultPath = "result_path";


        public CameraFragment()
        {
            // The style must be set before the dialog is created, which is why it is applied in
            // the constructor.
            SetStyle(StyleNormal, Resource.Style.CameraDialogFragment);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            var root = inflater.Inflate(Resource.Layout.fragment_camera, container, false);
            _watermarkerView = new WatermarkTextureView(RequireContext());
            var pos = root.FindViewById<FrameLayout>(Resource.Id.root) as ViewGroup;
            // If the layout has no FrameLayout with this id, the overlay view is left out of the
            // hierarchy and the plain layout is returned.
            if (pos == null)
            {
                return root;
            }
            // -1 is MATCH_PARENT for both sides; added last, the overlay sits above the preview
            // and fills the root.
            pos.AddView(_watermarkerView, new FrameLayout.LayoutParams(-1, -1)
            {
                Gravity = GravityFlags.Center
            });
            return root;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _handler = new Handler();

            // DialogFragment creates its Dialog before the view, so Dialog is usable here.
            Dialog.SetOnCancelListener(new CancelListener(this));
            FullScreen();

            _previewView = view.FindViewById<PreviewView>(Resource.Id.previewView);
            _buttonClose = view.FindViewById(Resource.Id.closeButton);
            _buttonSwitchCamera = view.FindViewById<ImageButton>(Resource.Id.switchButton);
            _buttonCapture = view.FindViewById<ImageButton>(Resource.Id.captureButton);
            // A fresh executor is made each time the view is created.
            _executor = global::Java.Util.Concurrent.Executors.NewSingleThreadExecutor();

            _buttonClose.SetClickListener((v) =>
            {
                Close();
            });
            // initCameraX is async void and returns at its first await, so the camera is bound
            // later, after the permission result arrives.
            initCameraX();

            // The WatermarkerInfos setter skips binding while the fragment is not added, so infos
            // assigned before showing are pushed into the overlay here.
            BindWatermarkers();
            // Posting queues the relayout until the overlay is attached, so it is measured again
            // with the infos just bound.
            _watermarkerView.Post(new Action(() =>
            {
                _watermarkerView.RequestLayout();
            }));

            var pclp = _buttonClose.LayoutParameters as ViewGroup.MarginLayoutParams;
            var pslp = _buttonSwitchCamera.LayoutParameters as ViewGroup.MarginLayoutParams;
            // Status bar height plus 8 dp converted to pixels, e.g. a 72 px status bar at density
            // 3 gives 72 + 24 = 96 px; the window draws under the status bar, so this keeps the
            // buttons below it.
            var pm = (int)(RendererHelper.GetStatusBarHeight(RequireContext()) + TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, RequireContext().Resources.DisplayMetrics));
            // Without margin layout params a button keeps its layout position.
            if (pclp != null)
            {
                pclp.TopMargin = pm;
            }
            if (pslp != null)
            {
                pslp.TopMargin = pm;
            }
        }

        private void FullScreen()
        {
            // If the window or its attributes are null nothing is changed.
            var attr = Dialog.Window?.Attributes;
            if (attr != null)
            {
                // -1 is MATCH_PARENT, so the dialog window covers the whole screen.
                attr.Width = -1;
                attr.Height = -1;
                Dialog.Window.DecorView.SetPadding(0, 0, 0, 0);

                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    // ShortEdges lets content extend into a display cutout; the attribute exists
                    // only from API 28.
                    attr.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
                }

                Dialog.Window.SetNavigationBarColor(AndroidColor.Transparent);

                // Lays the content out behind both system bars and hides them; with immersive
                // sticky, a swipe shows the bars only briefly.
                Dialog.Window.DecorView.SetSystemUiVisibility((int)(
                    SystemUiFlags.LayoutFullscreen |
                    SystemUiFlags.LayoutStable |
                    SystemUiFlags.LayoutHideNavigation |
                    SystemUiFlags.HideNavigation |
                    SystemUiFlags.LowProfile |
                    SystemUiFlags.Fullscreen |
                    SystemUiFlags.ImmersiveSticky));
                // Assigning the attributes back is what applies the width, height and cutout
                // changes to the window.
                Dialog.Window.Attributes = attr;
            }
        }

        private void ExitFullScreen()
        {
        }

        private async void initCameraX()
        {
            // 检查相机权限
            if (!await PermissionHelper.CheckCameraPermission(true, false))
            {
                // Without permission the controller is never created, so only the close button
                // does anything.
                return;
            }

            OpenCamera();
        }

        private void OpenCamera()
        {
            // The controller opens the camera when the given lifecycle starts and releases it when
            // it stops; binding to ViewLifecycleOwner ties it to this view rather than to the
            // fragment.
            _cameraController = new LifecycleCameraController(RequireContext());
            _cameraController.BindToLifecycle(ViewLifecycleOwner);
            // Compatible mode renders through a TextureView, and FitCenter shows the whole frame
            // scaled to fit, with bars where aspect ratios differ.
            _previewView.SetImplementationMode(PreviewView.ImplementationMode.Compatible);
            _previewView.SetScaleType(PreviewView.ScaleType.FitCenter);

            // Snapshot of the controller's default selector, so the mirroring check has a value
            // before any switch.
            _currentCameraSelector = _cameraController.CameraSelector;

            _buttonSwitchCamera.SetClickListener((v) =>
            {
                SwitchCamera();
            });
            // Attaching the controller is what starts streaming the preview into the view.
            _previewView.Controller = _cameraController;

            _buttonCapture.SetClickListener((v) =>
            {
                TakePicture();
            });
        }

        public override void OnStart()
        {
            // The listener is optional; when set it only runs between OnStart and OnStop.
            _orientationEventListener?.Enable();
            base.OnStart();
        }

        public override void OnStop()
        {
            _orientationEventListener?.Disable();
            base.OnStop();
        }

        private void AttachOrientationEvent()
        {
        }

        private void SwitchCamera()
        {
            // LensFacing is nullable; -1 marks an unknown facing, which is treated like front so
            // the next camera is the back one. Front switches to back, back switches to front.
            var facing = _cameraController.CameraSelector.LensFacing?.IntValue() ?? -1;
            if (facing == -1 || facing == CameraSelector.LensFacingFront)
            {
                facing = CameraSelector.LensFacingBack;
            }
            else
            {
                facing = CameraSelector.LensFacingFront;
            }
            _cameraController.CameraSelector = (new CameraSelector.Builder()).RequireLensFacing(facing).Build();
            // Keeps the copy in step so CaptureCallback mirrors only front-camera shots.
            _currentCameraSelector = _cameraController.CameraSelector;
        }

        private void TakePicture()
        {
            TakePictureReal();
        }

        private void TakePictureReal()
        {
            // Taps during a running capture are ignored; the flag is cleared by CaptureCompleted,
            // which CaptureCallback calls on error or after the file is written.
            if (IsCaptureImage)
            {
                return;
            }
            IsCaptureImage = true;

            // Minimize-latency mode is set before each capture, trading some quality for a faster
            // shutter.
            _cameraController.ImageCaptureMode = ImageCapture.CaptureModeMinimizeLatency;
            // File lives in the app's external files camera folder, named by the current tick
            // count, e.g. ".../camera/638400000000000000.jpg".
            var savePath = $"{GetPhotoPath()}/{DateTime.Now.Ticks}.jpg";

            System.Console.WriteLine("CaptureCallback start capture to " + savePath);
            // CaptureCallback receives the frame in memory on _executor and writes it to savePath
            // itself.
            _cameraController.TakePicture(_executor, new CaptureCallback(savePath, this));

        }

        /// <summary>
        /// Builds a photo from the preview view's current bitmap instead of a camera capture,
        /// applying the overlay rotation, the watermark and the same preview handoff as
        /// CaptureCallback.
        /// </summary>
        private async void CaptureOneFrame()
        {
            var savePath = $"{GetPhotoPath()}/{DateTime.Now.Ticks}.jpg";

            // At 90 or 270 degrees width and height swap, e.g. a 1080x1920 preview bitmap becomes
            // 1920x1080 once rotated.
            var rotationWH = _watermarkerView.Rotation == 90 || _watermarkerView.Rotation == 270;
            var spBmp = _previewView.Bitmap;
            var realWidth = rotationWH ? spBmp.Height : spBmp.Width;
            var realHeight = rotationWH ? spBmp.Width : spBmp.Height;

            // Rotation produces a new bitmap, so the unrotated one is recycled and replaced.
            if (_watermarkerView.Rotation != 0)
            {
                var matrix = new Matrix();
                matrix.PreRotate(_watermarkerView.Rotation);
                var newspBmp = Bitmap.CreateBitmap(spBmp, 0, 0, spBmp.Width, spBmp.Height, matrix, true);
                spBmp.Recycle();
                spBmp.Dispose();
                spBmp = newspBmp;
            }

            var pc = new Canvas(spBmp);

            // The overlay is rendered at its on-screen pixel size into a transparent ARGB bitmap.
            var bmp = Bitmap.CreateBitmap(_watermarkerView.Width, _watermarkerView.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bmp);
            var noBmpMatrix = new Matrix();

            var noBmpRectF = new RectF(0, 0, realWidth, realHeight);
            var bmpRectF = new RectF(0, 0, bmp.Width, bmp.Height);

            _watermarkerView.Draw(canvas);
            canvas.Dispose();
            var paint = new Paint();
            // Fill stretches each axis on its own, e.g. a 1080x2340 overlay onto a 1920x1080 photo
            // scales x by about 1.78 and y by about 0.46.
            noBmpMatrix.SetRectToRect(bmpRectF, noBmpRectF, Matrix.ScaleToFit.Fill);
            pc.DrawBitmap(bmp, noBmpMatrix, paint);
            paint.Dispose();
            bmp.Recycle();
            bmp.Dispose();
            pc.Dispose();

            using (var outStream = System.IO.File.OpenWrite(savePath))
            {
                // Without a CaptureOption the JPEG is written at quality 100.
                var quantity = CaptureOption?.Quantity ?? 100;
                if (spBmp != null)
                {
                    await spBmp.CompressAsync(Bitmap.CompressFormat.Jpeg, quantity, outStream);
                    spBmp.Recycle();
                    spBmp.Dispose();
                }
            }

            // Fragment transactions must run on the main thread; the listener is registered before
            // showing so the preview's result reaches PreviewResultListener, and it is dropped
            // with the view lifecycle.
            Device.BeginInvokeOnMainThread(() =>
            {
                ChildFragmentManager.SetFragmentResultListener("key_preview_result", ViewLifecycleOwner, new PreviewResultListener(this));
                PreviewCapturePhotoFragment.Create(savePath).ShowSelf(ChildFragmentManager, Resource.Id.previeWCaptureRoot, "preview_capture_photo");
            });
        }


        /// <summary>
        /// Called when the preview commits a photo; publishes the path and dismisses the camera.
        /// </summary>
        private void OnSaveResult(string path)
        {
            // DismissAllowingStateLoss below sets _closed, so a second commit cannot raise the
            // result or the event again.
            if (_closed)
            {
                return;
            }

            if (CaptureOption?.SaveAlbum == true)
            {
                // SaveToAlbum is async void, so the gallery copy keeps running after this method
                // dismisses the dialog.
                SaveToAlbum(path);
            }

            var bundle = new Bundle();
            bundle.PutString(ResultPath, path);
            // Listeners receive the path before the dialog is dismissed.
            ParentFragmentManager.SetFragmentResult(KeyRequest, bundle);
            CaptureArgHandler?.Invoke(this, new CaputureResultArg(path, null));
            DismissAllowingStateLoss();

        }

        public override void DismissAllowingStateLoss()
        {
            // Every dismissal that goes through this override marks the fragment closed for the
            // capture callbacks.
            _closed = true;
            base.DismissAllowingStateLoss();
        }

        private void Close()
        {
            // Canceled fires while the fragment is still attached, before the dismissal.
            SendCanceld();
            DismissAllowingStateLoss();
        }

        public override void OnDestroy()
        {
            _destroyed = true;
            // Clearing the events releases subscribers, so they are not held after the fragment is
            // destroyed.
            CaptureArgHandler = null;
            Canceled = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Copies a saved private photo into the shared image collection under DCIM/Camera with the
        /// same file name.
        /// </summary>
        private async void SaveToAlbum(string path)
        {


            var fileName = System.IO.Path.GetFileName(path);
            var relativePath = Android.OS.Environment.DirectoryDcim + "/Camera";

            var values = new ContentValues();
            // InJustDecodeBounds reads only the header, which is enough for the MIME type without
            // allocating pixels; image/jpeg is used when none is detected.
            var option = new BitmapFactory.Options
            {
                InJustDecodeBounds = true

            };
            BitmapFactory.DecodeFile(path, option);
            var mimeType = option.OutMimeType ?? "image/jpeg";
            values.Put(MediaStore.MediaColumns.DisplayName, fileName);
            values.Put(MediaStore.MediaColumns.MimeType, mimeType);
            // RelativePath and IsPending exist from API 29; while pending, the new entry stays
            // hidden from other apps until the copy finishes.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                values.Put(MediaStore.MediaColumns.RelativePath, relativePath);
                values.Put(MediaStore.MediaColumns.IsPending, true);
            }
            var insertUri = RequireContext().ContentResolver?.Insert(MediaStore.Images.Media.ExternalContentUri, values);
            // A null URI means the insert failed; the private file is left as is and nothing is
            // copied.
            if (insertUri == null)
            {
                return;
            }

            using (var saveStream = RequireContext().ContentResolver.OpenOutputStream(insertUri))
            using (var readStream = System.IO.File.OpenRead(path))
            {
                // Copies in 8 KB chunks until ReadAsync returns 0 at end of file.
                byte[] buffer = new byte[8192];
                int actualReadLength = 0;
                while ((actualReadLength = await readStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await saveStream.WriteAsync(buffer, 0, actualReadLength);
                }
            }

            // Clearing IsPending publishes the entry; the application context is used because it
            // stays valid after this fragment is dismissed.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                values.Clear();
                values.Put(MediaStore.MediaColumns.IsPending, false);
                global::Android.App.Application.Context.ContentResolver?.Update(insertUri, values, null, null);
            }
        }

        public override void OnDestroyView()
        {
            ExitFullScreen();
            base.OnDestroyView();
        }

        /// <summary>
        /// Returns the camera folder in the app-specific external files directory, creating it on
        /// first use.
        /// </summary>
        private string GetPhotoPath()
        {
            var path = System.IO.Path.Combine(RequireContext().GetExternalFilesDir(null)?.Path, "camera");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            return path;
        }

        public IEnumerable<WatermarkerInfo> WatermarkerInfos
        {
            get
            {
                return _watermarkerInfos;
            }
            // Unsubscribes from the previous observable collection before subscribing to the new
            // one, so assigning the same collection twice leaves a single handler; any edit to it
            // re-binds the overlay.
            set
            {
                if (_watermarkerInfos is INotifyCollectionChanged obr)
                {
                    obr.CollectionChanged -= WatermarkersChanged;
                }

                _watermarkerInfos = value;
                if (value is INotifyCollectionChanged obser)
                {
                    obser.CollectionChanged += WatermarkersChanged;
                }
                BindWatermarkers();
            }
        }

        /// <summary>
        /// May be null; the capture path then uses quality 100 and sample size 1.
        /// </summary>
        public CaptureOption CaptureOption
        {
            get;
            set;
        }

        internal bool IsCaptureImage
        {
            get;
            set;
        }

        internal void CaptureCompleted()
        {
            IsCaptureImage = false;
        }

        private void WatermarkersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindWatermarkers();
        }


        /// <summary>
        /// Does nothing until the fragment is added, since the overlay view only exists after
        /// OnCreateView; OnViewCreated calls it again for values set earlier.
        /// </summary>
        private void BindWatermarkers()
        {
            if (!IsAdded)
            {
                return;
            }
            _watermarkerView.WatermarkerInfos = WatermarkerInfos;

        }

        internal void SendCanceld()
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Converts a device orientation through the camera's sensor rotation into a Surface
        /// rotation for _imageCapture; returns early if no camera or camera info is available.
        /// </summary>
        internal void SetCaptureOrientation(int orientation)
        {
            var noOrientation = _currentCamera?.CameraInfo?.GetSensorRotationDegrees(orientation);
            if (noOrientation == null)
            {
                return;
            }
            var thisOrientation = GetSurfaceOrientation(noOrientation.Value);
            _imageCapture.TargetRotation = thisOrientation;
        }

        /// <summary>
        /// Buckets degrees into 90-degree quarters centred on the axes, mapped in the opposite
        /// direction: 100 gives Rotation270, 200 gives Rotation180, 300 gives Rotation90, and 10,
        /// 330 or any negative value gives Rotation0.
        /// </summary>
        internal int GetSurfaceOrientation(int degress)
        {
            if (degress >= 45 && degress < 135)
            {
                return (int)SurfaceOrientation.Rotation270;
            }
            else if (degress >= 135 && degress < 225)
            {
                return (int)SurfaceOrientation.Rotation180;
            }
            else if (degress >= 225 && degress < 315)
            {
                return (int)SurfaceOrientation.Rotation90;
            }
            return (int)SurfaceOrientation.Rotation0;
        }

        /// <summary>
        /// Callback for a capture written straight to a file; it decodes that file, turns it
        /// upright, stamps the overlay, rewrites the same path and opens the preview.
        /// </summary>
        internal class SavedCallback : Java.Lang.Object, ImageCapture.IOnImageSavedCallback
        {
            private CameraFragment _cameraFragment;

            internal SavedCallback(CameraFragment cameraFragment)
            {
                _cameraFragment = cameraFragment;
            }

            public void OnError(ImageCaptureException p0)
            {
                Toast.MakeText(global::Android.App.Application.Context, "拍照出错了，请重试", ToastLength.Long);
            }

            public async void OnImageSaved(ImageCapture.OutputFileResults results)
            {
                // Sample size is capped at 4, e.g. an option of 8 decodes at 4; the decoder rounds
                // down to a power of two, so 3 acts as 2.
                var option = new BitmapFactory.Options
                {
                    InSampleSize = Math.Min(4, _cameraFragment.CaptureOption.InSampleSize),
                    // 预览时需要，直接原图
                    InJustDecodeBounds = false

                };
                var bmp = await BitmapFactory.DecodeFileAsync(results.SavedUri.Path, option);

                // 把bitmap变成可编辑的
                var newbbb = bmp.Copy(bmp.GetConfig(), true);
                // The mutable copy replaces the decoded bitmap so a Canvas can draw on it; the
                // original is freed at once.
                bmp.Recycle();
                bmp.Dispose();
                bmp = newbbb;

                var exif = Exif.CreateFromFile(new Java.IO.File(results.SavedUri.Path));
                var rotationWH = exif.Rotation == 90 || exif.Rotation == 270;
                // After a real decode OutWidth and OutHeight are the sampled size, e.g. a
                // 4000x3000 file at sample 2 with rotation 90 gives 1500x2000.
                var realWidth = rotationWH ? option.OutHeight : option.OutWidth;
                var realHeight = rotationWH ? option.OutWidth : option.OutHeight;

                if (exif.Rotation != 0 || exif.IsFlippedHorizontally || exif.IsFlippedVertically)
                {
                    var matrix = new Matrix();
                    matrix.PreRotate(exif.Rotation);
                    if (exif.IsFlippedHorizontally)
                    {
                        // Flips are scaled around the bitmap centre and pre-applied, so they act
                        // before the rotation in the combined matrix.
                        matrix.PreScale(-1, 1, bmp.Width / 2f, bmp.Height / 2f);
                    }
                    if (exif.IsFlippedVertically)
                    {
                        matrix.PreScale(1, -1, bmp.Width / 2f, bmp.Height / 2f);
                    }
                    // The crop uses the decoded bitmap's own size, and the matrix turns it upright.
                    var newBmp = Bitmap.CreateBitmap(bmp, 0, 0, bmp.Width, bmp.Height, matrix, true);
                    bmp.Recycle();
                    bmp.Dispose();
                    bmp = newBmp;
                }

                var pc = new Canvas(bmp);

                var newsp = Bitmap.CreateBitmap(_cameraFragment._watermarkerView.Width, _cameraFragment._watermarkerView.Height, Bitmap.Config.Argb8888);
                var canvas = new Canvas(newsp);
                var noBmpMatrix = new Matrix();

                var noBmpRectF = new RectF(0, 0, realWidth, realHeight);
                var bmpRectF = new RectF(0, 0, newsp.Width, newsp.Height);

                // Same per-axis stretch of the overlay onto the upright photo size as in the
                // in-memory path.
                noBmpMatrix.SetRectToRect(bmpRectF, noBmpRectF, Matrix.ScaleToFit.Fill);
                _cameraFragment._watermarkerView.Draw(canvas);
                canvas.Dispose();
                var paint = new Paint();
                pc.DrawBitmap(newsp, noBmpMatrix, paint);
                paint.Dispose();
                newsp.Recycle();
                newsp.Dispose();
                pc.Dispose();

                // The result is written back over the file CameraX saved.
                using (var outStream = System.IO.File.OpenWrite(results.SavedUri.Path))
                {
                    var quantity = _cameraFragment.CaptureOption?.Quantity ?? 100;
                    if (bmp != null)
                    {
                        await bmp.CompressAsync(Bitmap.CompressFormat.Jpeg, quantity, outStream);
                        bmp.Recycle();
                        bmp.Dispose();
                    }
                }
                // The preview fragment is shown on the main thread once the file is complete.
                Device.BeginInvokeOnMainThread(()=>
                {
                    _cameraFragment.ChildFragmentManager.SetFragmentResultListener("key_preview_result", _cameraFragment.ViewLifecycleOwner, new PreviewResultListener(_cameraFragment));
                    PreviewCapturePhotoFragment.Create(results.SavedUri.Path).ShowSelf(_cameraFragment.ChildFragmentManager, Resource.Id.previeWCaptureRoot, "preview_capture_photo");
                });
            }
        }

        /// <summary>
        /// Receives the captured frame in memory on _executor, builds the final photo and writes it
        /// to the path chosen in TakePictureReal.
        /// </summary>
        internal class CaptureCallback : ImageCapture.OnImageCapturedCallback
        {
            private CameraFragment _cameraFragment;
            private string _savePath;

            internal CaptureCallback(string savePath, CameraFragment fragment)
            {
                _savePath = savePath;
                _cameraFragment = fragment;
            }


            public override void OnError(ImageCaptureException exception)
            {
                // Clears the capture guard so the next tap can try again.
                _cameraFragment.CaptureCompleted();
            }
            public override async void OnCaptureSuccess(IImageProxy image)
            {
                System.Console.WriteLine("CaptureCallback OnCaptureSuccess");
                // A frame arriving after dismissal is ignored.
                if (_cameraFragment._closed)
                {
                    return;
                }

                // Quality is capped at 100, e.g. an option of 80 uses 80 and 150 uses 100; it only
                // matters when the frame has to be re-encoded or cropped.
                var jpegBytes = ImageToJpegByteArray(image, Math.Min(100, _cameraFragment.CaptureOption?.Quantity ?? 100));
                if (jpegBytes == null)
                {
                    return;
                }
                // The preview opens at once without a path so the user sees it while the photo is
                // processed; ReloadPhoto gives it the file later.
                var preview = PreviewCapturePhotoFragment.Create(null);
                Device.BeginInvokeOnMainThread(() =>
                {
                    preview.ShowSelf(_cameraFragment.ChildFragmentManager, Resource.Id.previeWCaptureRoot, "preview_capture_photo");
                });

                // InMutable asks for a decoded bitmap that can be drawn on; sample size defaults
                // to 1 and is capped at 4.
                var option = new BitmapFactory.Options
                {
                    InMutable = true,
                    InSampleSize = Math.Min(4, _cameraFragment.CaptureOption?.InSampleSize ?? 1)
                };
                var bmp = await BitmapFactory.DecodeByteArrayAsync(jpegBytes, 0, jpegBytes.Length, option);
                // Rotation and flip flags come from the proxy's metadata rather than from the JPEG
                // bytes.
                var exif = Exif.CreateFromImageProxy(image);
                var rotationWH = exif.Rotation == 90 || exif.Rotation == 270;
                var realWidth = rotationWH ? option.OutHeight : option.OutWidth;
                var realHeight = rotationWH ? option.OutWidth : option.OutHeight;

                // Starts as identity, so the copy below is made even when no rotation or mirror
                // applies.
                var matrixG = new Matrix();
                if (exif.Rotation != 0 || exif.IsFlippedHorizontally || exif.IsFlippedVertically)
                {
                    matrixG.PreRotate(exif.Rotation);
                }

                //上面相当于图像沿主轴方向已经翻转
                //如果继续翻转，会在一个方向上出现两次翻转
                //个澳门云我们要的效果是，视线希尔前置摄像头翻转，后置摄像头不翻转
                //（对于前置摄像头，因为是镜像拍摄，需要翻转回去，否则拍摄出来的照片像是照镜子，这时再翻转一次即可实现预览中的效果）
                if (_cameraFragment._currentCameraSelector != null && _cameraFragment._currentCameraSelector.LensFacing.IntValue() == CameraSelector.LensFacingFront)
                {
                    //因为我们要翻转的方向是刚才已经旋转过的效果，需要翻转90或270度时，是沿Y轴反转，而不是X轴
                    if (rotationWH)
                    {
                        matrixG.PreScale(1f, -1f, bmp.Width / 2f, bmp.Height / 2f);
                    }
                    else
                    {
                        matrixG.PreScale(-1, 1, bmp.Width / 2f, bmp.Height / 2f);
                    }
                }

                // Applies rotation and any front-camera mirror in one copy, then frees the decoded
                // bitmap.
                var newBmp = Bitmap.CreateBitmap(bmp, 0, 0, bmp.Width, bmp.Height, matrixG, true);
                bmp.Recycle();
                bmp.Dispose();
                bmp = newBmp;

                var pc = new Canvas(bmp);

                // The overlay is drawn at its on-screen size and stretched onto the upright photo
                // size, as in the other capture paths.
                var newsp = Bitmap.CreateBitmap(_cameraFragment._watermarkerView.Width, _cameraFragment._watermarkerView.Height, Bitmap.Config.Argb8888);
                var canvas = new Canvas(newsp);
                var noBmpMatrix = new Matrix();

                var noBmpRectF = new RectF(0, 0, realWidth, realHeight);
                var bmpRectF = new RectF(0, 0, newsp.Width, newsp.Height);

                _cameraFragment._watermarkerView.Draw(canvas);
                canvas.Dispose();
                var paint = new Paint();
                noBmpMatrix.SetRectToRect(bmpRectF, noBmpRectF, Matrix.ScaleToFit.Fill);
                pc.DrawBitmap(newsp, noBmpMatrix, paint);
                paint.Dispose();
                newsp.Recycle();
                newsp.Dispose();
                pc.Dispose();

                // The final file is always encoded at quality 100; CaptureOption.Quantity only
                // affects the intermediate JPEG.
                using (var outStream = System.IO.File.OpenWrite(_savePath))
                {
                    if (bmp != null)
                    {
                        await bmp.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, outStream);
                        bmp.Recycle();
                        bmp.Dispose();
                    }
                }

                // Closing the proxy hands its buffer back to CameraX; any exception from Close is
                // swallowed so the capture guard is still cleared.
                CompletedAndClose(image);
                Device.BeginInvokeOnMainThread(()=>
                {
                    // Checked again on the main thread, since the dialog may have closed while the
                    // file was being written.
                    if (_cameraFragment._closed)
                    {
                        return;
                    }
                    // The listener is registered only after the photo is loaded, so the preview's
                    // commit carries a finished file.
                    preview.ReloadPhoto(_savePath);
                    _cameraFragment.ChildFragmentManager.SetFragmentResultListener("key_preview_result", _cameraFragment.ViewLifecycleOwner, new PreviewResultListener(_cameraFragment));
                });
            }

            private void CompletedAndClose(IImageProxy imageProxy)
            {
                try
                {
                    imageProxy.Close();
                }
                catch
                {
                }
                _cameraFragment.CaptureCompleted();

            }

            /// <summary>
            /// JPEG frames are returned as is unless a crop rectangle applies, then re-encoded at
            /// jpegQuality; YUV_420_888 frames are always encoded at jpegQuality, cropped if
            /// needed; any other format or a null image gives null and the caller stops.
            /// </summary>
            private byte[] ImageToJpegByteArray(IImageProxy image, int jpegQuality)
            {
                if (image == null)
                {
                    return null;
                }
                var shouldCropImage = ImageUtil.ShouldCropImage(image);
                if (image.Format == (int)ImageFormatType.Jpeg)
                {
                    if (!shouldCropImage)
                    {
                        return ImageUtil.JpegImageToJpegByteArray(image);
                    }
                    else
                    {
                        return ImageUtil.JpegImageToJpegByteArray(image, image.CropRect, jpegQuality);
                    }
                }
                else if (image.Format == (int)ImageFormatType.Yuv420888)
                {
                    return ImageUtil.YuvImageToJpegByteArray(image, shouldCropImage ? image.CropRect : null, jpegQuality);
                }

                return null;
            }
        }


        /// <summary>
        /// Turns the preview's fragment result into an action on the camera dialog.
        /// </summary>
        internal class PreviewResultListener : Java.Lang.Object, IFragmentResultListener
        {
            private CameraFragment _cameraFragment;

            internal PreviewResultListener(CameraFragment cameraFragment)
            {
                _cameraFragment = cameraFragment;
            }

            public void OnFragmentResult(string key, Bundle result)
            {
                if (string.Equals(key, "key_preview_result"))
                {
                    // A commit saves the path in "result_preview"; otherwise "result_close" closes
                    // the camera, and with neither flag nothing happens and the camera stays open.
                    if (result.GetBoolean("result_is_commited", false))
                    {
                        _cameraFragment.OnSaveResult(result.GetString("result_preview"));
                    }
                    else
                    {
                        if (result.GetBoolean("result_close", false))
                        {
                            _cameraFragment.Close();
                        }
                    }
                }
            }
        }
    }
}
