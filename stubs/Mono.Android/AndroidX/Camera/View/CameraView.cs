// Stand-in for AndroidX.Camera.View (CameraX's view part): PreviewView, which shows what the camera sees, and
// LifecycleCameraController, which runs the camera while its lifecycle owner is started. The stand-in device's
// camera: binding starts the preview ("[camera] preview on"); TakePicture prints "[camera] ..." and shows the camera's
// dialog, whose answer is the picture taken: the path of a picture file (JPEG, PNG ...), or nothing for a plain
// picture of what is in front of the camera (grey, with the time). The picture comes to the callback on the
// executor given; cancelling the dialog is a failed capture.
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using AndroidX.Camera.Core;
using AndroidX.Lifecycle;
using Java.Util.Concurrent;
using SkiaSharp;

namespace AndroidX.Camera.View
{
    [Register("androidx/camera/view/PreviewView")]
    public class PreviewView : Android.Widget.FrameLayout
    {
        public enum ImplementationMode
        {
            Performance = 0,
            Compatible = 1
        }

        public enum ScaleType
        {
            FillStart = 0,
            FillCenter = 1,
            FillEnd = 2,
            FitStart = 3,
            FitCenter = 4,
            FitEnd = 5
        }

        private LifecycleCameraController _controller;

        public PreviewView(Context context) : base(context)
        {
        }

        public PreviewView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImplementationMode Implementation { get; private set; } = ImplementationMode.Performance;

        public ScaleType Scale { get; private set; } = ScaleType.FillCenter;

        public void SetImplementationMode(ImplementationMode mode) => Implementation = mode;

        public void SetScaleType(ScaleType scaleType) => Scale = scaleType;

        public LifecycleCameraController Controller
        {
            get => _controller;
            set
            {
                _controller = value;
                value?.StartPreview();
            }
        }

        /// <summary>The frame on the preview now (a plain picture of the camera's view at the preview's size).</summary>
        public Bitmap Bitmap =>
            Width <= 0 || Height <= 0 ? null : Bitmap.FromSk(LifecycleCameraController.PlainPicture(Width, Height));
    }

    public abstract class CameraController : Java.Lang.Object
    {
        public CameraSelector CameraSelector { get; set; } = CameraSelector.DefaultBackCamera;

        public int ImageCaptureMode { get; set; } = ImageCapture.CaptureModeMaximizeQuality;

        public bool IsPreviewing { get; private set; }

        internal void StartPreview()
        {
            if (IsPreviewing) return;
            IsPreviewing = true;
            Console.WriteLine("[camera] preview on (" + (CameraSelector?.LensFacing?.IntValue() == CameraSelector.LensFacingFront ? "front" : "back") + " camera)");
        }

        /// <summary>Takes a picture: the camera's dialog asks for it; the callback gets it on the executor.</summary>
        public void TakePicture(IExecutor executor, ImageCapture.OnImageCapturedCallback callback)
        {
            Console.WriteLine("[camera] taking a picture");
            var field = new Android.Widget.EditText(null) { Hint = "path of a picture (empty: what is in front of the camera)" };
            new AlertDialog.Builder(null)
                .SetTitle("[camera]")
                .SetMessage("The picture the camera takes")
                .SetView(field)
                .SetPositiveButton("Shoot", (s, e) =>
                {
                    IImageProxy image;
                    try
                    {
                        image = Capture(field.Text?.Trim());
                    }
                    catch (Exception ex)
                    {
                        var error = new ImageCaptureException(ImageCaptureException.ErrorCaptureFailed, ex.Message, ex);
                        executor.Execute(new Java.Lang.Runnable(() => callback.OnError(error)));
                        return;
                    }
                    Console.WriteLine("[camera] picture " + image.Width + "x" + image.Height);
                    executor.Execute(new Java.Lang.Runnable(() => callback.OnCaptureSuccess(image)));
                })
                .SetNegativeButton("Cancel", (s, e) =>
                {
                    var error = new ImageCaptureException(ImageCaptureException.ErrorCameraClosed, "Capture cancelled", null);
                    executor.Execute(new Java.Lang.Runnable(() => callback.OnError(error)));
                })
                .Show();
        }

        /// <summary>The picture: the file given, as JPEG, or a plain picture of what is in front of the camera.</summary>
        private static IImageProxy Capture(string path)
        {
            byte[] jpeg;
            int width, height;
            if (string.IsNullOrEmpty(path))
            {
                using (var bitmap = PlainPicture(1080, 1440))
                using (var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 95))
                    jpeg = data.ToArray();
                width = 1080;
                height = 1440;
            }
            else
            {
                if (!File.Exists(path)) throw new FileNotFoundException("No such picture: " + path);
                var bytes = File.ReadAllBytes(path);
                using (var codec = SKCodec.Create(new MemoryStream(bytes)) ?? throw new InvalidDataException("Not a picture: " + path))
                {
                    width = codec.Info.Width;
                    height = codec.Info.Height;
                    if (codec.EncodedFormat == SKEncodedImageFormat.Jpeg)
                        jpeg = bytes;
                    else
                        using (var bitmap = SKBitmap.Decode(bytes))
                        using (var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 95))
                            jpeg = data.ToArray();
                }
            }
            return new JpegImageProxy(jpeg, width, height, 0);
        }

        /// <summary>A frame of what the camera sees (for an analysis).</summary>
        internal static IImageProxy Frame()
        {
            using (var bitmap = PlainPicture(640, 480))
            using (var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 90))
                return new JpegImageProxy(data.ToArray(), 640, 480, 0);
        }

        /// <summary>What the stand-in camera sees: a grey scene with the time on it.</summary>
        internal static SKBitmap PlainPicture(int width, int height)
        {
            var bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Premul);
            using (var canvas = new SKCanvas(bitmap))
            using (var font = new SKFont { Size = width / 12f })
            using (var paint = new SKPaint { Color = new SKColor(60, 60, 60), IsAntialias = true })
            {
                canvas.Clear(new SKColor(150, 150, 150));
                canvas.DrawText(DateTime.Now.ToString("HH:mm:ss"), width / 10f, height / 2f, SKTextAlign.Left, font, paint);
            }
            return bitmap;
        }
    }

    public class LifecycleCameraController : CameraController
    {
        public LifecycleCameraController(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public ILifecycleOwner LifecycleOwner { get; private set; }

        public void BindToLifecycle(ILifecycleOwner lifecycleOwner) => LifecycleOwner = lifecycleOwner;

        public void Unbind() => LifecycleOwner = null;
    }
}
