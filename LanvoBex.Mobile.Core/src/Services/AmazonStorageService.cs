/*
 * Uploads, checks, lists and downloads objects in a single S3 bucket, using one client built in
 * the constructor from fixed settings and an optional environment override. The upload overloads
 * choose an object key: either an "images/" or "files/" prefix from GetPath, or a caller-given
 * directory. Both kinds of key are normalised by CorrectPath. Uploads return the caller's filename
 * with the ETag, not the key. The check, list and get methods turn every failure into an
 * HttpRequestException, and a cancellation is reported the same way.
 */
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using LanvoBex.Mobile.Common.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services
{
    public class AmazonStorageService
    {
        /// <summary>
        /// Created once in the constructor and shared by every method, so the region, timeout and
        /// endpoint apply to each request.
        /// </summary>
        private readonly AmazonS3Client _client;
        /// <summary>
        /// Amazon 存储服务的配置信息
        /// </summary>
        private readonly AmazonStorageSettings _settings = new AmazonStorageSettings
        {
            AccessKey = "YOUR_ACCESS_KEY",
            SecretKey = "YOUR_SECRET_KEY",
            BucketName = "example-bucket",
            RegionName = "cn-northwest-1"
        };

        public AmazonStorageService()
        {
            // Each request may run for up to 300 seconds before the SDK times it out.
            AmazonS3Config s3Config = new AmazonS3Config
            {
                RegionEndpoint = RegionEndpoint.GetBySystemName(_settings.RegionName),
                Timeout = TimeSpan.FromSeconds(300)
            };

            // LANVOBEX_S3 points the client at another S3 service (its base URL), addressed by path.
            var serviceUrl = Environment.GetEnvironmentVariable("LANVOBEX_S3");
            if (!string.IsNullOrEmpty(serviceUrl))
            {
                s3Config.ServiceURL = serviceUrl;
                // Once ServiceURL replaces the region endpoint, this keeps request signing on the
                // configured region name.
                s3Config.AuthenticationRegion = _settings.RegionName;
                s3Config.ForcePathStyle = true;
            }

            // The SDK's lists come empty rather than null (as callers read an empty listing).
            AWSConfigs.InitializeCollections = true;
            // AWSConfigs.InitializeCollections is a process-wide static, so it is set before the
            // client is built and any response is read.
            _client = new AmazonS3Client(_settings.AccessKey, _settings.SecretKey, s3Config);
        }


        /// <summary>
        /// 上传文件到Amazon S3
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="stream"></param>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType, Action<long, long> progressAction = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null stream throws before any request is sent. A null contentType falls back to a
            // lookup by file name.
            if (stream == null)
            {
                throw new NullReferenceException(nameof(stream));
            }

            if (contentType == null)
            {
                contentType = FileHelper.GetContentTypeByFileName(filename);
            }

            // The key always gets the "images/" prefix here whatever the content, e.g. "a.pdf"
            // becomes "images/a.pdf". The progress callback receives (total, transferred) in that
            // order.
            PutObjectResponse response = await _client.PutObjectAsync(new PutObjectRequest
            {
                BucketName = _settings.BucketName,
                Key = GetPath(filename, true),
                ContentType = contentType,
                InputStream = stream,
                StreamTransferProgress = (_, args) => progressAction?.Invoke(args.TotalBytes, args.TransferredBytes)
            }, cancellationToken);

            return Tuple.Create(filename, response.ETag);
        }

        /// <summary>
        /// 上传文件到Amazon S3
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="stream"></param>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, Stream stream, string contentType, string directory, Action<long, long> progressAction = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (stream == null)
            {
                throw new NullReferenceException(nameof(stream));
            }

            if (contentType == null)
            {
                contentType = FileHelper.GetContentTypeByFileName(filename);
            }

            // The directory is joined with a slash and then normalised. For example "docs/" and
            // "a.txt" give "docs//a.txt", which becomes "docs/a.txt". A null directory yields
            // "/a.txt" with its leading slash kept.
            PutObjectResponse response = await _client.PutObjectAsync(new PutObjectRequest
            {
                BucketName = _settings.BucketName,
                Key = CorrectPath(directory + "/" + filename),
                ContentType = contentType,
                InputStream = stream,
                StreamTransferProgress = (_, args) => progressAction?.Invoke(args.TotalBytes, args.TransferredBytes)
            }, cancellationToken);

            return Tuple.Create(filename, response.ETag);
        }


        /// <summary>
        /// 上传文件到Amazon S3
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="data"></param>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Tuple<string, string>> UploadFileAsync(string filename, byte[] data, string contentType, Action<long, long> progressAction = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (data == null)
            {
                throw new NullReferenceException(nameof(data));
            }

            if (contentType == null)
            {
                contentType = FileHelper.GetContentTypeByFileName(filename);
            }

            // The bytes are inspected here, so the prefix follows the actual content. A PNG upload
            // named "x.dat" still goes under "images/".
            bool isImage = FileHelper.IsImage(data);
            //简单的两种判断，文件名是图片扩展，但实际图片不是图片
            if (FileHelper.IsImageExtension(filename) && !isImage)
            {
                // This is thrown before any upload, so a rejected file never reaches the bucket.
                throw new FileLoadException("图片格式不正确");
            }

            using (MemoryStream stream = new MemoryStream(data))
            {
                // The await sits inside the using, so the MemoryStream is disposed only after the
                // upload has finished or failed.
                PutObjectResponse response = await _client.PutObjectAsync(new PutObjectRequest
                {
                    BucketName = _settings.BucketName,
                    Key = GetPath(filename, isImage),
                    ContentType = contentType,
                    InputStream = stream,
                    StreamTransferProgress = (_, args) => progressAction?.Invoke(args.TotalBytes, args.TransferredBytes)
                }, cancellationToken);

                return Tuple.Create(filename, response.ETag);
            }
        }

        /// <summary>
        /// 检查Object是否存在
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public async Task<bool> CheckExistsAsync(string filename, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            try
            {
                // The existence check looks only under the "images/" prefix. An object stored
                // under "files/" or a custom directory reports false.
                var request = new GetObjectMetadataRequest
                {
                    BucketName = _settings.BucketName,
                    Key = GetPath(filename, true)
                };

                GetObjectMetadataResponse response = await _client.GetObjectMetadataAsync(request, cancellationToken);
                return response?.HttpStatusCode == HttpStatusCode.OK;
            }
            catch (AmazonS3Exception ex)
            {
                // Only a 404 means "absent". Any other S3 error is rethrown with its error code
                // and message joined by a colon.
                if (ex.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }

                throw new HttpRequestException($"{ex.ErrorCode}:{ex.Message}");
            }
            catch (Exception e)
            {
                // This also catches OperationCanceledException, so callers see cancellation as an
                // HttpRequestException.
                throw new HttpRequestException(e.Message);
            }
        }

        /// <summary>
        /// 获取objects
        /// </summary>
        /// <param name="prefix">前缀</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<S3Object>> ListObjectsAsync(string prefix, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                // Pages of 100 objects are read until the listing is no longer truncated.
                var request = new ListObjectsRequest
                {
                    BucketName = _settings.BucketName,
                    Prefix = prefix,
                    MaxKeys = 100
                };

                // Pages are appended in order. For example 250 matching keys take three calls
                // returning 100, 100 and 50 keys, and the loop stops on the third because it is
                // not truncated.
                var objects = new List<S3Object>();
                while (true)
                {
                    ListObjectsResponse response = await _client.ListObjectsAsync(request, cancellationToken);
                    objects.AddRange(response.S3Objects);
                    if (response.IsTruncated != true)
                        return objects;
                    // S3 gives NextMarker only with a delimiter; else the last key marks the next page.
                    request.Marker = response.NextMarker ?? objects[objects.Count - 1].Key;
                }
            }
            catch (AmazonS3Exception ex)
            {
                throw new HttpRequestException($"{ex.ErrorCode}:{ex.Message}");
            }
            catch (Exception e)
            {
                throw new HttpRequestException(e.Message);
            }
        }

        /// <summary>
        /// 根据文件名获取文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetObjectResponse> GetObjectAsync(string key, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                // The key is used exactly as given, with no prefix or slash correction. Callers
                // pass a full key such as one from ListObjectsAsync. The returned response is
                // handed to the caller, including its content stream.
                var request = new GetObjectRequest
                {
                    BucketName = _settings.BucketName,
                    Key = key,
                };

                return await _client.GetObjectAsync(request, cancellationToken);
            }
            catch (AmazonS3Exception ex)
            {
                throw new HttpRequestException($"{ex.ErrorCode}:{ex.Message}");
            }
            catch (Exception e)
            {
                throw new HttpRequestException(e.Message);
            }
        }

        /// <summary>
        /// For example ("a\\b.png", true) becomes "images/a\\b.png", which becomes
        /// "images/a/b.png".
        /// </summary>
        static string GetPath(string fileName, bool isImage)
        {
            string fullPath = (isImage ? "images/" : "files/") + fileName;
            return CorrectPath(fullPath);
        }

        static string CorrectPath(string fullPath)
        {
            // Backslashes are replaced before slashes are collapsed, so a mixed "x\\/y" first
            // becomes "x//y" and then "x/y".
            fullPath = fullPath.Replace("\\", "/");
            fullPath = Regex.Replace(fullPath, @"/{2,}", @"/");
            return fullPath;
        }
    }

    /// <summary>
    /// Holds the credentials, region and bucket that AmazonStorageService reads when building its
    /// client and requests.
    /// </summary>
    public class AmazonStorageSettings
    {
        /// <summary>
        /// Amazon S3 Access Key ID
        /// </summary>
        public string AccessKey { get; set; }

        /// <summary>
        /// Amazon S3 Access Key Secret
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// Amazon S3 Region
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        /// Amazon S3 Bucket
        /// </summary>
        public string BucketName { get; set; }
    }
}
