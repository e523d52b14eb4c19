using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Potential
{
    /// <summary>
    /// This is not derived from KeyAccountCustomerBase, so it combines customer fields with the
    /// latest visit's fields. VisitTime, NextVisitTime and CooperationTime are not nullable here:
    /// an absent value gives DateTime.MinValue, and a JSON null makes Json.NET throw. IsPotential
    /// starts true.
    /// </summary>
    public class PotentialCustomerDto 
    {

        /// <summary>
        /// 客户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 客户类型id
        /// </summary>
        public string CustType { get; set; }
        /// <summary>
        /// 是否更新图片
        /// </summary>
        public bool IsUpdatePhoto { get; set; }

        /// <summary>
        /// This has no initializer, so it stays null unless the payload carries photos.
        /// </summary>
        public List<CustomerPhotoDto> KACustomerPhotoDtos { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 拜访类型
        /// </summary>
        public int VisitType { get; set; }
        /// <summary>
        /// 客户id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime VisitTime { get; set; }
        /// <summary>
        /// 拜访内容描述
        /// </summary>
        public string VisitDescribe { get; set; }
        /// <summary>
        /// 活动内容描述
        /// </summary>
        public string ActivityDescribe { get; set; }
        /// <summary>
        /// 竞品说明描述
        /// </summary>
        public string CompeteDescribe { get; set; }
        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime NextVisitTime { get; set; }
        /// <summary>
        /// 信息来源
        /// </summary>
        public string InfoChannel { get; set; }
        /// <summary>
        /// 合作时间
        /// </summary>
        public DateTime CooperationTime { get; set; }
        /// <summary>
        /// 受访人姓名
        /// </summary>
        public string RespondentName { get; set; }
        /// <summary>
        /// 受访人职位
        /// </summary>
        public string RespondentRole { get; set; }

        /// <summary>
        /// 是否关键人
        /// </summary>
        public bool IsCrux { get; set; }
        /// <summary>
        /// 关键人名称
        /// </summary>
        public string CruxName { get; set; }
        /// <summary>
        /// 关键人职位
        /// </summary>
        public string CruxRole { get; set; }
        /// <summary>
        /// 关键人联系电话
        /// </summary>
        public string CruxPhoneNum { get; set; }

        /// <summary>
        /// 拜访图片集合
        /// </summary>
        public List<VisitOrActivePhoto> KACustVisitPhotos { get; set; }

        /// <summary>
        /// 是否是潜在客户，和KaCustomerDto的区别
        /// </summary>
        public bool IsPotential { get; set; } = true;

        /// <summary>
        /// A customer with no visit arrives without VisitTime, which leaves DateTime.MinValue. For
        /// example, a default instance gives false, while any real visit date gives true.
        /// </summary>
        public bool HasVisit => VisitTime != DateTime.MinValue;
    }


    /// <summary>
    /// This is the update form of a potential customer. Its names differ from PotentialCustomerDto
    /// (CustTypeId against CustType, CustName against Name), so copying between them must map the
    /// fields by hand. Its dates are nullable, so HasVisit-style MinValue checks do not apply here;
    /// test HasValue instead.
    /// </summary>
    public class PotentialCustomerUpdateDto
    {
        /// <summary>
        /// This is null unless it is set, the same as the photo list in PotentialCustomerDto.
        /// </summary>
        public List<CustomerPhotoDto> KACustomerPhotoDtos { get; set; }
        /// <summary>
        /// 客户id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// 客户类型id
        /// </summary>
        public string CustTypeId { get; set; }
        /// <summary>
        /// 客户类型名称
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// This is the customer name. It matches Name in PotentialCustomerDto.
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime? VisitTime { get; set; }
        /// <summary>
        /// 员工id
        /// </summary>
        public long EmpId { get; set; }
        /// <summary>
        /// 员工编码
        /// </summary>
        public string EmpCode { get; set; }
        /// <summary>
        /// 员工名称
        /// </summary>
        public string EmpName { get; set; }
        /// <summary>
        /// 渠道代表部门id
        /// </summary>
        public long OrgId { get; set; }
        /// <summary>
        /// 组织名称
        /// </summary>
        public string OrgName { get;  set; }
        /// <summary>
        /// 拜访说明
        /// </summary>
        public string VisitDescribe { get; set; }
        /// <summary>
        /// 活动描述
        /// </summary>
        public string ActivityDescribe { get; set; }
        /// <summary>
        /// 拜访给回函数
        /// </summary>
        public int VisitReplyCount { get; set; }
        /// <summary>
        /// 活动回复数
        /// </summary>
        public int ActivityReplyCount { get; set; }
        /// <summary>
        /// 竞品说明
        /// </summary>
        public string CompeteDescribe { get; set; }
        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }
        /// <summary>
        /// 信息来源
        /// </summary>
        public string InfoChannel { get; set; }
        /// <summary>
        /// 合作时间
        /// </summary>
        public DateTime? CooperationTime { get; set; }
        /// <summary>
        /// 是否合作
        /// </summary>
        public bool IsCooperation { get; set; }
        /// <summary>
        /// 受访人姓名
        /// </summary>
        public string RespondentName { get; set; }
        /// <summary>
        /// 受访人职位
        /// </summary>
        public string RespondentRole { get; set; }
        /// <summary>
        /// 是否关键人
        /// </summary>
        public bool IsCrux { get; set; }
        /// <summary>
        /// This is display text paired with IsCrux. It is not derived from IsCrux, so both must be
        /// set together.
        /// </summary>
        public string IsCruxName { get; set; }
        /// <summary>
        /// 关键人姓名
        /// </summary>
        public string CruxName { get; set; }
        /// <summary>
        /// 关键人职位
        /// </summary>
        public string CruxRole { get; set; }
        /// <summary>
        /// 关键人电话
        /// </summary>
        public string CruxPhoneNum { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 创建人id
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 修改人id
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 创建人名称
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改人名称
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public long Id { get; set; }

       
    }
}
