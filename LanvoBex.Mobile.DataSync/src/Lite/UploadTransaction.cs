/*
 * Declares an upload transfer whose StartTransferAsync, which reports progress as a float, must be
 * supplied by a subclass.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public abstract class UploadTransaction : TransferTransaction
    {
        public abstract Task StartTransferAsync(Action<float> progress, CancellationToken cancellationToken = default);
    }
}
