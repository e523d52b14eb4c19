using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    #region 异常对象
    /// <summary>
    /// Locally logged exception, uploaded later. Details go in error_property rows keyed by
    /// ErrorId.
    /// </summary>
    [Table("error")]
    public class ErrorEntity : BaseEntity<long>
    {

        /// <summary>
        /// Not AutoIncrement, so the caller must set a unique Id before inserting;
        /// ErrorPropertyEntity.ErrorId points to it.
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }
        /// <summary>
        /// 异常类型
        /// </summary>
        public string ExceptionType { get; set; }      
        /// <summary>
        /// 异常消息
        /// </summary>
        public string ExceptionMessage { get; set; }
        /// <summary>
        /// 发生异常的方法名称
        /// </summary>
        public string CallerMemberName { get; set; }
        /// <summary>
        /// 发生异常方法所在文件的具体路径
        /// </summary>
        public string CallerFilePath { get; set; }
        /// <summary>
        /// 异常来源
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// 堆栈信息
        /// </summary>
        public string StackTrack { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }
        /// <summary>
        /// 用户名称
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
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }
    }
    #endregion
}
