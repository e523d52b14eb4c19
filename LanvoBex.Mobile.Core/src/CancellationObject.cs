/*
 * Wraps a CancellationTokenSource whose token cancels itself once the timeout passes, counted from
 * when each new source is created.
 */
using System.Threading;

namespace LanvoBex.Mobile.Core {
    public class CancellationObject {
        private readonly System.TimeSpan _timeOut;
        private CancellationTokenSource _cancellation;

        public CancellationObject(System.TimeSpan timeOut)
        {
            _timeOut = timeOut;
            _cancellation = new CancellationTokenSource(_timeOut);
        }

        public void Cancel()
        {
            if (_cancellation != null && !_cancellation.IsCancellationRequested)
            {
                _cancellation.Cancel();
            }
            // The current token is signalled first and then a fresh source replaces it, so callers
            // must read Token again afterwards; Reset swaps the source without signalling.
            _cancellation = new CancellationTokenSource(_timeOut);
        }

        public void Reset()
        {
            _cancellation = new CancellationTokenSource(_timeOut);
        }

        public CancellationToken Token => _cancellation.Token;
    }
}
