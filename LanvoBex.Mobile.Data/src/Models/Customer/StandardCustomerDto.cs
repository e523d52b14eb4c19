using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 标准客户信息
    /// </summary>
    public class StandardCustomerDto
    {
        /// <summary>
        /// 标准客户标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 标准客户编码
        /// </summary>
        public string StandardCustomerCode { get; set; }
        /// <summary>
        /// 业务客户名称
        /// </summary>
        public string StandardCustomerName { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string Org { get; set; }
        /// <summary>
        /// 部门标识
        /// </summary>
        public long OrgId { get; set; }
        /// <summary>
        /// 分公司
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// 分公司标识
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 业务线标识，10：油脂业务线
        /// </summary>
        public long BussLineId { get; set; }

        /// <summary>
        /// BussLineCode is stored next to BussLineId with no derivation between them, so the two
        /// can disagree if only one is set. Unlike StandardCustomerDetailDto, this class has no
        /// ICpCustomerDto mapping: CustomerId, CustomerCode and CustomerName are plain stored
        /// fields, independent of Id and StandardCustomerCode.
        /// </summary>
        public string BussLineCode { get; set; }

        /// <summary>
        /// 标准客户渠道
        /// </summary>
        public string StandardCustomerChannel { get; set; }
        /// <summary>
        /// 标准客户渠道Id
        /// </summary>
        public long StandardCustomerChannelId { get; set; }
        /// <summary>
        /// 标准客户类型
        /// </summary>
        public string StandardCustomerType { get; set; }
        /// <summary>
        /// 标准客户类型Id
        /// </summary>
        public long StandardCustomerTypeId { get; set; }
        /// <summary>
        /// 等级Id
        /// </summary>
        public long StandardCustomerLevelId { get; set; }
        /// <summary>
        /// 标准客户等级
        /// </summary>
        public string StandardCustomerLevel { get; set; }
        /// <summary>
        /// 业态Id
        /// </summary>
        public long? StandardCustomerFormatId { get; set; }
        /// <summary>
        /// 业态
        /// </summary>
        public string StandardCustomerFormat { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public decimal? Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public decimal? Latitude { get; set; }
        /// <summary>
        /// 进货店面面积
        /// </summary>
        public decimal TakeArea { get; set; }
        /// <summary>
        /// 食用油进货货架数
        /// </summary>
        public decimal OilShelfNum { get; set; }
        /// <summary>
        /// 油地面促销和箱型费用投入
        /// </summary>
        public decimal OilGroundPromotion { get; set; }
        /// <summary>
        /// 是否独立收银处（0：不是，1：是）
        /// </summary>
        public int IndependentCheckstand { get; set; }
        /// <summary>
        /// 显示地区
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// 全路径名称
        /// </summary>
        public string RegionFullName { get; set; }
        /// <summary>
        /// 路径
        /// </summary>
        public string RegionFullPath { get; set; }

        /// <summary>
        /// 地区标识
        /// </summary>
        public long RegionId { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 标准客户系统
        /// </summary>
        public string StandardCustomerSystem { get; set; }
        /// <summary>
        /// 标准客户系统标识
        /// </summary>
        public long StandardCustomerSystemId { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// Validity is held three ways that nothing here keeps in step: IsValid for the standard
        /// customer, CustomerIsValid for the customer fields below, and CustomerIsValidString as
        /// separate text. StandardCustomerSystemId is a non-nullable long here, while the detail
        /// DTO makes it nullable; when the value is absent from the data it stays 0.
        /// </summary>
        public bool IsWelnoto { get; set; }
        /// <summary>
        /// 是否本土（0：否，1：是）
        /// </summary>
        public bool IsBelongLocal { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUser { get; set; }
        /// <summary>
        /// 修改人标识
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// /省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string County { get; set; }
        /// <summary>
        /// 镇
        /// </summary>
        public string Town { get; set; }
        /// <summary>
        /// 社区
        /// </summary>
        public string Community { get; set; }


        /// <summary>
        /// 客户分组标识
        /// </summary>
        public long CustomerId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public string CustomerType { get; set; }
        /// <summary>
        /// 所属经销商
        /// </summary>
        public string CustomerDistributor { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool CustomerIsValid { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string CustomerIsValidString { get; set; }

        /// <summary>
        /// 标准市场Id
        /// </summary>
        public long StandardMarketId { get; set; }
        /// <summary>
        /// 高德(百度)标准Id
        /// </summary>
        public string AmapId { get; set; }

    }
}
