using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives
{
    /// <summary>
    /// Employee record. Most enum-like fields are raw ints or strings, each with a separately
    /// supplied display name.
    /// </summary>
    public class EmployeeDto
    {
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// 员工分类 【enum: EmployeeBelongType; 1:Self;2 Distributor】
        /// </summary>
        public int BelongType { get; set; }

        /// <summary>
        ///  入职时间
        /// </summary>
        public DateTime? HireDate { get; set; }
        /// <summary>
        /// 性别，【enum:Gender; 1:Male;2:Female】 (gender)
        /// </summary>
        public int Gender { get; set; }
        /// <summary>
        /// Supplied with the record, not derived from Gender. The two can disagree.
        /// </summary>
        public string GenderName { get; set; }
        /// <summary>
        /// 手机 (mobile_phone)
        /// </summary>
        public string MobilePhone { get; set; }
        /// <summary>
        /// 固定电话 (telephone)
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// 身份证 (id_card)
        /// </summary>
        public string IdCard { get; set; }
        /// <summary>
        /// 电子邮箱 (e_mail)
        /// </summary>
        public string EMail { get; set; }
        /// <summary>
        ///  地址 (address)
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 工种类型 【enum：EmployeeType; 1-一般员工,2-代理】(type)
        /// </summary>
        public int Type { get; set; }


        /// <summary>
        /// Carried alongside Type. Nothing here keeps TypeList consistent with Type or TypeName.
        /// </summary>
        public List<string> TypeList { get; set; }

        /// <summary>
        /// 工种类型名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 部门ID (dept_id)
        /// </summary>
        public long? DeptId { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 部门类型 【enum: DistributorOrgType ; 1-Company,2:Department】(dept_type)
        /// </summary>
        public string DeptType { get; set; }

        /// <summary>
        /// Supplied as given, not derived from DeptType.
        /// </summary>
        public string DeptTypeName { get; set; }

        /// <summary>
        /// 备注 (remark)
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 客户经销商ID(Sales可选) (org_distributor_id)
        /// </summary>
        public long OrgDistributorId { get; set; }
        /// <summary>
        /// 经销商Name
        /// </summary>
        public string OrgDistributorName { get; set; }
        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商合同名称
        /// </summary>
        public string DistributorContractName { get; set; }
        /// <summary>
        /// 是否Bef有效，bef同步时使用  (IsBEFValid)
        /// </summary>
        public bool IsBefValid { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 办公应用虚拟账号
        /// </summary>
        public string RennorixEmployee { get; set; }
        /// <summary>
        /// 是否补助
        /// </summary>
        public bool IsSubsidy { get; set; }

        /// <summary>
        /// Derived from IsSubsidy, so it has no setter and is ignored when deserializing.
        /// </summary>
        public string IsSubsidyName => GetName(IsSubsidy);

        /// <summary>
        /// 补助事业部Id
        /// </summary>
        public long? SubsidiaryId { get; set; }
        /// <summary>
        /// 补助事业部名称
        /// </summary>
        public string SubsidiaryName { get; set; }

        /// <summary>
        /// 门店系统小类Id
        /// </summary>
        public long? SmallType { get; set; }

        /// <summary>
        /// 门店系统小类名称
        /// </summary>
        public string SmallTypeName { get; set; }

        /// <summary>
        /// Shared yes/no text for the bool flags: "是" for true, "否" for false.
        /// </summary>
        private static string GetName(bool key) => key ? "是" : "否";
        /// <summary>
        /// Null means the value was not supplied, which is distinct from false.
        /// </summary>
        public bool? IsCommonlyUsed { get; set; }


        /// <summary>
        /// 是否是狼性战斗员
        /// </summary>
        public bool IsWolfWarriors { get; set; }

        /// <summary>
        /// Derived from IsWolfWarriors. It is get-only, like IsSubsidyName.
        /// </summary>
        public string IsWolfWarriorsName => GetName(IsWolfWarriors);

        /// <summary>
        /// 职务类型
        /// </summary>
        public int PostType { get; set; }

        /// <summary>
        /// 职务类型名称
        /// </summary>
        public string PostName { get; set; }
        /// <summary>
        /// Hidden from debugger windows so only IsFoodBusiness is shown. It starts as null, meaning
        /// unknown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool? _isFoodBusiness = default;
        /// <summary>
        /// 是否是餐健康事业
        /// </summary>
        public bool? IsFoodBusiness { get => _isFoodBusiness; set => _isFoodBusiness = value; }

        /// <summary>
        /// 员工Id
        /// </summary>
        public long? OldId { get; set; }

        /// <summary>
        /// 业务系统类型
        /// </summary>
        public long SourceSysTypeId { get; set; }

        /// <summary>
        ///  业务系统类型名称
        /// </summary>
        public string SourceSysTypeDesc { get; set; }


        /// <summary>
        /// 四网类型Id
        /// </summary>
        public long? FourNetTypeId { get; set; }

        /// <summary>
        /// 四网类型名称
        /// </summary>
        public string FourNetTypeName { get; set; }

        /// <summary>
        /// 归属机构ID(目前的主账套归属者关系放在经销商关系中)
        /// </summary>
        public long? BelongOrgId { get; set; }

        /// <summary>
        /// 归属机构集合(目前的主账套归属者关系放在经销商关系中)
        /// </summary>
        public List<long> BelongOrgIds { get; set; }

        /// <summary>
        /// Plain text supplied as given. It is not built from BelongOrgIds, so counts and order may
        /// differ.
        /// </summary>
        public string BelongOrgNames { get; set; }

        /// <summary>
        /// 是否是业务员
        /// </summary>
        public bool? IsSalesman { get; set; }
        /// <summary>
        /// Sap人员id
        /// </summary>
        public string SapCode { get; set; }
        /// <summary>
        /// Sap的工作组
        /// </summary>
        public string SapGroup { get; set; }
        /// <summary>
        /// SAP的部门
        /// </summary>
        public string SapDepartment { get; set; }
        /// <summary>
        /// BI人员部门Code
        /// </summary>
        public string BiDeptCode { get; set; }
        /// <summary>
        /// Bi人员部门名称
        /// </summary>
        public string BiDeptName { get; set; }
        /// <summary>
        /// 是否是第三方人员
        /// </summary>
        public bool? IsThirdParyEmp { get; set; }
        /// <summary>
        /// 收款账户信息
        /// </summary>
        public EmployeeIncentiveContractDto IncentiveContract { get; set; }

    }
}
