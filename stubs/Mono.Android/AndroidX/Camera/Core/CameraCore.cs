// Stand-in for AndroidX.Camera.Core (CameraX): the camera selector, the image capture use case with its callbacks,
// the captured image (IImageProxy) and the camera's facts. The stand-in device's camera takes its pictures as
// AndroidX.Camera.View.LifecycleCameraController describes ("[camera] ..."): a captured image is a JPEG in memory.
using System;
using Android.Graphics;

namespace AndroidX.Camera.Core
{
    public sealed class CameraSelector : Java.Lang.Object
    {
        public const int LensFacingFront = 0;
        public const int LensFacingBack = 1;

        private CameraSelector(int? lensFacing) => LensFacing = lensFacing == null ? null : new Java.Lang.Integer(lensFacing.Value);

        /// <summary>The way the chosen camera faces (null: any).</summary>
        public Java.Lang.Integer LensFacing { get; }

        public static CameraSelector DefaultBackCamera { get; } = new CameraSelector(LensFacingBack);

        public static CameraSelector DefaultFrontCamera { get; } = new CameraSelector(LensFacingFront);

        public sealed class Builder : Java.Lang.Object
        {
            private int? _lensFacing;

            public Builder RequireLensFacing(int lensFacing)
            {
                _lensFacing = lensFacing;
                return this;
            }

            public CameraSelector Build() => new CameraSelector(_lensFacing);
        }
    }

    public class ImageCaptureException : Exception
    {
        public const int ErrorUnknown = 0;
        public const int ErrorCaptureFailed = 2;
        public const int ErrorCameraClosed = 3;

        public ImageCaptureException(int imageCaptureError, string message, Exception cause) : base(message, cause)
        {
            ImageCaptureError = imageCaptureError;
        }

        public int ImageCaptureError { get; }
    }

    public interface IImageInfo
    {
        int RotationDegrees { get; }
    }

    /// <summary>A captured image.</summary>
    public interface IImageProxy : IDisposable
    {
        int Format { get; }

        int Width { get; }

        int Height { get; }

        Rect CropRect { get; set; }

        IImageInfo ImageInfo { get; }

        IPlaneProxy[] GetPlanes();

        void Close();
    }

    /// <summary>One plane of an image's pixels.</summary>
    public interface IPlaneProxy
    {
        Java.Nio.ByteBuffer Buffer { get; }

        int PixelStride { get; }

        int RowStride { get; }
    }

    public interface ICameraInfo
    {
        int SensorRotationDegrees { get; }

        int GetSensorRotationDegrees(int relativeRotation);
    }

    public interface ICamera
    {
        ICameraInfo CameraInfo { get; }
    }

    /// <summary>What a camera is used for (preview, capture, analysis); bound to a camera by a camera provider.</summary>
    public abstract class UseCase : Java.Lang.Object
    {
        internal virtual void OnBound(CameraSelector selector)
        {
        }
    }

    public class ImageCapture : UseCase
    {
        public class Builder : Java.Lang.Object
        {
            public ImageCapture Build() => new ImageCapture();
        }

        public const int CaptureModeMaximizeQuality = 0;
        public const int CaptureModeMinimizeLatency = 1;

        /// <summary>The rotation of the device the pictures are taken in (a Surface.Rotation value).</summary>
        public int TargetRotation { get; set; }

        public abstract class OnImageCapturedCallback : Java.Lang.Object
        {
            public virtual void OnCaptureSuccess(IImageProxy image) => image.Close();

            public virtual void OnError(ImageCaptureException exception)
            {
            }
        }

        public interface IOnImageSavedCallback
        {
            void OnImageSaved(OutputFileResults outputFileResults);

            void OnError(ImageCaptureException exception);
        }

        public sealed class OutputFileResults : Java.Lang.Object
        {
            public OutputFileResults(Android.Net.Uri savedUri) => SavedUri = savedUri;

            public Android.Net.Uri SavedUri { get; }
        }
    }

    /// <summary>A JPEG picture taken by the camera.</summary>
    internal sealed class JpegImageProxy : Java.Lang.Object, IImageProxy, IImageInfo
    {
        public JpegImageProxy(byte[] jpeg, int width, int height, int rotationDegrees)
        {
            Jpeg = jpeg;
            Width = width;
            Height = height;
            RotationDegrees = rotationDegrees;
            CropRect = new Rect(0, 0, width, height);
        }

        public byte[] Jpeg { get; private set; }

        public int Format => (int)ImageFormatType.Jpeg;

        public int Width { get; }

        public int Height { get; }

        public Rect CropRect { get; set; }

        public int RotationDegrees { get; }

        public IImageInfo ImageInfo => this;

        /// <summary>A JPEG image has one plane: its encoded bytes.</summary>
        public IPlaneProxy[] GetPlanes() => new IPlaneProxy[] { new Plane(Jpeg) };

        private sealed class Plane : Java.Lang.Object, IPlaneProxy
        {
            public Plane(byte[] bytes)
            {
                Buffer = Java.Nio.ByteBuffer.Wrap(bytes);
                RowStride = bytes.Length;
            }

            public Java.Nio.ByteBuffer Buffer { get; }

            public int PixelStride => 1;

            public int RowStride { get; }
        }

        public bool IsClosed { get; private set; }

        public void Close()
        {
            IsClosed = true;
        }
    }
}
