using System;

namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 数据同步结果
    /// </summary>
    public class DataUploadResult
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 资源类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 业务条线ID
        /// </summary>
        public long BusinessLineId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string Error { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public int StatusId { get; set; }
        /// <summary>
        /// 实体状态
        /// </summary>
        public EntityState State { get; set; }
        /// <summary>
        /// 来源系统
        /// </summary>
        public long? SourceSysTypeId { get; set; }
        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadedState UploadState { get; set; }
    }
}
