/*
 * Adapts a delegate into an ErrorProcessor. Process passes only the exception to it, ignores the
 * transaction, and does nothing when the delegate is null.
 */
using System;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class ErrorActionProcessor : ErrorProcessor
    {
        private Action<SyncException> _action;

        public ErrorActionProcessor(Action<SyncException> action)
        {
            _action = action;
        }

        public void Process(SyncTransaction transaction, SyncException e)
        {
            _action?.Invoke(e);
        }
    }
}
