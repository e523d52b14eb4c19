using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// Object storage for uploaded images and files (Aliyun OSS or Amazon S3).
    /// </summary>
    public interface IFileStorageService
    {
        Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType,
            Action<long, long> progressAction = null, CancellationToken cancellationToken = default);

        Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType, string directory,
            Action<long, long> progressAction = null, CancellationToken cancellationToken = default);

        Task<Tuple<string, string>> UploadFileAsync(string filename, byte[] data, string contentType,
            Action<long, long> progressAction = null, CancellationToken cancellationToken = default);

        Task<bool> CheckExistsAsync(string filename, CancellationToken cancellationToken = default);

        Task<List<FileStorageObject>> ListObjectsAsync(string prefix, CancellationToken cancellationToken = default);

        Task<FileStorageObject> GetObjectAsync(string key, CancellationToken cancellationToken = default);
    }
}
