using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Activities
{
    /// <summary>
    /// One display check with its shop, user, photo and AI status, as returned by the back-end
    /// service.
    /// </summary>
    public class ActivityCheckDto
    {
        /// <summary>
        /// Primary key of the check; 0 when absent.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 经销商ID
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 录入客户id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 录入客户名称
        /// </summary>
        public string DistributorName { get; set; }
        /// <summary>
        /// 录入客户合同Id
        /// </summary>
        public long DistributorContractId { get; set; }
        /// <summary>
        /// 录入客户所属公司Id 商客
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 照片检查结果id
        /// </summary>
        public long PhotoCheckResultID { get; set; }

        /// <summary>
        /// 费用类型
        /// </summary>
        public long BillTypeID { get; set; }

        /// <summary>
        /// 具体费用
        /// </summary>
        public long TableBillID { get; set; }

        /// <summary>
        /// 检查缘由（店铺类型）
        /// </summary>
        public int ShopType { get; set; }

        /// <summary>
        /// 包含未找点
        /// </summary>
        public long ShopID { get; set; }

        /// <summary>
        /// Code of the shop named by ShopID.
        /// </summary>
        public string ShopCode { get; set; }

        public string ShopName { get; set; }

        /// <summary>
        /// Id of the user who made the check.
        /// </summary>
        public long UserID { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Login account of the checking user.
        /// </summary>
        public string UserAccount { get; set; }

        public string UserTypeName { get; set; }

        /// <summary>
        /// 陈列时间
        /// </summary>
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// 检查类型
        /// </summary>
        public int CheckType { get; set; }

        /// <summary>
        /// 检查类型
        /// </summary>
        public string CheckTypeName { get; set; }

        /// <summary>
        /// 检查状态
        /// </summary>
        public int CheckStatus { get; set; }
        /// <summary>
        /// 状态描述
        /// </summary>
        public string CheckStatusDesc { get; set; }

        /// <summary>
        /// 检查备注
        /// </summary>
        public string CheckRemark { get; set; }

        /// <summary>
        /// 标杆店
        /// </summary>
        public long? StandardShopID { get; set; }

        /// <summary>
        /// Code and name of the benchmark shop; these are expected to be empty when StandardShopID
        /// is null.
        /// </summary>
        public string StandardShopCode { get; set; }

        public string StandardShopName { get; set; }

        /// <summary>
        /// 位置是否正常
        /// </summary>
        public bool IsPostionNormal { get; set; }

        /// <summary>
        /// 点位当前坐标
        /// </summary>
        public string ShopPostion { get; set; }
        /// <summary>
        /// 店铺地址
        /// </summary>
        public string ShopAddress { get; set; }


        /// <summary>
        /// 照片坐标
        /// </summary>
        public string PhotoPostion { get; set; }
        /// <summary>
        /// 照片拍摄地址
        /// </summary>
        public string PhotoAddress { get; set; }
        /// <summary>
        /// 上报活动
        /// </summary>
        public bool IsActivityShow { get; set; }

        /// <summary>
        /// 图片URL不含图片域名
        /// </summary>
        public List<ActivityCheckPhotoDto> Photos { get; set; }

        /// <summary>
        /// 标准店铺Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 检查单号
        /// </summary>
        public string ActivityBillNo { get; set; }

        /// <summary>
        /// 最终AI状态 1已审核 2待审核
        /// </summary>
        public ActivityCheckResultAiStatusEnum AiStatus { get; set; }

        /// <summary>
        /// 大排面分类
        /// </summary>
        public string SpItemTypeName { get; set; }

        /// <summary>
        /// Nullable, so a missing or unset source system stays null instead of falling back to the
        /// enum's first member.
        /// </summary>
        public SourceSysTypeEnum? SourceSysType { get; set; }

        public string SourceSysTypeName { get; set; }
    }

    /// <summary>
    /// 活动上报照片
    /// </summary>
    public class ActivityCheckPhotoDto : Local.IPhoto
    {
        /// <summary>
        /// Photo carried by an activity check, implementing Local.IPhoto. It can be referenced by
        /// PhotoKey or PhotoUrl, or carried inline as ImageBase64.
        /// </summary>
        public string PhotoKey { get; set; }

        public string PhotoUrl { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Inline image content as a Base64 string; it can be large, so keep it empty when a URL or
        /// key is enough.
        /// </summary>
        public string ImageBase64 { get; set; }

        /// <summary>
        /// Defaults to 0 when neither the sender nor the JSON sets it.
        /// </summary>
        public int Type { get; set; } = 0;
    }
}
