using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Commerce
{
    /// <summary>
    /// This is not derived from KeyAccountCustomerBase, although it shares many fields with it.
    /// BusinessVolume is int here rather than double, and its lists have no initializers, so they
    /// are null unless the payload fills them.
    /// </summary>
    public class CommerceCustomerDto 
    {

        /// <summary>
        /// 客户id  
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 客户名称 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 客户编码  
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 客户类型Id  
        /// </summary>
        public string CustType { get; set; }
        /// <summary>
        /// 客户类型 
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// 客户简称   
        /// </summary>
        public string ShortName { get; set; }

  
        /// <summary>
        /// 是否联营  
        /// </summary>
        public bool IsConsociation { get; set; }
       
        /// <summary>
        /// 客户地址   
        /// </summary>
        public string CustAddress { get; set; }
       
        /// <summary>
        /// 企业体量  
        /// </summary>
        public int BusinessVolume { get; set; }
        /// <summary>
        /// 负责人姓名  
        /// </summary>
        public string BossName { get; set; }
        /// <summary>
        /// 开发人姓名  
        /// </summary>
        public string DevName { get; set; }
        /// <summary>
        /// 采购人姓名 
        /// </summary>
        public string PurchaseName { get; set; }
        /// <summary>
        /// 采购人电话 
        /// </summary>
        public string PurchasePhone { get; set; }
        /// <summary>
        /// 企业简介   
        /// </summary>
        public string EnterpriseIntro { get; set; }
        /// <summary>
        /// 客户所属餐饮大渠道  
        /// </summary>
        public string Affiliation { get; set; }
        /// <summary>
        /// 客户所属餐饮大渠道 
        /// </summary>
        public string AffiliationName { get; set; }
        /// <summary>
        /// 合作类型
        /// </summary>
        public string CooperationType { get; set; }
        /// <summary>
        /// 合作类型名称
        /// </summary>
        public string CooperationTypeName { get; set; }
        /// <summary>
        /// 有无合作产品 
        /// </summary>
        public string RrecommendProd { get; set; }
        /// <summary>
        /// 是否启用   
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 最后一次拜访id 
        /// </summary>
        public long? VisitId { get; set; }
        /// <summary>
        /// 最后拜访时间  
        /// </summary>
        public DateTime? VisitTime { get; set; }
        /// <summary>
        /// 最近两个月拜访次数 
        /// </summary>
        public int VisitCount { get; set; }
        /// <summary>
        /// 最近两个月活动次数 
        /// </summary>
        public int ActivityCount { get; set; }
        /// <summary>
        /// 经度   
        /// </summary>
        public double? Longitude { get; set; }
        /// <summary>
        /// 纬度   
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// 地理编码   
        /// </summary>
        public string GeoHashCode { get; set; }

        /// <summary>
        /// 距离
        /// </summary>
        public double? Distance { get; set; }

        /// <summary>
        /// 备注   
        /// </summary>
        public string Remark{get ;set;}
        /// <summary>
        /// Unlike the shared base, this starts null rather than empty.
        /// </summary>
        public List<Kacustomerconsprod> KACustomerConsProds { get; set; }
        public List<CustomerPhotoDto> KACustomerPhotoDtos { get; set; }
        public List<KAEmployeeDto> KACustomerEmployeeRlsDto { get; set; }

        /// <summary>
        /// This defaults to Commerce, and a value in the payload replaces it.
        /// </summary>
        public EmployeeCustomerType BusinessDept { get; set; } = EmployeeCustomerType.Commerce;

        #region 地理位置
        /// <summary>
        /// 远期专有
        /// </summary>
        public string DistrictName { get; set; }
        /// <summary>
        /// 远期专有
        /// </summary>
        public string CityPhone { get; set; }
        /// <summary>
        /// 远期专有
        /// </summary>
        public string CategoryPhone { get; set; }
        /// <summary>
        /// 远期专有
        /// </summary>
        public string DistrictPhone { get; set; }

        //地理位置界面没有下列属性
        public long? RegionId { get; set; }
        /// <summary>
        /// The region fields are strings except RegionId. FullRegionId is text, not a long.
        /// </summary>
        public string RegionFullName { get; set; }
        public string FullRegionId { get; set; }
        public string FullRegionName { get; set; }
        #endregion
    }
}
