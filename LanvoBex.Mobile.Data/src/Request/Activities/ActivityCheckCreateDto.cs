using LanvoBex.Mobile.Data.Models.Activities;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Activities
{
    /// <summary>
    /// 示例查看创建对象
    /// </summary>
    public class ActivityCheckCreateDto
    {
        /// <summary>
        /// Id of the check record.
        /// </summary>
        public long Id { get; set; }
        public long BranchId { get; set; }
        public long DistributorId { get; set; }
        /// <summary>
        /// 经销商协议Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 公司代码
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 陈列照片ID
        /// </summary>
        public long PhotoCheckResultID { get; set; }
        /// <summary>
        /// 单据类型ID
        /// </summary>
        public long BillTypeID { get; set; }
        /// <summary>
        /// 单据ID
        /// </summary>
        public long TableBillID { get; set; }
        /// <summary>
        /// 销售店类型1：客户2：标准门店3：标准客户
        /// </summary>
        public long ShopType { get; set; }
        /// <summary>
        ///  销售店ID
        /// </summary>
        public long ShopID { get; set; }
        /// <summary>
        /// 销售店代码
        /// </summary>
        public string ShopCode { get; set; }
        /// <summary>
        ///销售店名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public long UserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 用户账号
        /// </summary>
        public string UserAccount { get; set; }
        /// <summary>
        ///用户职位
        /// </summary>
        public string UserTypeName { get; set; }
        /// <summary>
        /// 考察时间
        /// </summary>
        public DateTime CheckTime { get; set; }
        /// <summary>
        /// 考察方式1：图片考察2：问卷考察
        /// </summary>
        public int CheckType { get; set; }
        /// <summary>
        /// 考察状态枚举：
        /// 1：考察完成2：考察失败3：新店考察4：维护定位
        /// </summary>
        public int CheckStatus { get; set; }
        /// <summary>
        ///其他原因内容
        /// </summary>
        public string CheckStatusDesc { get; set; }
        /// <summary>
        /// 考察备注
        /// </summary>
        public string CheckRemark { get; set; }
        /// <summary>
        /// 标准门店ID
        /// </summary>
        public long? StandardShopID { get; set; }
        /// <summary>
        /// 标准门店编码
        /// </summary>
        public string StandardShopCode { get; set; }
        /// <summary>
        /// 标准门店名称
        /// </summary>
        public string StandardShopName { get; set; }
        /// <summary>
        /// 是否定位正常
        /// </summary>
        public bool IsPostionNormal { get; set; }
        /// <summary>
        ///店铺定位
        /// </summary>
        public string ShopPostion { get; set; }
        /// <summary>
        /// 店铺地址
        /// </summary>
        public string ShopAddress { get; set; }
        /// <summary>
        /// 照片定位
        /// </summary>
        public string PhotoPostion { get; set; }
        /// <summary>
        ///照片地址
        /// </summary>
        public string PhotoAddress { get; set; }
        /// <summary>
        /// APP是否展示
        /// </summary>
        public bool IsActivityShow { get; set; }
        /// <summary>
        /// 计数类型-排重条件1：全部数据排重，2：分销商排重，3：分销商协议排重，4：门店排重，5：组织机构（不需排重）
        /// </summary>
        public int CountType { get; set; }
        /// <summary>
        ///考察照片集合
        /// </summary>
        public List<ActivityCheckPhotoDto> Photos { get; set; }

        /// <summary>
        /// 用户主数据公司ID
        /// </summary>
        public long UserCompanyId { get; set; }
        /// <summary>
        /// ActivityCode, ErrorMsg and SourceSysType have no defaults; SourceSysType stays null when
        /// not set.
        /// </summary>
        public string ActivityCode { get; set; }
        public string ErrorMsg { get; set; }
        public SourceSysTypeEnum? SourceSysType { get; set; }

        //免拜访检查
        public bool SkipVisitCheck { get; set; } = false;
    }
}
