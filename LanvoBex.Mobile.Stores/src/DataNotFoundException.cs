using System;

namespace LanvoBex.Mobile
{
    /// <summary>
    /// 查找的数据不存在：消息直接提示给用户
    /// </summary>
    public class DataNotFoundException : Exception
    {
        public DataNotFoundException(string message) : base(message)
        {
        }
    }
}
