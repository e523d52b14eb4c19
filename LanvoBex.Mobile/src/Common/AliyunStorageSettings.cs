namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// Aliyun OSS 对象存储配置类
    /// </summary>
    public class AliyunStorageSettings
    {
        public string EndPoint { get; set; }

        public string AccessKey { get; set; }

        public string SecretKey { get; set; }

        public string RegionName { get; set; }

        public string BucketName { get; set; }
    }
}
