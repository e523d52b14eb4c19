using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// Amazon storage service based on the aws s3 sdk
    /// </summary>
    public class AmazonStorageService : IFileStorageService
    {
        /// <summary>
        /// Amazon s3 client
        /// </summary>
        private readonly AmazonS3Client _client;

        /// <summary>
        /// S3 settings that we need to provide access to an S3 delegate of the Amazon common cloud storage service account resource
        /// </summary>
        private readonly AmazonStorageSettings _settings;

        /// <summary>
        /// Create an instance of AmazonStorageService, be sure to check whether the AccessKey and SecretKey values exist
        /// </summary>
        /// <param name="settings"></param>
        public AmazonStorageService(AmazonStorageSettings settings)
        {
            // Settings are not checked here; a null RegionName or keys surfaces from the SDK
            // constructor or region lookup, not from this class.
            _settings = settings;
            // A 300 second timeout allows large uploads over slow mobile links before the request
            // is abandoned.
            AmazonS3Config config = new AmazonS3Config()
            {
                RegionEndpoint = RegionEndpoint.GetBySystemName(_settings.RegionName),
                Timeout = TimeSpan.FromSeconds(300)
            };
            _client = new AmazonS3Client(_settings.AccessKey, _settings.SecretKey, config);
        }

        /// <summary>
        /// Upload files through storage management
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="stream"></param>
        /// <param name="contentType"></param>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream,
            string contentType, Action<long, long> progressAction = null, CancellationToken cancellationToken = default)
        {
            if (stream == null)
            {
                // The parameter name is passed as the exception message, so callers see "stream"
                // as the text.
                throw new NullReferenceException(nameof(stream));
            }
            // An explicit content type wins; only null falls back to the one derived from the file
            // name.
            contentType ??= FileHelper.GetContentTypeByFileName(filename);
            // This overload always stores under the images prefix, whatever the file actually
            // contains.
            PutObjectResponse response = await _client.PutObjectAsync(new PutObjectRequest()
            {
                BucketName = _settings.BucketName,
                Key = GetPath(filename, true),
                ContentType = contentType,
                InputStream = stream,
                StreamTransferProgress = (_, args) =>
                {
                    // The callback receives total first and transferred second, the reverse of the
                    // order the SDK names suggest.
                    progressAction?.Invoke(args.TotalBytes, args.TransferredBytes);
                }
            }, cancellationToken);
            // The returned name is the caller's filename, not the stored key with its prefix.
            return Tuple.Create(filename, response.ETag);
        }

        /// <summary>
        /// Upload files through the specified directory
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="stream"></param>
        /// <param name="contentType"></param>
        /// <param name="directory"></param>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream,
            string contentType, string directory, Action<long, long> progressAction = null, CancellationToken cancellationToken = default)
        {
            if (stream == null)
            {
                throw new NullReferenceException(nameof(stream));
            }
            contentType ??= FileHelper.GetContentTypeByFileName(filename);
            var response = await _client.PutObjectAsync(new PutObjectRequest()
            {
                BucketName = _settings.BucketName,
                Key = CorrectPath($"{directory}/{filename}"),
                ContentType = contentType,
                InputStream = stream,
                StreamTransferProgress = (_, args) =>
                {
                    progressAction?.Invoke(args.TotalBytes, args.TransferredBytes);
                }
            }, cancellationToken);
            return Tuple.Create(filename, response.ETag);
        }

        /// <summary>
        /// Upload file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="data"></param>
        /// <param name="contentType"></param>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="FileLoadException"></exception>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, byte[] data, string contentType,
            Action<long, long> progressAction = null, CancellationToken cancellationToken = default)
        {
            if (data == null)
            {
                throw new NullReferenceException(nameof(data));
            }
            contentType ??= FileHelper.GetContentTypeByFileName(filename);
            // 如果是图片扩展名，则检查图片真实性
            bool isImage = FileHelper.IsImage(data);
            // An image extension with non-image bytes is rejected before any network call is made.
            if (FileHelper.IsImageExtension(filename) && !isImage)
            {
                throw new FileLoadException("图片格式不正确");
            }

            // The memory stream is disposed only after the awaited put completes, so the SDK can
            // read it in full.
            using (var stream = new MemoryStream(data))
            {
                PutObjectResponse response = await _client.PutObjectAsync(new PutObjectRequest()
                {
                    BucketName = _settings.BucketName,
                    Key = GetPath(filename, isImage),
                    ContentType = contentType,
                    InputStream = stream,
                    StreamTransferProgress = (_, args) =>
                    {
                        progressAction?.Invoke(args.TotalBytes, args.TransferredBytes);
                    }
                }, cancellationToken);
                return Tuple.Create(filename, response.ETag);
            }
        }

        /// <summary>
        /// Check whether the file exists 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="HttpRequestException"></exception>
        public async Task<bool> CheckExistsAsync(string filename, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            // The lookup uses the images prefix, so only objects uploaded under images/ can be
            // found here.
            try
            {
                var request = new GetObjectMetadataRequest()
                {
                    BucketName = _settings.BucketName,
                    Key = GetPath(filename, true)
                };
                var response = await _client.GetObjectMetadataAsync(request, cancellationToken);
                return response?.HttpStatusCode == HttpStatusCode.OK;
            }
            catch (AmazonS3Exception e)
            {
                // A missing object is a normal false result rather than an error.
                if (e.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }

                // Other S3 failures are rethrown as HttpRequestException carrying the S3 error
                // code, so callers need only one exception type.
                throw new HttpRequestException(e.ErrorCode + ":" + e.Message);
            }
            catch (Exception e)
            {
                throw new HttpRequestException(e.Message);
            }
        }

        /// <summary>
        /// List objects under specific prefix
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<FileStorageObject>> ListObjectsAsync(string prefix, CancellationToken cancellationToken = default)
        {
            try
            {
                // Pages of 100 keys are read until the listing is no longer truncated.
                var request = new ListObjectsRequest()
                {
                    BucketName = _settings.BucketName,
                    Prefix = prefix,
                    MaxKeys = 100
                };
                var objects = new List<S3Object>();
                ListObjectsResponse list;
                do
                {
                    list = await _client.ListObjectsAsync(request, cancellationToken);
                    objects.AddRange(list.S3Objects);
                    // S3 gives NextMarker only with a delimiter; else the last key marks the next page.
                    request.Marker = list.NextMarker ?? objects.LastOrDefault()?.Key;
                } while (list.IsTruncated == true);
                return objects.Select(obj => new FileStorageObject()
                {
                    Key = obj.Key,
                    BucketName = obj.BucketName,
                    Size = obj.Size ?? 0,
                    LastModified = obj.LastModified ?? default
                }).ToList();
            }
            catch (AmazonS3Exception e)
            {
                throw new HttpRequestException(e.ErrorCode + ":" + e.Message);
            }
            catch (Exception e)
            {
                throw new HttpRequestException(e.Message);
            }
        }

        /// <summary>
        /// Retrieving a object in the bucket, your need to take care of disposing the Stream
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<FileStorageObject> GetObjectAsync(string key, CancellationToken cancellationToken = default)
        {
            try
            {
                // The key is used verbatim with no images/ or files/ prefix, so callers must pass
                // the full stored path.
                var request = new GetObjectRequest()
                {
                    BucketName = _settings.BucketName,
                    Key = key
                };
                var response = await _client.GetObjectAsync(request, cancellationToken);
                return new FileStorageObject()
                {
                    Key = key,
                    Size = response.ContentLength,
                    Stream = response.ResponseStream
                };
            }
            catch (AmazonS3Exception e)
            {
                throw new HttpRequestException(e.ErrorCode + ":" + e.Message);
            }
            catch (Exception e)
            {
                throw new HttpRequestException(e.Message);
            }
        }

        /// <summary>
        /// 根据文件名称生成最终存储路径
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isImage"></param>
        /// <returns></returns>
        private static string GetPath(string fileName, bool isImage)
        {
            // Example: "a.png" with isImage true becomes "images/a.png".
            string fullPath = (isImage ? "images/" : "files/") + fileName;
            return CorrectPath(fullPath);
        }

        /// <summary>
        /// Correct the path, such as \\/ is wrong
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        private static string CorrectPath(string fullPath)
        {
            // Backslashes become slashes first so that mixed runs such as "a\\/b" collapse in the
            // next step to "a/b".
            fullPath = fullPath.Replace("\\", "/");
            fullPath = Regex.Replace(fullPath, "/{2,}", "/");
            return fullPath;
        }
    }
}
