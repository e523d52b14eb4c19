/*
 * Supplies no-op transfers. Both begin methods return a DefaultTransaction, whose
 * StartTransferAsync completes at once without calling the progress callback. The download URL
 * function is never invoked.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    sealed class DefaultTransfer : DataTransfer
    {
        public TransferTransaction BeginDownload(Func<string> downloadUrl)
        {
            return new DefaultTransaction();
        }

        public TransferTransaction BeginUpload()
        {
            return new DefaultTransaction();
        }
    }

    public class DefaultTransaction : TransferTransaction
    {
        public Task StartTransferAsync(Action<float> progress, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }
    }
}
