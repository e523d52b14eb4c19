namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// Amazon S3 对象存储配置类
    /// </summary>
    public class AmazonStorageSettings
    {
        /// <summary>
        /// The parameterless constructor allows the settings to be filled from configuration
        /// binding.
        /// </summary>
        public AmazonStorageSettings()
        {
        }

        /// <summary>
        /// All four values are needed by the storage service; none are validated here.
        /// </summary>
        public AmazonStorageSettings(
            string accessKey,
            string secretKey,
            string regionName,
            string bucketName)
        {
            AccessKey = accessKey;
            SecretKey = secretKey;
            RegionName = regionName;
            BucketName = bucketName;
        }

        /// <summary>
        /// Amazon key, can be found in the api key management area of the Amazon cloud backend, required
        /// </summary>
        public string AccessKey { get; set; }

        /// <summary>
        /// Amazon password, can be found in the API key management area of the Amazon cloud backend, required
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// Region name, you can find the region where the delegated S3 resource is located in the panel, required
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        /// The name of the bucket, that is, the delegated S3 resource, required
        /// </summary>
        public string BucketName { get; set; }
    }
}
