// Stand-in for CameraX's Preview, ImageAnalysis and SurfaceRequest use cases: a preview asks its surface provider for
// a surface to show the camera on when it is bound; an analysis hands the camera's frames to its analyzer on the
// executor given (the stand-in camera gives one frame of what it sees when the analysis is bound).
using System;
using AndroidX.Core.Util;
using Java.Util.Concurrent;

namespace AndroidX.Camera.Core
{
    public class SurfaceRequest : Java.Lang.Object
    {
        internal SurfaceRequest()
        {
        }

        public Android.Views.Surface Surface { get; private set; }

        /// <summary>The surface the camera shows its preview on; the consumer hears when the camera is done with it.</summary>
        public void ProvideSurface(Android.Views.Surface surface, IExecutor executor, IConsumer resultListener)
        {
            Surface = surface;
            Console.WriteLine("[camera] preview on a surface");
        }
    }

    public class Preview : UseCase
    {
        public interface ISurfaceProvider
        {
            void OnSurfaceRequested(SurfaceRequest request);
        }

        private IExecutor _executor;
        private ISurfaceProvider _provider;

        public void SetSurfaceProvider(IExecutor executor, ISurfaceProvider surfaceProvider)
        {
            _executor = executor;
            _provider = surfaceProvider;
        }

        internal override void OnBound(CameraSelector selector)
        {
            var provider = _provider;
            if (provider == null) return;
            var request = new SurfaceRequest();
            _executor.Execute(new Java.Lang.Runnable(() => provider.OnSurfaceRequested(request)));
        }

        public class Builder : Java.Lang.Object
        {
            public Preview Build() => new Preview();
        }
    }

    public class ImageAnalysis : UseCase
    {
        public const int StrategyKeepOnlyLatest = 0;
        public const int StrategyBlockProducer = 1;

        public interface IAnalyzer
        {
            void Analyze(IImageProxy image);
        }

        private IExecutor _executor;
        private IAnalyzer _analyzer;

        public int BackpressureStrategy { get; private set; }

        public void SetAnalyzer(IExecutor executor, IAnalyzer analyzer)
        {
            _executor = executor;
            _analyzer = analyzer;
        }

        public void ClearAnalyzer() => _analyzer = null;

        internal override void OnBound(CameraSelector selector)
        {
            var analyzer = _analyzer;
            if (analyzer == null) return;
            var frame = AndroidX.Camera.View.CameraController.Frame();
            _executor.Execute(new Java.Lang.Runnable(() => analyzer.Analyze(frame)));
        }

        public class Builder : Java.Lang.Object
        {
            private int _strategy;

            public Builder SetBackpressureStrategy(int strategy)
            {
                _strategy = strategy;
                return this;
            }

            public ImageAnalysis Build() => new ImageAnalysis { BackpressureStrategy = _strategy };
        }
    }
}

namespace AndroidX.Core.Util
{
    public interface IConsumer
    {
        void Accept(Java.Lang.Object t);
    }
}

namespace Google.Common.Util.Concurrent
{
    /// <summary>A result that comes later; listeners run on their executor once it is there.</summary>
    public interface IListenableFuture
    {
        void AddListener(Java.Lang.IRunnable listener, IExecutor executor);

        Java.Lang.Object Get();

        bool IsDone { get; }
    }
}
