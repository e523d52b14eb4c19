// Stand-in for AndroidX.Camera.Lifecycle.ProcessCameraProvider: the app's access to the device's cameras. Binding use
// cases to a lifecycle owner and a camera selector opens that camera for them ("[camera] ..."): a preview gets its
// surface, an analysis gets the camera's frames. The provider is ready at once.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidX.Camera.Core;
using AndroidX.Lifecycle;
using Google.Common.Util.Concurrent;
using Java.Util.Concurrent;

namespace AndroidX.Camera.Lifecycle
{
    public class ProcessCameraProvider : Java.Lang.Object
    {
        private static readonly ProcessCameraProvider Instance = new ProcessCameraProvider();
        private readonly List<UseCase> _bound = new List<UseCase>();

        public static IListenableFuture GetInstance(Context context) => new ReadyFuture(Instance);

        public bool IsBound(UseCase useCase)
        {
            lock (_bound) return _bound.Contains(useCase);
        }

        public ICamera BindToLifecycle(ILifecycleOwner lifecycleOwner, CameraSelector cameraSelector, params UseCase[] useCases)
        {
            var facing = cameraSelector?.LensFacing?.IntValue() == CameraSelector.LensFacingFront ? "front" : "back";
            Console.WriteLine("[camera] " + facing + " camera open for " + string.Join(", ", useCases.Where(u => u != null).Select(u => u.GetType().Name)));
            foreach (var useCase in useCases.Where(u => u != null))
            {
                lock (_bound) _bound.Add(useCase);
                useCase.OnBound(cameraSelector);
            }
            return new Camera(cameraSelector?.LensFacing?.IntValue() == CameraSelector.LensFacingFront ? 270 : 90);
        }

        public void Unbind(params UseCase[] useCases)
        {
            lock (_bound)
                foreach (var useCase in useCases) _bound.Remove(useCase);
        }

        public void UnbindAll()
        {
            lock (_bound) _bound.Clear();
        }

        private sealed class Camera : Java.Lang.Object, ICamera, ICameraInfo
        {
            public Camera(int sensorRotation) => SensorRotationDegrees = sensorRotation;

            public ICameraInfo CameraInfo => this;

            public int SensorRotationDegrees { get; }

            /// <summary>The sensor's turn relative to the display turned by relativeRotation (a Surface.Rotation value).</summary>
            public int GetSensorRotationDegrees(int relativeRotation) => ((SensorRotationDegrees - relativeRotation * 90) % 360 + 360) % 360;
        }

        private sealed class ReadyFuture : Java.Lang.Object, IListenableFuture
        {
            private readonly Java.Lang.Object _value;

            public ReadyFuture(Java.Lang.Object value) => _value = value;

            public bool IsDone => true;

            public Java.Lang.Object Get() => _value;

            public void AddListener(Java.Lang.IRunnable listener, IExecutor executor) => executor.Execute(listener);
        }
    }
}
