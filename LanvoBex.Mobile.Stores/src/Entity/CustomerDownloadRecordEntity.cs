using LanvoBex.Mobile.Data.Enums;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户下载记录
    /// </summary>
    [Table("customer_download_record")]
    public class CustomerDownloadRecordEntity : BaseEntity<long>
    {
        /// <summary>
        /// The primary key has no AutoIncrement, so the caller must set Id before inserting.
        /// Inserting a second row with the same Id breaks the key constraint, so later progress for
        /// the same record has to be written as an update or replace, not a fresh insert.
        /// </summary>
        [PrimaryKey]
        public override long Id { get; set; }


        /// <summary>
        /// 下载机构ID
        /// </summary>
        [Indexed]
        public long OrgId { get; set; }

        /// <summary>
        /// 行政区划完整路径
        /// </summary>
        public string RegionFullPath { get; set; }

        /// <summary>
        /// 下载状态
        /// </summary>
        public DownloadState DState { get; set; }

        /// <summary>
        /// 下载数据类型（1-网点客户 2-经销商客户 3-标准客户）
        /// </summary>
        public CustSetType CustSetType { get; set; }

        /// <summary>
        /// 网点客户数据ID偏移量
        /// </summary>
        public long? FbCustomerOffsetId { get; set; }

        /// <summary>
        /// 经销商客户数据ID偏移量
        /// </summary>
        public long? CpCustomerOffsetId { get; set; }

        /// <summary>
        /// 标准客户数据ID偏移量
        /// </summary>
        public long? StandardOffsetId { get; set; }

        /// <summary>
        /// 需要下载的数量
        /// </summary>
        public long TotalCount { get; set; }

        /// <summary>
        /// 成功下载的数量
        /// </summary>
        public long DownloadCount { get; set; }

        /// <summary>
        /// 进度
        /// </summary>
        public float CurrentProgress { get; set; }



        /// <summary>
        /// 组织机构名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 行政区域完整名称
        /// </summary>
        public string RegionFullName { get; set; }

        /// <summary>
        /// 行政区域
        /// </summary>
        public string RegionName { get; set; }
    }
}
