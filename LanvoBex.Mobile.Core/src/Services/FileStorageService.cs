/*
 * Implements the file storage interface by forwarding each call to a storage service resolved from
 * Xamarin.Forms DependencyService. That covers three upload overloads, an existence check, a
 * listing by prefix and a single-object lookup. Each public method wraps its call in a lambda and
 * hands it to ExecuteAsync. ExecuteAsync resolves AliyunStorageService and awaits the lambda
 * against it, so results and exceptions come straight from that service.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Service.Apis;
using System;
using LanvoBex.Mobile.Service.Core;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.Services
{
    public class FileStorageService : IFileStorageService
    {
        private readonly IBaseDataApi _api = RequestApiManager.Current.GetApiClient<IBaseDataApi>();
        private readonly ICacheService _cacheService = DependencyService.Resolve<ICacheService>();
        private const string KEY_FILE_STORAGE_PROVIDER = "FileStorageProvider";
        private static readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Returns the task from ExecuteAsync; the stream, progress callback and token reach the
        /// resolved service unchanged.
        /// </summary>
        public Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType, Action<long, long> progressAction = null, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(async service =>
            {
                return await service.UploadFileAsync(filename, stream, contentType, progressAction, cancellationToken);
            });
        }

        /// <summary>
        /// The same as the overload above, with the target directory passed along.
        /// </summary>
        public Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType, string directory, Action<long, long> progressAction = null, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(async service =>
            {
                return await service.UploadFileAsync(filename, stream, contentType, directory, progressAction, cancellationToken);
            });
        }

        public Task<Tuple<string, string>> UploadFileAsync(string filename, byte[] data, string contentType, Action<long, long> progressAction = null, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(async service =>
            {
                return await service.UploadFileAsync(filename, data, contentType, progressAction, cancellationToken);
            });
        }

        public Task<bool> CheckExistsAsync(string filename, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(async service =>
            {
                return await service.CheckExistsAsync(filename, cancellationToken);
            });
        }

        public Task<List<FileStorageObject>> ListObjectsAsync(string prefix, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(async service =>
            {
                return await service.ListObjectsAsync(prefix, cancellationToken);
            });
        }

        public Task<FileStorageObject> GetObjectAsync(string key, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(async service =>
            {
                return await service.GetObjectAsync(key, cancellationToken);
            });
        }

        /// <summary>
        /// The service is resolved on every call rather than held in a field, so each operation
        /// uses whatever DependencyService returns at that moment. No retry or error handling is
        /// added here; failures propagate through the returned task.
        /// </summary>
        private async Task<TResult> ExecuteAsync<TResult>(Func<IFileStorageService, Task<TResult>> func)
        {
            var service = DependencyService.Resolve<AliyunStorageService>();

            return await func(service);
        }
    }
}
