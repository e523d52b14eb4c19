using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount
{
    /// <summary>
    /// This is the shared base for key-account customers. It is abstract, so deserialize into a
    /// subclass such as CustomerKvDto or KaCondimentDto. New instances start with IsValid true and
    /// KACustomerConsProds as an empty list. BusinessVolume is double here, while
    /// CommerceCustomerDto uses int, so copying between them needs a conversion. Latitude,
    /// Longitude and Distance are null when unknown rather than 0.
    /// </summary>
    public abstract class KeyAccountCustomerBase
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
        /// 默认员工Id  
        /// </summary>
        public long DefaultEmpId { get; set; }
        /// <summary>
        /// 默认员工名称 
        /// </summary>
        public string DefaultEmpName { get; set; }
        /// <summary>
        /// 销售员
        /// </summary>
        public string EmpNames { get; set; }
        /// <summary>
        /// 所属办事处Id  
        /// </summary>
        public long OrgId { get; set; }
        /// <summary>
        /// 所属办事处名称 
        /// </summary>
        public string OrgName { get; set; }
        /// <summary>
        /// 是否联营  
        /// </summary>
        public bool IsConsociation { get; set; }
        /// <summary>
        /// 是否联营名称 
        /// </summary>
        public string IsConsociationName { get; set; }
        /// <summary>
        /// 客户地址   
        /// </summary>
        public string CustAddress { get; set; }
        /// <summary>
        /// 企业体量  
        /// </summary>
        public double BusinessVolume { get; set; }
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
        public bool IsValid { get; set; } = true;
        /// <summary>
        /// 是否启用名称 
        /// </summary>
        public string IsValidName { get; set; }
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
        /// 备注   
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 创建人Id  
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间  
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改人Id  
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间  
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 创建人名称 
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改人名称 
        /// </summary>
        public string ModifyUserName { get; set; }

        /// <summary>
        /// 纬度   
        /// </summary>
        public double? Latitude { get; set; }
        /// <summary>
        /// 经度   
        /// </summary>
        public double? Longitude { get; set; }
        /// <summary>
        /// 距离   
        /// </summary>
        public double? Distance { get; set; }

        /// <summary>
        /// This has no initializer, so it stays null, as does the employee list below, unless the
        /// payload fills it. The product list below starts empty, but it becomes null if the
        /// payload sends null for it.
        /// </summary>
        public List<CustomerPhotoDto> KACustomerPhotoDtos { get; set; }

        //已存在的员工列表
        public List<KAEmployeeDto> KACustomerEmployeeRlsDto { get; set; }

        //产品类型，经销商需要多选，用逗号分隔开
        public List<Kacustomerconsprod> KACustomerConsProds { get; set; } = new List<Kacustomerconsprod>();
    }
}
