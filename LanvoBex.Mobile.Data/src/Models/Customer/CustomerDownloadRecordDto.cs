using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerDownloadRecordDto
    {
        /// <summary>
        /// Standard, FB and CP customers each keep their own nullable offset, so paging through one
        /// source does not move the others. CurrentProgress is stored rather than derived from
        /// DownloadCount and TotalCount, so whoever updates the counts must update it too.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 当前登陆用户的机构(所属机构）
        /// </summary>
        public long OrgId { get; set; }


        /// <summary>
        /// 客户城市相关信息
        /// </summary>
        public string RegionFullPath { get; set; }

        /// <summary>
        /// 客户信息下载状态 2019-12-17
        /// </summary>
        public DownloadState DState { get; set; }

		/// <summary>
		/// 下载类型： 标准客户集下载DOWNLOAD、采集客户集下载COLLECT
		/// </summary>
		public CustSetType CustSetType { get; set; }

        /// <summary>
        /// 下载 FB帐户客户 偏移标识
        /// </summary>
        public long? FbCustomerOffsetId { get; set; }

        /// <summary>
        /// 下载CP帐户客户 偏移标识
        /// </summary>
        public long? CpCustomerOffsetId { get; set; }
        /// <summary>
        /// 下载标准客户 偏移标识
        /// </summary>
        public long? StandardOffsetId { get; set; }

        /// <summary>
        /// 已经下载到本地的客户数量
        /// </summary>
        public long DownloadCount { get; set; }

        /// <summary>
        /// 有效客户总数
        /// </summary>
        public long TotalCount { get; set; }


        /// <summary>
        /// 当前进度
        /// </summary>
        public float CurrentProgress { get; set; }

        public string OrgName { get; set; }

        public string RegionFullName { get; set; }

        public string RegionName { get; set; }
    }
}
