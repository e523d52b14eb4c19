using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 错误
    /// </summary>
    [Table("error")]
    public partial class ErrorEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 异常类型
        /// 对应Exception中的ExceptionType
        /// </summary>
        public string ExceptionType { get; set; }

        /// <summary>
        /// 异常消息
        /// 对应Exception中的ExceptionMessage
        /// </summary>
        public string ExceptionMessage { get; set; }

        /// <summary>
        /// 调用成员名称
        /// 对应Exception中的CallerMemberName
        /// </summary>
        public string CallerMemberName { get; set; }

        /// <summary>调用文件路径
        /// 对应Exception中的CallerFilePath
        /// </summary>
        public string CallerFilePath { get; set; }

        /// <summary>引发异常的源程序或对象的名称
        /// 对应Exception中的Source
        /// </summary>
        public string Source { get; set; }

        /// <summary>调用堆栈上直接帧的字符串表示
        /// 对应Exception中的StackTrack
        /// </summary>
        public string StackTrack { get; set; }

        /// <summary>
        /// 登录用户的Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 登录用户的名字
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }
    }
    public partial class ErrorPropertyEntity : BaseEntity<long>
    {
    }
}
