using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Account
{
    /// <summary>
    /// Payload for registering a user.
    /// </summary>
    public class RegisterRequest
    {
        /// <summary>
        /// Name and Surname are separate fields; UserName further down is the account name.
        /// </summary>
        public string Name { get; set; }
        public string Surname { get; set; }
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Defaults to false when the caller does not set it.
        /// </summary>
        public bool LockoutEnabled { get; set; }
        /// <summary>
        /// 超级管理员
        /// </summary>
        public bool IsAdmin { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public long? EmployeeId { get; set; }
        /// <summary>
        /// SAP编码
        /// </summary>
        public string SapCode { get; set; }
        /// <summary>
        /// 角色Ids
        /// </summary>
        public List<long> RoleIds { get; set; }
        /// <summary>
        /// 数据权限/规则集合
        /// </summary>
        public List<long> DataRuleIds { get; set; }
        /// <summary>
        /// Free-text remark.
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 启用域账户登录（生产环境目前不用）
        /// </summary>
        public bool? IsEnableDomainLogin { get; set; }
        /// <summary>
        /// 启用二次校验
        /// </summary>
        public bool? IsEnableDoubleCheck { get; set; }
        /// <summary>
        /// 默认机构id
        /// </summary>
        public long DefaultBranchId { get; set; }
        /// <summary>
        /// 默认机构名称
        /// </summary>
        public string DefaultBranchName { get; set; }
        /// <summary>
        /// 启用字典登录（生产环境目前不用）
        /// </summary>
        public bool? IsEnableDictionaryLogin { get; set; }
        /// <summary>
        /// 是否拥有管理教练权限
        /// </summary>
        public bool? IsManageCoach { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 所属类型
        /// </summary>
        public int? BelongType { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 验证码
        /// </summary>
        public string CaptchaCode { get; set; }
        /// <summary>
        /// 经销商协议id
        /// </summary>
        public long? DistributorContractId { get; set; }
        /// <summary>
        /// 经销商id
        /// </summary>
        public long? DistributorId { get; set; }
        /// <summary>
        /// 职能部门Id
        /// </summary>
        public long? DeptId { get; set; }
        /// <summary>
        /// 员工类型
        /// </summary>
        public string EmpType { get; set; }
       
        /// <summary>
        /// 岗位类型
        /// </summary>
        public string PostType { get; set; } 
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IdCard { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender { get; set; }
    }
}
