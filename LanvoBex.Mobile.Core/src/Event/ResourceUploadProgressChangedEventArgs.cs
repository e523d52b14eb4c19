using System;

namespace LanvoBex.Mobile.Core.Event
{
    /// <summary>
    /// 资源上传进度变化事件参数
    /// </summary>
    public class ResourceUploadProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 构建事件参数
        /// </summary>
        public ResourceUploadProgressChangedEventArgs(string name, long totalBytes, long transferredBytes)
        {
            // The constructor takes total before transferred. Progress is transferred divided by
            // total, e.g. 512 of 2048 is 0.25.
            Name = name;
            TransferredBytes = transferredBytes;
            TotalBytes = totalBytes;
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// 已传输字节数
        /// </summary>
        public long TransferredBytes { get; }

        /// <summary>
        /// 文件总字节数
        /// </summary>
        public long TotalBytes { get; }
    }
}
