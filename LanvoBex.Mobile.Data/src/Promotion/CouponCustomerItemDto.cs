using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Promotion
{
    /// <summary>
    /// Customer row used when issuing coupons; the id comes from BaseDto&lt;long&gt;.
    /// </summary>
    public class CouponCustomerItemDto : Models.BaseDto<long>
    {
        #region 基础
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 业务线Id
        /// </summary>
        public long BussLineId { get; set; }
        /// <summary>
        /// 业务线名称
        /// </summary>
        public string BussLineName { get; set; }
        /// <summary>
        /// 渠道类型Id
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 客户类型Id
        /// </summary>
        public long CustTypeId { get; set; }

        /// <summary>
        /// 客户细分类型Id
        /// </summary>
        public long CustSmallTypeId { get; set; }
        /// <summary>
        /// Display name that goes with CustSmallTypeId.
        /// </summary>
        public string CustSmallTypeName { get; set; }
        /// <summary>
        /// 客户子类Id
        /// </summary>
        public long CustTinyTypeId { get; set; }
        /// <summary>
        /// 客户子类
        /// </summary>
        public string CustTinyTypeName { get; set; }
        /// <summary>
        /// 价格套
        /// </summary>
        public long PriceSetId { get; set; }
        /// <summary>
        /// 机构
        /// </summary>
        public long CompBranchId { get; set; }
        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 经销商协议Id
        /// </summary>
        public long DistributorContractId { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 地址类型
        /// </summary>
        public long AddrTypeId { get; set; }
        /// <summary>
        /// 机构
        /// </summary>
        public string CompBranchName { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public string CustTypeName { get; set; }
        /// <summary>
        /// 价格套
        /// </summary>
        public string PriceSetName { get; set; }
        /// <summary>
        /// 积分码
        /// </summary>
        public string PinCode { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public string CustChannelTypeName { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string CustContactor { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string CustAddr { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ContactTel { get; set; }
        /// <summary>
        /// 所属人
        /// </summary>
        public string CustEmpNames { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// 距离
        /// </summary>
        public double? Distance { get; set; }
        /// <summary>
        /// 照片路径
        /// </summary>
        public string PhotoPath { get; set; }
        /// <summary>
        /// 照片完整链接
        /// </summary>
        public string FullPhotoPath { get; set; }
        /// <summary>
        /// 新增渠道
        /// </summary>
        public int SourceSysTypeId { get; set; }
        /// <summary>
        /// 新增渠道
        /// </summary>
        public string SourceSysTypeName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否允许评价拜访
        /// </summary>
        public bool? IsShowReply { get; set; }
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool IsWelnoto { get; set; }
        /// <summary>
        /// 位置信息
        /// </summary>
        public string GeoHashCode { get; set; }
        /// <summary>
        /// 机构Id
        /// </summary>
        public long OrgId { get; set; }
        /// <summary>
        /// 销售区域 区域全称
        /// </summary>
        public string RegionFullPath { get; set; }

        /// <summary>
        /// Customer group id; it is 0 when not set.
        /// </summary>
        public long CustGroupId { get; set; }
        /// <summary>
        /// 客户简称-code 
        /// </summary>
        public string SimpleName { get; set; }
        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleType { get; set; }

        /// <summary>
        /// 勾选客户原料
        /// </summary>
        public bool IsCondimentsKeyCustomer { get; set; }
        /// <summary>
        /// 是否门店
        /// </summary>
        public bool IsShop { get; set; }


        #endregion
    }


    /// <summary>
    /// 优惠券发放
    /// </summary>
    public class CouponIssueRequestDto
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 客户Id--批量发送的客户
        /// </summary>
        public List<long> CustomerIds { get; set; }

        /// <summary>
        /// 优惠券Id
        /// </summary>
        public long CouponId { get; set; }
        /// <summary>
        /// 发送人[销售员]Id
        /// </summary>
        public long SenderId { get; set; }
        /// <summary>
        /// 优惠券金额（固定金额直接取优惠券表中，随机金额则需要取它）
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 发放优惠券数量
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    /// 优惠券发放返回数据
    /// </summary>
    public class CouponIssueResultDto
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustomerId { get; set; }
        /// <summary>
        /// 优惠券Id
        /// </summary>
        public long CouponId { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
