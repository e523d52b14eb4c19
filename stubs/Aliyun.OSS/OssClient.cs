// Stand-in for the Aliyun.OSS SDK (OssClient): the OSS storage server is played by a local folder,
// one file per object under <root>/<bucket>/<key>. The root is the OSS_STANDIN_ROOT environment
// variable, or "oss" under the local application data folder.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Aliyun.OSS.Common;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly string _root;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            Endpoint = endpoint;
            var root = Environment.GetEnvironmentVariable("OSS_STANDIN_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                root = Path.Combine(string.IsNullOrEmpty(appData) ? Path.GetTempPath() : appData, "oss");
            }
            _root = root;
        }

        public string Endpoint { get; }

        public string Region { get; private set; }

        public void SetRegion(string region)
        {
            Region = region;
        }

        public PutObjectResult PutObject(PutObjectRequest request)
        {
            var path = PathOf(request.BucketName, request.Key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            long total = request.Content.CanSeek ? request.Content.Length - request.Content.Position : -1;
            long transferred = 0;
            using (var md5 = MD5.Create())
            using (var file = File.Create(path))
            {
                var buffer = new byte[8192];
                int read;
                while ((read = request.Content.Read(buffer, 0, buffer.Length)) > 0)
                {
                    file.Write(buffer, 0, read);
                    md5.TransformBlock(buffer, 0, read, null, 0);
                    transferred += read;
                    request.StreamTransferProgress?.Invoke(this,
                        new StreamTransferProgressArgs(read, transferred, total < 0 ? transferred : total));
                }
                md5.TransformFinalBlock(Array.Empty<byte>(), 0, 0);
                var etag = Convert.ToHexString(md5.Hash);
                File.WriteAllText(path + EtagSuffix, etag);
                return new PutObjectResult { ETag = etag };
            }
        }

        public ObjectMetadata GetObjectMetadata(GetObjectMetadataRequest request)
        {
            return MetadataOf(request.BucketName, request.Key);
        }

        public ObjectListing ListObjects(ListObjectsRequest request)
        {
            var listing = new ObjectListing { BucketName = request.BucketName };
            var bucketDir = Path.Combine(_root, request.BucketName);
            if (!Directory.Exists(bucketDir))
            {
                return listing;
            }

            foreach (var file in Directory.GetFiles(bucketDir, "*", SearchOption.AllDirectories)
                         .Where(f => !f.EndsWith(EtagSuffix, StringComparison.Ordinal)))
            {
                var key = Path.GetRelativePath(bucketDir, file).Replace(Path.DirectorySeparatorChar, '/');
                if (!string.IsNullOrEmpty(request.Prefix) && !key.StartsWith(request.Prefix, StringComparison.Ordinal))
                {
                    continue;
                }

                var info = new FileInfo(file);
                listing.ObjectSummaries.Add(new OssObjectSummary
                {
                    BucketName = request.BucketName,
                    Key = key,
                    Size = info.Length,
                    LastModified = info.LastWriteTime,
                    ETag = ReadEtag(file)
                });
            }

            listing.ObjectSummaries.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
            return listing;
        }

        public OssObject GetObject(GetObjectRequest request)
        {
            var metadata = MetadataOf(request.BucketName, request.Key);
            return new OssObject
            {
                BucketName = request.BucketName,
                Key = request.Key,
                Metadata = metadata,
                ResponseStream = File.OpenRead(PathOf(request.BucketName, request.Key))
            };
        }

        private const string EtagSuffix = ".etag";

        private ObjectMetadata MetadataOf(string bucketName, string key)
        {
            var path = PathOf(bucketName, key);
            if (!File.Exists(path))
            {
                throw new OssException("NoSuchKey", "The specified key does not exist.");
            }

            var info = new FileInfo(path);
            return new ObjectMetadata
            {
                ContentLength = info.Length,
                LastModified = info.LastWriteTime,
                ETag = ReadEtag(path)
            };
        }

        private static string ReadEtag(string path)
        {
            return File.Exists(path + EtagSuffix) ? File.ReadAllText(path + EtagSuffix) : null;
        }

        private string PathOf(string bucketName, string key)
        {
            if (string.IsNullOrEmpty(bucketName))
            {
                throw new OssException("InvalidBucketName", "The bucket name is empty.");
            }
            if (string.IsNullOrEmpty(key) || key.Split('/').Any(part => part == ".."))
            {
                throw new OssException("InvalidObjectName", "The object name is not valid.");
            }

            return Path.Combine(_root, bucketName, key.Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
