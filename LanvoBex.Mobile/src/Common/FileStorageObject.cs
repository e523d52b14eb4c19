using System;
using System.IO;

namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// Object item model
    /// </summary>
    public class FileStorageObject
    {
        /// <summary>
        /// Object name
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Bucket name
        /// </summary>
        public string BucketName { get; set; }

        /// <summary>
        /// Last modification time
        /// </summary>
        public DateTime LastModified { get; set; }

        /// <summary>
        /// file size
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// To retrieve object streams, you need to actively call Dispose for processing
        /// </summary>
        public Stream Stream { get; set; }
    }
}
