/*
 * Delays each CameraX surface request until a surface is available. The request awaits the
 * supplied task factory, then hands the resulting Surface to the request on the given executor,
 * with a consumer that does nothing with the result. Java exceptions raised while waiting or
 * providing are reported through Track instead of propagating.
 */
using Android.Content;
using Android.Views;
using AndroidX.Camera.Core;
using AndroidX.Core.Content;
using AndroidX.Core.Util;
using Java.Util.Concurrent;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System;
    using System.Threading.Tasks;
    using AndroidX.Camera.Core;
    using AndroidX.Core.Util;
    using Core;
    using Droid.Extension;
    using Java.Lang;
    using Java.Util.Concurrent;

    internal class GLSurfaceProvider : Java.Lang.Object, Preview.ISurfaceProvider
    {
        private Func<Task<Surface>> _surfaceFunc;
        private IExecutor _executors;

        internal GLSurfaceProvider(Func<Task<Surface>> surfaceFunc, IExecutor executors)
        {
            _surfaceFunc = surfaceFunc;
            _executors = executors;
        }
        
        public async void OnSurfaceRequested(SurfaceRequest surfaceRequest)
        {
            try
            {
                var result = await _surfaceFunc.Invoke();
                surfaceRequest.ProvideSurface(result, _executors, new ProviderConsumer());
            }
            catch (Java.Lang.Exception e)
            {
                e.Track();
            }
        }
    }

    internal class ProviderConsumer : Java.Lang.Object, IConsumer
    {
        public void Accept(Java.Lang.Object t)
        {
            
        }
    }
}
