/*
 * Downloads a file into FilePath under a name that the subclass derives from the URL, and can
 * resume an earlier partial download. If the final file already exists, success is reported
 * without any request. Otherwise the body is streamed into a "_temp" file, and a "_info" file
 * holds the total length reported by a 206 response. A later run uses the temp file's length and
 * that total to send a Range request. A complete download is moved from the temp path to the final
 * path and passed to OnDownloadSucceed. An invalid URL, a non-success status or cancellation ends
 * the call quietly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public abstract class DownloadTransaction : TransferTransaction
    {
        private Func<Task<string>> _downloadUriFunc;

        public DownloadTransaction(Func<Task<string>> downloadUriFunc)
        {
            _downloadUriFunc = downloadUriFunc;
        }

        public async Task StartTransferAsync(Action<float> progress, CancellationToken cancellationToken = default)
        {
            try
            {
                // The URL is resolved before anything else, because both the file name and the
                // existence check depend on it.
                string downloadUrl = await _downloadUriFunc.Invoke();
                string fileName = GenerateFileName(downloadUrl);
                string filePath = this.FilePath + "/" + fileName;
                if (File.Exists(filePath))
                {
                    OnDownloadSucceed(filePath);
                    return;
                }

                // An unparsable URL returns without reporting success or failure.
                if (!Uri.TryCreate(downloadUrl, UriKind.RelativeOrAbsolute, out var uri))
                {
                    return;
                }

                var request = new HttpRequestMessage();
                request.RequestUri = uri;
                string tempFile = FilePath + "/" + fileName + "_temp"; ;
                string fileInfo = FilePath + "/" + fileName + "_info"; ;
                if (File.Exists(tempFile) && File.Exists(fileInfo))
                {
                    using (var tempStream = File.OpenRead(tempFile))
                    {
                        string infoText = File.ReadAllText(fileInfo);
                        // The range is only requested when the info file parses to a positive
                        // total. For example, a temp file of 4000 bytes and an info text of
                        // "10000" give the header bytes=4000-10000.
                        if (long.TryParse(infoText, out long length) && length > 0)
                        {
                            request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(tempStream.Length, length);
                        }
                    }
                }
                else
                {
                    // Without both resume files, the request carries an If-Range set to the
                    // current time.
                    request.Headers.IfRange = new System.Net.Http.Headers.RangeConditionHeaderValue(DateTimeOffset.Now);
                }

                // OpenWrite opens or creates the file without truncating it, and writing starts at
                // offset 0 unless the 206 branch below seeks.
                using (var tempStream = File.OpenWrite(tempFile))
                {
                    var response = await SyncCenter.GlobalHttpClient.SendAsync(request, cancellationToken);
                    if (!response.IsSuccessStatusCode)
                    {
                        return;
                    }

                    int readOffset = 0;
                    if (response.StatusCode == System.Net.HttpStatusCode.PartialContent)
                    {
                        using (FileStream infoStream = File.OpenWrite(fileInfo))
                        {
                            // Content-Range's total length is stored as UTF-8 text. A missing
                            // total is stored as "0", which the parse check above later rejects.
                            byte[] lengthBuffer = Encoding.UTF8.GetBytes(response.Content.Headers.ContentRange.Length.GetValueOrDefault().ToString());
                            infoStream.Seek(0, SeekOrigin.Begin);
                            await infoStream.WriteAsync(lengthBuffer, 0, lengthBuffer.Length, cancellationToken);
                        }

                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }
                        // Writing resumes at the range start the server actually returned, not at
                        // the one requested.
                        readOffset = (int)response.Content.Headers.ContentRange.From.GetValueOrDefault();
                        tempStream.Seek(readOffset, SeekOrigin.Begin);
                    }

                    using (var responseStream = await response.Content.ReadAsStreamAsync())
                    {
                        byte[] buffer = new byte[8192];
                        int readLength = 0;
                        // If the download is cancelled partway, the loop stops and the partial
                        // temp file is left in place rather than moved to the final path.
                        while (!cancellationToken.IsCancellationRequested 
                                && (readLength = await responseStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            await tempStream.WriteAsync(buffer, 0, readLength);
                        }
                    }

                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                };

                // Moving only after the write stream is closed keeps a half-written body from
                // appearing under the final name.
                if (File.Exists(tempFile))
                {
                    File.Move(tempFile, filePath);
                    OnDownloadSucceed(filePath);
                };
            }
            catch(Exception)
            {
                // Rethrows unchanged, so failures from the URL function, the file system or the
                // HTTP call reach the caller.
                throw;
            }
        }

        public abstract string GenerateFileName(string downloadUrl);

        public abstract void OnDownloadSucceed(string path);

        public abstract string FilePath { get; }
    }
}
