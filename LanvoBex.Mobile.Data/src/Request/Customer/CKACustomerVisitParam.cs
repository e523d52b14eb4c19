using LanvoBex.Mobile.Data.Models.Customer;
using static LanvoBex.Mobile.Data.Models.Customer.CustomerClientTypes;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Visit record for a CKA customer. VisitType is always Visit.
    /// </summary>
    public class CKACustomerVisitParam
    {
        /// <summary>
        /// 拜访的客户
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 员工id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// Fixed to Visit so that visit and activity records can be told apart.
        /// </summary>
        public CKACustomerVAType VisitType => CKACustomerVAType.Visit;

        /// <summary>
        /// 拜访内容
        /// </summary>
        public string VisitDescribe { get; set; }

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }

        /// <summary>
        /// 被拜访人姓名
        /// </summary>
        public string RespondentName { get; set; }

        /// <summary>
        /// 被拜访人职位
        /// </summary>
        public string RespondentRole { get; set; }

        /// <summary>
        /// 是否关键
        /// </summary>
        public bool IsCrux { get; set; }

        /// <summary>
        /// 拜访图片
        /// </summary>
        public List<VisitOrActivePhoto> MobileVisitPhotos { get; set; }
        
        /// <summary>
        /// 直接录入销售(1:是，0:否) 默认是
        /// </summary>
        public bool IsWirteSaleData { get; set; }
        
        /// <summary>
        /// 签到key
        /// </summary>
        public string SigninKey { get; set; }

        /// <summary>
        /// 客诉内容
        /// </summary>
        public string ComplaintContent { get; set; }
        
        /// <summary>
        /// 是否客户客诉
        /// </summary>
        public bool HasComplaint { get; set; }
    }
}
