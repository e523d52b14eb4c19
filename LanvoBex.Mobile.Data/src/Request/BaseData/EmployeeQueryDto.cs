/*
 * Employee filter over ids, names, codes, distributors, departments, companies, customers, types
 * and hire dates; many criteria come in both single and list forms, and IsQueryOrg is the only
 * field with a non-default starting value, true.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class EmployeeQueryDto
    {
        /// <summary>
        ///     不等于字典[经销商员工姓名]
        /// </summary>
        public List<string> DistributorEmpNames { get; set; }

        /// <summary>
        ///     不等于字典[员工姓名]
        /// </summary>
        public List<string> EmpNames { get; set; }

        public List<long> Ids { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        ///     所属经销商ID 根据员工的所属机构（价格匹配，小二属于经销商员工），或者客户职能部门（配送/备货）传入
        /// </summary>
        public long? OrgDistributorId { get; set; }

        /// <summary>
        /// List form of OrgDistributorId; both can be set, and this class does not make one
        /// override the other.
        /// </summary>
        public List<long> OrgDistributorIds { get; set; }

        /// <summary>
        ///     客户职能部门id
        /// </summary>
        public long? DeptId { get; set; }

        /// <summary>
        /// List form of DeptId, held separately from the single value.
        /// </summary>
        public List<long> DeptIds { get; set; }

        /// <summary>
        ///     筛选的员工类型
        /// </summary>
        public List<int> TypeList { get; set; }

        /// <summary>
        ///     是否查询系统经销商，默认值：true
        /// </summary>
        public bool IsQueryOrg { get; set; } = true;
        /// <summary>
        /// Nullable with no default, unlike IsValid in DepartmentQueryDto and CustomerTypeQueryDto,
        /// which start as true.
        /// </summary>
        public bool? IsValid { get; set; }
        public bool IsLoadDistributor { get; set; }
        public long? BranchId { get; set; }
        public string NameOrCode { get; set; }
        public string SelectName { get; set; }
        public long? CompanyId { get; set; }
        public int? BelongType { get; set; }
        public bool? IsSubsidy { get; set; }
        /// <summary>
        /// With EndHireDate it gives a hire date range, and either end can stay null.
        /// </summary>
        public DateTime? BeginHireDate { get; set; }
        public DateTime? EndHireDate { get; set; }

        public bool IsGoupDataFilter { get; set; }
        /// <summary>
        /// Plain bool, false unless the caller sets it.
        /// </summary>
        public bool IsMobile { get; set; }
        /// <summary>
        /// 关联的客户Id
        /// </summary>
        public long? CustomerId { get; set; }

        /// <summary>
        /// 关联的客户Id
        /// </summary>
        public List<long> CustomerIds { get; set; }

        /// <summary>
        /// Free-text keyword, kept separate from NameOrCode and SelectName.
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 公司Ids
        /// </summary>
        public List<long> CompanyIds { get; set; }

        public bool? IsCommonlyUsed { get; set; }
        public bool? IsWolfWarriors { get; set; }
        /// <summary>
        /// Post types as integers, like TypeList.
        /// </summary>
        public List<int> PostTypes { get; set; }
    }
}
