/*
 * Stores and reads objects in one Aliyun OSS bucket through an OssClient that is built once from
 * the settings. The upload overloads build a PutObjectRequest for a normalized key, pass SDK
 * progress to an optional (total, transferred) callback, and run the blocking SDK call on the
 * thread pool. Listing follows the SDK's marker paging until the result is no longer truncated.
 * Reading returns the object's metadata together with its open response stream. The private
 * helpers turn a name into a key by adding a folder prefix, converting backslashes and collapsing
 * repeated slashes.
 */
using Aliyun.OSS;
using Aliyun.OSS.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Common {
    public class AliyunStorageService : IFileStorageService {

        private readonly OssClient _client;
        private readonly AliyunStorageSettings _settings;

        public AliyunStorageService(AliyunStorageSettings settings) {
            _settings = settings;

            // The client and its region are set up once here, so every request from this instance
            // goes to the same endpoint and region with the same credentials.
            _client = new OssClient(settings.EndPoint, settings.AccessKey, settings.SecretKey);
            _client.SetRegion(settings.RegionName);
        }

        /// <summary>
        /// The key is always "images/" plus the filename, normalized by GetPath. The tuple holds
        /// the caller's filename, not the stored key, together with the ETag the service returns.
        /// </summary>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType,Action<long, long> progressAction = null, CancellationToken cancellationToken = default(CancellationToken)) {
            if (stream == null) {
                throw new System.NullReferenceException("stream");
            }
            var request = new PutObjectRequest(_settings.BucketName, GetPath(filename,true),stream){
                StreamTransferProgress = (_, args) => {
                    // The SDK's event arguments are passed on in the order total bytes, then
                    // transferred bytes.
                    progressAction?.Invoke(args.TotalBytes, args.TransferredBytes);
                }
            };

            // Task.Run moves the blocking PutObject call off the calling thread so that the method
            // can be awaited.
            var response = await Task.Run(() => _client.PutObject(request), cancellationToken);
            return Tuple.Create(filename, response.ETag);
        }

        public async Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType, string directory, Action<long, long> progressAction = null, CancellationToken cancellationToken = default(CancellationToken)) {
            if (stream == null) {
                throw new System.NullReferenceException("stream");
            }
            // No folder prefix is added here. The key is directory + "/" + filename, normalized,
            // so "docs\a/" and "b.txt" give "docs\a//b.txt", which becomes "docs/a/b.txt".
            var path = CorrectPath(directory + "/" + filename);
            var request = new PutObjectRequest(_settings.BucketName, path, stream){
                StreamTransferProgress = (_, args) => {
                    progressAction?.Invoke(args.TotalBytes, args.TransferredBytes);
                }
            };

            var response = await Task.Run(() => _client.PutObject(request), cancellationToken);
            return Tuple.Create(filename, response.ETag);
        }

        public async Task <Tuple<string,string>> UploadFileAsync(string filename, byte[] data, string contentType,Action<long, long> progressAction = null,  CancellationToken cancellationToken = default(CancellationToken)) {
            // The MemoryStream is disposed only after the awaited upload finishes. The data goes
            // through the stream overload, so it is stored under "images/".
            using(var stream = new MemoryStream(data)) {
                return await UploadFileAsync(filename,stream,contentType,progressAction,cancellationToken);
            }
        }

        /// <summary>
        /// The check runs on the calling thread and returns an already completed task. It uses the
        /// same "images/" key as the first upload overload.
        /// </summary>
        public Task<bool> CheckExistsAsync(string filename, CancellationToken cancellationToken = default(CancellationToken)) {
            if(string.IsNullOrEmpty(filename)) {
                throw new ArgumentNullException("filename");
            }

            var request  = new GetObjectMetadataRequest(_settings.BucketName,GetPath(filename, true));
            try {
                _client.GetObjectMetadata(request);
                return Task.FromResult(true);
            }catch(OssException ex) when(ex.ErrorCode == "NoSuchKey") {
                return Task.FromResult(false);
            }
        }

        /// <summary>
        /// The prefix is passed to the service as given, without GetPath, so callers must include
        /// "images/" or "files/" themselves.
        /// </summary>
        public async Task<List<FileStorageObject>> ListObjectsAsync(string prefix, CancellationToken cancellationToken = default(CancellationToken)) {
            var request = new ListObjectsRequest(_settings.BucketName){
                Prefix = prefix
            };

            var summaries = new List<OssObjectSummary>();
            ObjectListing result;
            do {
                result = await Task.Run(()=> _client.ListObjects(request) ,cancellationToken);
                summaries.AddRange(result.ObjectSummaries);
                // Each page's NextMarker becomes the next request's Marker, so the loop collects
                // every page until IsTruncated is false.
                request.Marker = result.NextMarker;
            } while (result.IsTruncated);
            return summaries.Select(summary => new FileStorageObject {
                Key = summary.Key,
                LastModified = summary.LastModified,
                Size = summary.Size,
                BucketName = summary.BucketName
            }).ToList();
        }

        public async Task<FileStorageObject> GetObjectAsync( string key, CancellationToken cancellationToken = default(CancellationToken)) {
            if(string.IsNullOrEmpty(key)) {
                throw new ArgumentNullException("key");
            }
            // The key is used exactly as given, with no prefix or normalization.
            var request = new GetObjectRequest(_settings.BucketName,key);
            var response =  await Task.Run(() => _client.GetObject(request), cancellationToken);

            return new FileStorageObject {
                Key = key,
                LastModified = response.Metadata.LastModified,
                Size = response.Metadata.ContentLength,
                BucketName = response.BucketName,
                Stream = response.ResponseStream
            };
        }

        #region Privates
        /// <summary>
        /// isImage picks the folder, so "a.png" with true gives "images/a.png" and with false gives
        /// "files/a.png".
        /// </summary>
        private static string GetPath(string fileName, bool isImage) {
            var path = isImage ? "images/" + fileName : "files/" + fileName;
            return CorrectPath(path);
        }
        private static string CorrectPath(string fullPath) {
            fullPath = fullPath.Replace("\\", "/");
            // Runs of two or more slashes collapse into one, for example "images//x\y.png" becomes
            // "images/x/y.png".
            fullPath = Regex.Replace(fullPath, "/{2,}", "/");
            return fullPath;
        }
        #endregion
    }
}
