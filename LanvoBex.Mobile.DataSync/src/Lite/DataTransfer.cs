/*
 * Contracts for transfers: a DataTransfer opens a download, whose URL is supplied lazily by a
 * function, or an upload. Either is returned as a TransferTransaction that later runs with a
 * progress callback and optional cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public interface DataTransfer
    {
        /// <summary>
        /// 开始下载
        /// </summary>
        /// <returns></returns>
        TransferTransaction BeginDownload(Func<string> downloadUrl);
        /// <summary>
        /// 开始上传
        /// </summary>
        /// <returns></returns>
        TransferTransaction BeginUpload();
    }
    public interface TransferTransaction
    {
        Task StartTransferAsync(Action<float> progress,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
