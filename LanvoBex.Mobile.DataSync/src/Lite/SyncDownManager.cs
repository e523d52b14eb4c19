/*
 * Downloads a single package file whose URL and metadata come from the subclass, then hands the
 * file to the subclass for post-processing. An empty URL or invalid URI ends the call without any
 * request. A non-empty file already at the target path is post-processed without downloading, and
 * an empty one is deleted first. The request runs under a Polly retry policy for I/O, socket and
 * HTTP errors. If the file was not fully written, the partial file is deleted and the error
 * rethrown. Once a request has been attempted, the subclass is always asked to delete the remote
 * file, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Polly;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public abstract class SyncDownManager : SyncManager
    {
        public abstract string DownloadPath { get; }

        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;

        public override event EventHandler SyncCompleted;

        public override async Task ExecuteAsync(CancellationToken cancellationToken = default)
        {
            await DownloadAsync(cancellationToken);
            // Also raised when DownloadAsync returned early because the URL was empty or invalid.
            SyncCompleted?.Invoke(this, EventArgs.Empty);
        }

        protected virtual async Task DownloadAsync(CancellationToken cancellationToken = default)
        {
            // Item1 is the URL, Item2 the pull time, Item3 whether the package is full, and Item4
            // a query object that is passed through unchanged.
            var downloadInfo = await GetDownloadUrlAsync(cancellationToken);
            var downloadUrl = downloadInfo.Item1;
            var pullTime = downloadInfo.Item2;
            var isFull = downloadInfo.Item3;
            var condition = downloadInfo.Item4;

            if (string.IsNullOrEmpty(downloadUrl))
            {
                return;
            }
            string fileName = GenerateFileName(downloadUrl);
            string filePath = this.DownloadPath + "/" + fileName + ".zip";
            if (!Directory.Exists(DownloadPath))
            {
                Directory.CreateDirectory(DownloadPath);
            }

            if (File.Exists(filePath))
            {
                FileInfo info = new FileInfo(filePath);
                if (info.Length > 0)
                {
                    // This early return happens before the try block, so DeleteRemoteFileAsync is
                    // not called for a file that is reused.
                    await OnDownloadSucceed(filePath, pullTime, isFull, condition, cancellationToken);
                    return;
                }
                File.Delete(filePath);
            }


            // Returning here also skips the remote delete.
            if (!Uri.TryCreate(downloadUrl, UriKind.RelativeOrAbsolute, out var uri))
            {
                return;
            }
            bool downloaded = false;
            try
            {
                // Allows up to 10 retries 200 ms apart, for 11 attempts in all.
                // OperationCanceledException is not in the handled list, so cancellation is not
                // retried.
                await Policy.Handle<IOException>()
                    .Or<InvalidOperationException>()
                    .Or<System.Net.Sockets.SocketException>()
                    .Or<HttpRequestException>()
                    .Or<WebException>()
                    .WaitAndRetryAsync(10, _ => TimeSpan.FromMilliseconds(200),
                        (exception, attempt, _) => { })
                    .ExecuteAsync(async t =>
                    {
                        var request = new HttpRequestMessage();
                        request.RequestUri = uri;
                        // Each attempt reopens the file and writes from position 0 without
                        // truncating it.
                        await using (var tempStream = File.OpenWrite(filePath))
                        {
                            var response =
                                await SyncLite.GlobalHttpClient.SendAsync(request, cancellationToken: cancellationToken);
                            // t is the token Polly passes in, which is the cancellationToken
                            // handed to ExecuteAsync.
                            t.ThrowIfCancellationRequested();
                            response.EnsureSuccessStatusCode();

                            long total = response.Content.Headers.ContentLength.GetValueOrDefault();
                            int readOffset = 0;
                            if (response.StatusCode == System.Net.HttpStatusCode.PartialContent)
                            {
                                cancellationToken.ThrowIfCancellationRequested();
                                readOffset = (int) response.Content.Headers.ContentRange.From.GetValueOrDefault();
                            }

                            await using (var responseStream = await response.Content.ReadAsStreamAsync())
                            {
                                t.ThrowIfCancellationRequested();
                                byte[] buffer = new byte[8192];
                                cancellationToken.ThrowIfCancellationRequested();
                                int readLength = 0;
                                while (!cancellationToken.IsCancellationRequested
                                       && (readLength = await responseStream.ReadAsync(buffer, 0, buffer.Length,
                                           cancellationToken: cancellationToken)) > 0)
                                {
                                    t.ThrowIfCancellationRequested();
                                    await tempStream.WriteAsync(buffer, readOffset, readLength,
                                        cancellationToken: cancellationToken);
                                    // Reports bytes written over Content-Length: 4096 of 8192
                                    // gives 0.5.
                                    Progress(tempStream.Length, total);
                                }
                            }
                        }

                        if (!File.Exists(filePath))
                        {
                            throw new IOException();
                        }

                        FileInfo info = new FileInfo(filePath);
                        // An empty file counts as a failure. Because InvalidOperationException is
                        // handled by the policy, it triggers another attempt.
                        if (info.Length == 0)
                        {
                            File.Delete(filePath);
                            throw new InvalidOperationException("压缩包下载异常");
                        }

                        // Set before post-processing, so if PostProcessAsync throws out of the
                        // policy, the catch filter fails and the downloaded file is kept.
                        downloaded = true;
                        await OnDownloadSucceed(filePath, pullTime, isFull, condition, cancellationToken);
                    }, cancellationToken: cancellationToken);
            }
            catch when (!downloaded)
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                throw;
            }
            finally
            {
                // Runs after success, failure or cancellation, but only once the try block has
                // been entered.
                await DeleteRemoteFileAsync(downloadUrl, isFull, cancellationToken);
            }
        }
        
        protected virtual void Progress(long write, long total)
        {
            // Progress is a float ratio of the two lengths.
            SyncProgressChanged?.Invoke(this, new ProgressEventArgs(write * 1.0f / total));
        }

        private async Task OnDownloadSucceed(string filePath, DateTime? pullTime, bool isFull, object queryParamater,
            CancellationToken cancellationToken)
        {
            await PostProcessAsync(filePath, pullTime, isFull, queryParamater, cancellationToken);
        }

        protected abstract Task PostProcessAsync(string filePath, DateTime? pullTime, bool isFull, object queryParamater, CancellationToken cancellationToken);

        protected abstract Task<Tuple<string, DateTime?, bool, object>> GetDownloadUrlAsync(CancellationToken cancellationToken = default);


        protected abstract Task DeleteRemoteFileAsync(string url, bool isFull, CancellationToken cancellationToken = default);

        protected abstract string GenerateFileName(string url);
    }
}
