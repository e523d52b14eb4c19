/*
 * Request payload for creating a customer; CustomerCpUpdateDto derives from it to add update-only
 * fields. It extends CustomerBaseInfo and overrides ChannelTypeId and StandardCustomerId as
 * read-only pass-throughs to CustChannelTypeId and StdCustId. Any base-class code that reads those
 * two members therefore sees the values set here. Newtonsoft.Json attributes control the wire name
 * of the address list, and two regions group the map POI fields and the standard-customer
 * attributes.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Non-nullable id and number members default to 0 and flags to false when a caller leaves them
    /// unset. Reference members such as lists and nested DTOs stay null.
    /// </summary>
    public class CustomerCpCreateDto : CustomerBaseInfo
    {
        public bool IsWelnoto { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// Backs the ChannelTypeId override below, so the two values can never differ. Setting this
        /// property is the only way to change ChannelTypeId on this type.
        /// </summary>
        public long CustChannelTypeId { get; set; }
        /// <summary>
        /// MIS系统渠道类型Id
        /// </summary>
        public override long ChannelTypeId =>  CustChannelTypeId;
        public long CustTypeId { get; set; }
        public long CustGroupId { get; set; }
        public long CustDefinedTypeId { get; set; }
        public long BussLineId { get; set; }
        public long RefBranchId { get; set; }
        public string Remark { get; set; }
        public string YdsCustId { get; set; }
        public int SourceSysType { get; set; }
        public string Contactor { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string DeliveryAddress { get; set; }
        /// <summary>
        /// 收货联系人
        /// </summary>
        public string DeliveryContactor { get; set; }
        /// <summary>
        /// 收货电话
        /// </summary>
        public string DeliveryTelephone { get; set; }
        /// <summary>
        /// With Newtonsoft.Json, this list is read and written under the JSON name
        /// CustomerAddresses, not CustAddress. Renaming the C# property leaves the wire format
        /// unchanged, but changing the attribute changes it.
        /// </summary>
        [JsonProperty("CustomerAddresses")]
        public List<CustomerAddressDto> CustAddress { get; set; }
        /// <summary>
        /// Null unless assigned, like the other list members of this class.
        /// </summary>
        public List<CustomerPhotoDto> CustomerPhotos { get; set; }
        public long RegionId { get; set; }
        public string RegionFullPath { get; set; }
        public string RegionFullName { get; set; }
        /// <summary>
        /// 价格体系
        /// </summary>
        public long PriceSetId { get; set; }
        public decimal TakeArea { get; set; }
        public long ParentCustId { get; set; }

        public decimal OilShelfNum { get; set; }
        public decimal OilGroundPromotion { get; set; }
        public int IndependentCheckstand { get; set; }
        public long CustomerSystemId { get; set; }
        /// <summary>
        /// A list of relation DTOs, left null when the caller supplies none.
        /// </summary>
        public List<CustomerEmployeeRelDto> CustomerEmployeesRels { get; set; }
        public string OpenBankName { get; set; }
        public string BankNo { get; set; }
        public string TaxNo { get; set; }
        public string LicenseNo { get; set; }
        /// <summary>
        /// A nested credit object. It is null unless the caller builds one.
        /// </summary>
        public CustomerCreditDto CustomerCredit { get; set; }
        /// <summary>
        /// 是否代送
        /// </summary>
        public bool IsValetDelivery { get; set; }
        /// <summary>
        /// 代送客户
        /// </summary>
        public long ProxyDeliveryCustomerId { get; set; }
        public long CustIndustryId { get; set; }
        /// <summary>
        /// 专用渠道的经销户Id
        /// </summary>
        public long SpecChannelDistributorId { get; set; }
        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long StdCustId { get; set; }

        /// <summary>
        /// 标准客户名称
        /// </summary>
        public string StdCustName { get; set; }
        
        /// <summary>
        /// A numeric id, kept separate from the string AMapCustId and AMapPoiId members in the map
        /// region below.
        /// </summary>
        public long AmapId { get; set; }
        /// <summary>
        /// 标准客户Id
        /// </summary>
        public override long StandardCustomerId => StdCustId;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// Nullable like CreateTime, so an unset timestamp is sent as null rather than a default
        /// date.
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }


        #region 高德POI相关
        /// <summary>
        /// The map region stores its ids as strings and its coordinates as nullable doubles, so
        /// missing coordinates stay null instead of 0.
        /// </summary>
        public string AMapCustId  { get; set; }//高德客户ID
        public string AmapOperateAddress  { get; set; }//高德客户实际经营地址
        public double? AmapOperateLongitude  { get; set; }//高德客户实际经营坐标精度
        public double? AmapOperateLatitude  { get; set; }//高德客户实际经营坐标纬度
        public int? StoreType  { get; set; }//门店类型
        public string AMapPoiId  { get; set; }
        public string UnAssReason { get; set; }
        public string UnAssRemark { get; set; }
        /// <summary>
        /// A nested map POI customer object, null unless assigned.
        /// </summary>
        public AmapPoiCustomerDto AmapPoiCustomer { get; set; }
        public int AmapOperateType { get; set; }//处理方式
        public int AmapOriginStatus { get; set; }//穿透前高德核实状态
        #endregion


        #region 标准客户属性
        /// <summary>
        /// 客群属性
        /// </summary>
        public string StdCustFarmersMarketAttr { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string StdCustInvestType { get; set; }

        /// <summary>
        /// 一级分类
        /// </summary>
        public string StdCustClassification { get; set; }

        /// <summary>
        /// 二级分类
        /// </summary>
        public string StdCustVisitFrequency { get; set; }
        /// <summary>
        /// 属性1
        /// </summary>
        public string Attribute1 { get; set; }
        /// <summary>
        /// 属性2
        /// </summary>
        public string Attribute2 { get; set; }

        /// <summary>
        /// 是否是输送带客户
        /// </summary>
        public bool IgnoreValidation { get; set; } = false;

        #endregion
    }
}
