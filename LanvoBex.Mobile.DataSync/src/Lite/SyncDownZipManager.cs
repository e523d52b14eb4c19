/*
 * Adds an archive step after the base download. PostProcessAsync extracts the zip into a folder
 * under UnzipPath named after the file, passes that folder's top-level files and directories to
 * OnProcessArchiveAsync, then calls OnCompleted. The whole extract, process and complete sequence
 * is retried up to five times, with waits of 100, 200, 300, 400 and 500 ms, and each retry is
 * logged. After the final failure the exception is logged again and rethrown. Subclasses supply
 * the path and both handlers, and may override OnUnzip to act before each extraction attempt.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Logging;
using Polly;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 解压缩下载文件管理器
    /// </summary>
    public abstract class SyncDownZipManager : SyncDownManager
    {
        /// <summary>
        /// 处理解包路径文件
        /// </summary>
        /// <param name="files"></param>
        /// <param name="directories"></param>
        /// <param name="pullTime"></param>
        /// <param name="isFull"></param>
        /// <param name="queryParamater"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        protected abstract Task OnProcessArchiveAsync(string[] files, string[] directories, DateTime? pullTime,
            bool isFull, object queryParamater, CancellationToken cancellationToken);

        /// <summary>
        /// 处理完成
        /// </summary>
        /// <param name="isFull"></param>
        /// <returns></returns>
        protected abstract Task OnCompleted(bool isFull);

        /// <summary>
        /// 解包路径
        /// </summary>
        protected abstract string UnzipPath { get; }

        protected override async Task PostProcessAsync(string filePath, DateTime? pullTime, bool isFull,
            object queryParamater, CancellationToken cancellationToken)
        {
            try
            {
                // Checked before the retry policy, so a call that is already cancelled fails
                // without entering the retry sequence.
                cancellationToken.ThrowIfCancellationRequested();
                //基础下载完成，解压缩文件
                await Policy.Handle<Exception>().WaitAndRetryAsync(5, (attempt) => TimeSpan.FromMilliseconds(100 * attempt),
                (Exception exception, TimeSpan time, int attempt, Context _) =>
                {
                    Logger.Error(exception, "解压缩文件：{FilePath}, 第{Attempt}次重试", filePath, attempt);
                }).ExecuteAsync(async t =>
                {
                    // Runs at the start of every attempt, including retries, so overrides must
                    // tolerate being called more than once.
                    OnUnzip();
                    //解压压缩文件
                    var unArchivePath = Path.Combine(UnzipPath, Path.GetFileName(filePath));
                    // Overwrite is true, so a retry can extract over files left behind by a failed
                    // attempt. For example, "/dl/a.zip" with UnzipPath "/data" extracts into
                    // "/data/a.zip".
                    ZipFile.ExtractToDirectory(filePath, unArchivePath, true);
                    t.ThrowIfCancellationRequested();
                    // EnumerateFiles and GetDirectories return only the immediate children of the
                    // extraction folder, not nested content.
                    await OnProcessArchiveAsync(Directory.EnumerateFiles(unArchivePath).ToArray(),
                        Directory.GetDirectories(unArchivePath), pullTime, isFull, queryParamater,
                        cancellationToken);
                    // OnCompleted is inside the retried block, so if it throws, extraction and
                    // processing are repeated as well.
                    await OnCompleted(isFull);
                    t.ThrowIfCancellationRequested();
                }, cancellationToken);
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "解压缩文件：{FilePath}", filePath);
                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
        }

        protected virtual void OnUnzip()
        {
        }
    }
}
