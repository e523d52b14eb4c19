/*
 * Adapts an observable of Refit ApiResponse values into an observable of their content. It
 * subscribes upstream as the observer, unwraps each response with
 * ApiResponseHelper.HandleResponse, and forwards results, completion and errors until disposed.
 * Subscribe returns the wrapper itself as the subscription handle.
 */
using Refit;
using LanvoBex.Mobile.Service.Core;
using System;
using System.Threading;

namespace LanvoBex.Mobile.Service.Rx
{
    internal class ObservableWrapper<S> : IObservable<S>, IObserver<ApiResponse<S>>, IDisposable
    {
        private IObservable<ApiResponse<S>> _upstream;
        private IObserver<S> _downObserver;
        private int _isDiposed = 0;
        private IDisposable _upDisposeable;


        internal ObservableWrapper(IObservable<ApiResponse<S>> upstream)
        {
            _upstream = upstream;
        }

        private bool IsDisposed => _isDiposed == 1;


        public void Dispose()
        {
            // CompareExchange lets only the first Dispose, even across threads, release the
            // upstream subscription; later calls find the flag already 1 and do nothing.
            if (Interlocked.CompareExchange(ref _isDiposed, 1, 0) == 0)
            {
                _upDisposeable?.Dispose();
                _upDisposeable = null;
            }
        }

        public IDisposable Subscribe(IObserver<S> observer)
        {
            this._downObserver = observer;
            _upDisposeable = _upstream.Subscribe(this);
            return this;
        }

        public void OnCompleted()
        {
            if (IsDisposed)
            {
                return;
            }

            _downObserver.OnCompleted();
        }

        public void OnError(Exception error)
        {
            if (IsDisposed)
            {
                return;
            }

            _downObserver.OnError(error);
        }

        public void OnNext(ApiResponse<S> value)
        {
            if (IsDisposed)
            {
                return;
            }
            try
            {
                S r = ApiResponseHelper.HandleResponse(value);
                _downObserver.OnNext(r);
            }
            catch (Exception ex)
            {
                // A failure while unwrapping or in the downstream OnNext goes to OnError, so the
                // observer receives it as an error notification and it is not thrown back
                // upstream.
                this.OnError(ex);
            }
        }
    }
}
