/*
 * Shows a full-screen dialog with a CameraX preview rendered through a GLSurfaceView. Once the
 * view exists it installs a CameraGLRenderer whose SurfaceCreated callback completes a
 * TaskCompletionSource. If camera permission is granted, it then asynchronously obtains the
 * ProcessCameraProvider. When the provider is ready on the main thread, it builds preview, capture
 * and analysis use cases and feeds analysis frames to the renderer. The preview gets a surface
 * provider that waits on the same task for the GL surface. SwitchCamera then binds all three use
 * cases to the view lifecycle, toggling between the back and front lenses.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using AndroidX.Camera.Core;
using AndroidX.Camera.Lifecycle;
using AndroidX.Camera.View;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Java.Util.Concurrent;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System.Threading.Tasks;
    using AndroidX.Camera.Core;
    using AndroidX.Camera.Lifecycle;
    using AndroidX.Core.Content;
    using Java.Util.Concurrent;
    using Java.Lang;
    using Android.Opengl;
    using Android.OS;
    using Android.Views;
    using AndroidX.Fragment.App;
    using Google.Common.Util.Concurrent;
    using LanvoBex.Mobile.Core.Helpers;
    using LanvoBex.Mobile.Droid.Extension;
    using Exception = System.Exception;

    public class GLCameraFragment : AndroidX.Fragment.App.DialogFragment
    {
        private IListenableFuture _cameraFuture;

        private ProcessCameraProvider _cameraProvider;

        private CameraSelector _cameraSelector;

        private Preview _preview;

        private ImageCapture _imageCapture;

        private ImageAnalysis _imageAnalysis;

        private GLSurfaceView _previewView;

        private CameraGLRenderer _renderer;

        /// <summary>
        /// One thread runs both analyzer callbacks and surface provision, one task at a time in
        /// submission order.
        /// </summary>
        private readonly IExecutor _previewExecutor = Executors.NewSingleThreadExecutor();

        /// <summary>
        /// Only the first surface completes this task; TrySetResult ignores any later ones.
        /// </summary>
        private TaskCompletionSource<Surface> _surfaceGenerateSource = new TaskCompletionSource<Surface>();

        public GLCameraFragment()
        {
            SetStyle(StyleNormal, Resource.Style.CustomDialog);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_camera, container, false);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Dialog is available in OnStart because DialogFragment creates it before the
            // fragment starts.
            FullScreen();
        }

        
        
        private void FullScreen()
        {
            // Window may be null, in which case no full-screen settings are applied.
            var attributes = Dialog.Window?.Attributes;
            if (attributes != null)
            {
                attributes.Width = ViewGroup.LayoutParams.MatchParent;
                attributes.Height = ViewGroup.LayoutParams.MatchParent;
                Dialog.Window.DecorView.SetPadding(0, 0, 0, 0);
                //系统状态栏和导航栏下全屏展示App
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    // Display cutout modes exist only from API 28 (P), hence the version check.
                    attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
                }
                // ShortEdges 表示允许 window 延伸到的刘海区   
                // Never 表示不允许 window 使用刘海区  
                // Default 只有全屏的 window 可以使用刘海区  
                Dialog.Window.SetNavigationBarColor(Color.Transparent);
                // Hides the status and navigation bars and lays content out behind them. Sticky
                // immersive mode lets a swipe show the bars briefly before they hide again.
                Dialog.Window.DecorView.SetSystemUiVisibility((int) (SystemUiFlags.LowProfile | SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen | SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen | SystemUiFlags.ImmersiveSticky));
                // Assigning the attributes back makes the window apply the changed size and cutout
                // mode.
                Dialog.Window.Attributes = attributes;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            _previewView = view.FindViewById<GLSurfaceView>(Resource.Id.preview_view);
            // SetRenderer starts the GL thread, so the SurfaceCreated callback is set in the
            // initializer to be in place before OnSurfaceCreated can run.
            _renderer = new CameraGLRenderer(_previewView)
            {
                SurfaceCreated = (surface) =>
                {
                    _surfaceGenerateSource.TrySetResult(surface);
                }
            };
            _previewView.SetRenderer(_renderer);
            
            initCameraX();   
        }

        private async void initCameraX()
        {
            // If permission is refused the method returns, and no camera is opened.
            var isPermitted = await PermissionHelper.CheckCameraPermission(true, false);
            if (!isPermitted)
            {
                return;
            }
            OpenCamera();
        }
        private void OpenCamera()
        {
            _cameraFuture = ProcessCameraProvider.GetInstance(RequireContext());
            // The listener runs on the main executor, because CameraX requires BindToLifecycle to
            // be called on the main thread.
            _cameraFuture.AddListener(new Runnable(InitPreview),
                ContextCompat.GetMainExecutor(RequireContext()));
        }

        private void InitPreview()
        {
            // The future has already completed when this listener runs, so Get returns without
            // waiting.
            _cameraProvider = _cameraFuture.Get() as ProcessCameraProvider;
            _preview = new Preview.Builder()
                .Build();
             _imageAnalysis = new ImageAnalysis.Builder()
                 .SetBackpressureStrategy(ImageAnalysis.StrategyKeepOnlyLatest)
                 .Build();
            _imageAnalysis.SetAnalyzer(_previewExecutor, _renderer);

            _imageCapture = new ImageCapture.Builder()
                .Build();

            // The provider awaits WaitingSurface, so the preview gets its surface only after the
            // GL surface exists, whichever event happens first.
            _preview.SetSurfaceProvider(_previewExecutor, new GLSurfaceProvider(WaitingSurface, _previewExecutor));
            SwitchCamera();
        }

        private Task<Surface> WaitingSurface()
        {
            return _surfaceGenerateSource.Task;
        }

        private void SwitchCamera()
        {
            // The first call, with no selector yet, and any call while on the front lens choose
            // the back camera. A call while on the back lens chooses the front camera.
            if (_cameraSelector == null || (int) _cameraSelector.LensFacing == CameraSelector.LensFacingFront)
            {
                _cameraSelector = CameraSelector.DefaultBackCamera;
            }
            else
            {
                _cameraSelector = CameraSelector.DefaultFrontCamera;
            }

            // Unbinding before binding lets the same use cases move to the newly selected lens.
            _cameraProvider.Unbind(_preview, _imageCapture, _imageAnalysis);

            // Binding to ViewLifecycleOwner ties the camera's running state to the fragment's view
            // rather than to the fragment itself.
            _cameraProvider.BindToLifecycle(ViewLifecycleOwner, _cameraSelector, _preview,  _imageCapture, _imageAnalysis);
        }
    }
}
