using System;
using SQLite;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 活动签到表(sfa_activity_check)
    /// </summary>
    [Table("activity_check")]
    public class ActivityCheckEntity : BaseEntity<long>
    {
        /// <summary>
        /// 经销网点ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public long ShopId { get; set; }

        /// <summary>
        /// 活动方案签到门店code
        /// </summary>
        public string ShopCode { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 标准客户门店门店id
        /// </summary>
        public long StandardShopId { get; set; }

        /// <summary>
        /// 标准客户门店门店code（终端户表customer_std_ext冗余的std_cust_code）
        /// </summary>
        public string StandardShopCode { get; set; }

        /// <summary>
        /// 活动方案Id
        /// </summary>
        public long TableBillId { get; set; }

        /// <summary>
        /// 活动类型Id
        /// </summary>
        public long BillTypeId { get; set; }

        /// <summary>
        /// 签到类型
        /// </summary>
        public int CheckType { get; set; }

        /// <summary>
        /// 签到类型
        /// </summary>
        [Ignore]
        public string CheckTypeName { get; set; }

        /// <summary>
        /// 签到状态
        /// </summary>
        public int CheckStatus { get; set; }

        /// <summary>
        /// 签到备注信息
        /// </summary>
        public string CheckRemark { get; set; }

        /// <summary>
        /// 签到时间
        /// </summary>
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 用户账号
        /// </summary>
        public string UserAccount { get; set; }

        /// <summary>
        /// 用户类型名称
        /// </summary>
        public string UserTypeName { get; set; }

        /// <summary>
        /// 位置是否正常
        /// </summary>
        public bool IsPostionNormal { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public int ShopType { get; set; }

        /// <summary>
        /// 签到时的GPS定位
        /// </summary>
        public string ShopPostion { get; set; }

        /// <summary>
        /// 签到时的详细地址
        /// </summary>
        public string ShopAddress { get; set; }

        /// <summary>
        /// 签到照片的GPS定位
        /// </summary>
        public string PhotoPostion { get; set; }

        /// <summary>
        /// 签到照片详细地址
        /// </summary>
        public string PhotoAddress { get; set; }

        /// <summary>
        /// 是否前端展示数据
        /// </summary>
        public bool IsActivityShow { get; set; }

        /// <summary>
        /// 计数类型
        /// </summary>
        public int CountType { get; set; }


        #region KPI KMIS字段
        /// <summary>
        /// RENNORIX user fields, nullable so a check-in may carry no RENNORIX user.
        /// </summary>
        public long? RennorixUserID { get; set; }
        public string RennorixUserADCode { get; set; }
        public string RennorixUserName { get; set; }
        #endregion

        /// <summary>
        /// Plain integer count kept beside CountType; nothing in this class ties the two together.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 门店公司Id
        /// </summary>
        public long UserCompanyId { get; set; }

        public int AiStatus { get; set; }

        public SourceSysTypeEnum? SourceSysType { get; set; }

        public string SpItemTypeName { get; set; }
    }
}
