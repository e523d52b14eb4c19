using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 员工表
    /// </summary>
    [Table("employee")]
    public class EmployeeEntity : BaseEntity<long>
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 所属类型
        /// </summary>
        public int BelongType { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int Gender { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCard { get; set; }

        /// <summary>
        /// 身份证后四位
        /// </summary>
        public string IdCardLast { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string EMail { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 入职日期
        /// </summary>
        public DateTime? HireDate { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public long? DeptId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 机构分销商
        /// </summary>
        public long OrgDistributorId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// Company the employee belongs to; employee rows are stored alongside distributor and
        /// contract ids for scoping.
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 现在都是从附属网点获取
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// 提供给售点端的需求
        /// (主数据来源 客户员工管理)
        /// 数据冗余至此提供给自助订货端进行判断
        /// </summary>
        public bool IsSubsidy { get; set; }

        /// <summary>
        /// 公海工号人员(KS9申请)2023-10-08
        /// </summary>
        public string RennorixEmployee { get; set; }

        /// <summary>
        /// 人员附属机构ID
        /// </summary>
        public long? SubsidiaryId { get; set; }

        /// <summary>
        /// 下属类型(2023-11-18需求)
        /// </summary>
        public long? SmallType { get; set; }

        /// <summary>
        /// 来源系统类型Id,和客户列表返回的CustomerDto中SourceType一致
        /// </summary>
        public long SourceSysTypeId { get; set; }

        public string SapCode { get; set; }

        /// <summary>
        /// 员工岗位值编码
        /// </summary>
        public string LovValue { get; set; }
    }
}
