// Stand-in for the Aliyun.OSS SDK: the error the OSS server reports, with its error code.
using System;

namespace Aliyun.OSS.Common
{
    public class OssException : Exception
    {
        public OssException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }
}
