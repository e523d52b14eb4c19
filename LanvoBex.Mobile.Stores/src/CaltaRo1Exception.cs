using System;

namespace LanvoBex.Mobile
{
    /// <summary>
    /// 业务异常：消息直接提示给用户
    /// </summary>
    public class CaltaRo1Exception : Exception
    {
        public CaltaRo1Exception(string message) : base(message)
        {
        }

        public CaltaRo1Exception(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
