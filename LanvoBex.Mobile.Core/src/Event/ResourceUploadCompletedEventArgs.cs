using System;

namespace LanvoBex.Mobile.Core.Event
{
    /// <summary>
    /// 资源上传完成事件
    /// </summary>
    public class ResourceUploadCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// 构建事件参数
        /// </summary>
        /// <param name="name">文件名称</param>
        public ResourceUploadCompletedEventArgs(string name, bool isSuccess, string error = null)
        {
            // Error is null unless one is passed. Read IsSuccess, not Error, to decide the
            // outcome.
            Name = name;
            IsSuccess = isSuccess;
            Error = error;
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Error { get; }
    }
}
