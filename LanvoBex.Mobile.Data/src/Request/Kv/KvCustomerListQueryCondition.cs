using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Kv
{
    /// <summary>
    /// 客户查询对象
    /// </summary>
    public class KvCustomerListQueryCondition
    {
        /// <summary>
        /// 客户
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 编码或名称
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// 客户简称
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Get-only and always null, so EmpIds is never filled and Clone does not copy it.
        /// </summary>
        public List<long> EmpIds { get => null; }

        /// <summary>
        /// 客户类型 大客户类型（KA），中小客户类型（SA）
        /// </summary>
        public List<string> CustTypes { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public List<string> LovCustTypes { get; set; }

        /// <summary>
        /// 是否合作 
        /// </summary>
        public bool? IsConsociation { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 总代
        /// </summary>
        public List<long> OrgIds { get; set; }

        /// <summary>
        /// 合作方式
        /// </summary>
        public List<string> CooperationTypes { get; set; }

        /// <summary>
        /// 合作方式
        /// </summary>
        public List<string> LovCooperationTypes { get; set; }

        /// <summary>
        /// 销售层级
        /// </summary>
        public List<string> Affiliations { get; set; }

        /// <summary>
        /// 是否查拥有人员姓名
        /// </summary>
        public bool IsSetEmpNames { get; set; }

        /// <summary>
        /// 搜索客户进行关键字搜索, 对应客户名称
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public string Address { get; set; }

        /// <summary>
        /// 是否不传分页参数
        /// </summary>
        public bool IsResetSelect { get; set; }

        /// <summary>
        /// 搜索客户进行关键字搜索, 对应客户名称 搜索客户进行关键字搜索, 对应客户名称
        /// </summary>
        public bool IsMapSelect { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// 业务条线
        /// </summary>
        public int? BusinessDept { get; set; }
        
        /// <summary>
        /// 是否潜在客户
        /// </summary>
        public bool IsPotential { get; set; }

        /// <summary>
        /// 列表过滤客户 (0:可拜访天数 1:客户拜访提示 2:客户总未拜访天数 3:ka日报年度查询 4:新车列表 5:年度完成达成时间 6:月度完成达成时间 7:拜访周期 8:大单产品  9:大单达成 )
        /// </summary>
        public List<int> NextVisitTypes { get; set; }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public KvCustomerListQueryCondition Clone()
        {
            return new KvCustomerListQueryCondition()
            {
                Ids = Ids,
                CodeName = CodeName,
                ShortName = ShortName,
                CustTypes = CustTypes,
                LovCustTypes = LovCustTypes,
                IsConsociation = IsConsociation,
                IsValid = IsValid,
                OrgIds = OrgIds,
                CooperationTypes = CooperationTypes,
                LovCooperationTypes = LovCooperationTypes,
                Affiliations = Affiliations,
                IsSetEmpNames = IsSetEmpNames,
                Address = Address,
                IsResetSelect = IsResetSelect,
                IsMapSelect = IsMapSelect,
                Latitude = Latitude,
                Longitude = Longitude,
                BusinessDept = BusinessDept,
                IsPotential = IsPotential,
                NextVisitTypes = NextVisitTypes
            };
        }
    }
}
