// Stand-in for the Aliyun.OSS SDK: the request and result types that the app's storage service uses.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aliyun.OSS
{
    public class PutObjectRequest
    {
        public PutObjectRequest(string bucketName, string key, Stream content)
        {
            BucketName = bucketName;
            Key = key;
            Content = content;
        }

        public string BucketName { get; set; }
        public string Key { get; set; }
        public Stream Content { get; set; }
        public EventHandler<StreamTransferProgressArgs> StreamTransferProgress { get; set; }
    }

    public class PutObjectResult
    {
        public string ETag { get; set; }
    }

    public class StreamTransferProgressArgs : EventArgs
    {
        public StreamTransferProgressArgs(long incrementTransferred, long transferred, long total)
        {
            IncrementTransferred = incrementTransferred;
            TransferredBytes = transferred;
            TotalBytes = total;
        }

        public long IncrementTransferred { get; }
        public long TransferredBytes { get; }
        public long TotalBytes { get; }
    }

    public class GetObjectMetadataRequest
    {
        public GetObjectMetadataRequest(string bucketName, string key)
        {
            BucketName = bucketName;
            Key = key;
        }

        public string BucketName { get; set; }
        public string Key { get; set; }
    }

    public class ObjectMetadata
    {
        public long ContentLength { get; set; }
        public DateTime LastModified { get; set; }
        public string ETag { get; set; }
    }

    public class ListObjectsRequest
    {
        public ListObjectsRequest(string bucketName)
        {
            BucketName = bucketName;
        }

        public string BucketName { get; set; }
        public string Prefix { get; set; }
        public string Marker { get; set; }
    }

    public class ObjectListing
    {
        public string BucketName { get; set; }
        public List<OssObjectSummary> ObjectSummaries { get; } = new List<OssObjectSummary>();
        // The stand-in lists a bucket in one page.
        public string NextMarker { get; set; }
        public bool IsTruncated { get; set; }
    }

    public class OssObjectSummary
    {
        public string BucketName { get; set; }
        public string Key { get; set; }
        public string ETag { get; set; }
        public long Size { get; set; }
        public DateTime LastModified { get; set; }
    }

    public class GetObjectRequest
    {
        public GetObjectRequest(string bucketName, string key)
        {
            BucketName = bucketName;
            Key = key;
        }

        public string BucketName { get; set; }
        public string Key { get; set; }
    }

    public class OssObject
    {
        public string BucketName { get; set; }
        public string Key { get; set; }
        public ObjectMetadata Metadata { get; set; }
        public Stream ResponseStream { get; set; }
    }
}
