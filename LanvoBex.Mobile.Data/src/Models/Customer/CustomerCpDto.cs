/*
 * Extends the base customer data with display names, flags and derived views used when showing or
 * classifying a customer. CustomerName, CustomerCode and CustomerId store nothing and just forward
 * the inherited Name, Code and Id, and ChannelType casts the inherited ChannelTypeId to an enum.
 * IsFromZalnotix is computed from MobileFCCustomers rather than stored. Two attribute slots are
 * kept as parallel sets of code, name, value and type properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Request.Customer;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 共购客户Dto
    /// </summary>
    public class CustomerCpDto : CustomerCpUpdateDto, ICpCustomerDto, IBusinessCustomerDto
    {
        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long DistributorContractId { get; set; }

        /// <summary>
        /// This and the other Name fields below are display text; nothing in this class ties them
        /// to the matching ids.
        /// </summary>
        public string BranchName { get; set; }

        public string BussLineName { get; set; }

        public string BussLineCode { get; set; }

        public string CustChannelTypeName { get; set; }

        public string CustChannelTypeCode { get; set; }

        public string CustTypeName { get; set; }

        public string CustGroupName { get; set; }

        public string RegionName { get; set; }

        public string RegionFullPath { get; set; }

        public string PriceSetName { get; set; }

        public string CustomerSystemName { get; set; }

        public string ParentCustName { get; set; }

        public string SettleCustName { get; set; }

        public string CustCodeName { get; set; }

        public string GeneralWarehouseName { get; set; }
        /// <summary>
        ///  老代码流程类型多层级相关
        /// </summary>
        public long? CustomerLevelId { get; set; }
        /// <summary>
        ///  老代码流程类型多层级相关
        /// </summary>
        public string CustomerLevelName { get; set; }

        public string DisableReasonDesc { get; set; }

        public bool IsCanUpdateCustType { get; set; }

        /// <summary>
        /// decimal rather than double, so summed amounts keep exact decimal digits.
        /// </summary>
        public decimal HalfMonthlySale { get; set; }

        public bool StdExtIsValidSuccess { get; set; }

        public DateTime CreateTime { get; set; }

        public string SpecChannelDistributorName { get; set; }

        public string ProxyDeliveryCustomerName { get; set; }

        public string CustIndustryName { get; set; }
        /// <summary>
        /// 自定义类型set
        /// </summary>
        public string CustDefinedTypeName { get; set; }
        /// <summary>
        /// 分支机构和业务分支相关
        /// </summary>
        public string RefBranchName { get; set; }

      

        /// <summary>
        /// Drives IsFromZalnotix: any non-empty list makes it true.
        /// </summary>
        public List<ZalnotixCustomer> MobileFCCustomers { get; set; }

        /// <summary>
        /// Has no setter, so deserialization cannot set it; it changes only through
        /// MobileFCCustomers.
        /// </summary>
        public bool IsFromZalnotix 
        {
            get
            {
               // True only when the list holds at least one entry. A null list and an empty list
               // both count as not from Zalnotix.
               return MobileFCCustomers != null && MobileFCCustomers.Any();
            }  
        }

        /// <summary>
        /// 送货地址Id
        /// </summary>
        public long DeliveryAddressId { get; set; }

        /// <summary>
        /// 地址信息
        /// </summary>
        public AddressInfo AddressInfo { get; set; }

        /// <summary>
        /// Forwards Name each time it is read, so it always matches the current Name.
        /// </summary>
        public string CustomerName => this.Name;

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleType { get; set; }

        public CpApproveStatus Status { get; set; }

        /// <summary>
        /// Forwards Code on every read.
        /// </summary>
        public string CustomerCode => this.Code;

        /// <summary>
        /// Forwards Id on every read.
        /// </summary>
        public long CustomerId => this.Id;

        public bool IsGold { get; set; }
        /// <summary>
        /// 公价组Id
        /// </summary>
        public long? PublicPriceSetId { get; set; }

        /// <summary>
        /// 公价组名称
        /// </summary>
        public string PublicPriceSetName { get; set; }
        /// <summary>
        /// 基本信息设置相关
        /// </summary>
        public string RegionType { get; set; }

        public bool IsAutoCreateFromAmap { get; set; }

        public string StdCustFarmersMarketAttr { get; set; }
        public string StdCustInvestType { get; set; }

        public string StdCustClassification { get; set; }

        public string StdCustVisitFrequency { get; set; }

        /// <summary>
        /// Nullable; null means no standard market id was given.
        /// </summary>
        public long? StandardMarketId { get; set; }
        /// <summary>
        /// 是否门店排名
        /// </summary>
        public bool? IsShopTop { get; set; }

        /// <summary>
        /// The Attribute1 and Attribute2 properties are independent; nothing links a slot's code,
        /// name, value and type, so each is filled separately.
        /// </summary>
        public string Attribute1Code { get; set; }
        public string Attribute2Code { get; set; }
        public string Attribute1Name { get; set; }
        public string Attribute2Name { get; set; }
        public string Attribute1Value { get; set; }
        public string Attribute2Value { get; set; }

        /// <summary>
        /// Nullable, so a slot can have a code with no type.
        /// </summary>
        public CustomerAttributeType ? Attribute1Type { get; set; }
        public CustomerAttributeType? Attribute2Type { get; set; }
        /// <summary>
        /// 投诉详情 - 销售分析和搜索相关
        /// </summary>
        public CpChannelType ChannelType => (CpChannelType)this.ChannelTypeId;
       

    }
}
