using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives
{
    /// <summary>
    /// Payee identity and bank details for incentive payments. The photo lists and dates stay null
    /// when absent.
    /// </summary>
    public class EmployeeIncentiveContractDto
    {
        /// <summary>
        /// 员工ID
        /// </summary>
        public long EmployeeId { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string IdCardNo { get; set; }

        /// <summary>
        /// 银行账户
        /// </summary>
        public string BankCardNo { get; set; }

        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 银行支行
        /// </summary>
        public string BankBranch { get; set; }
        /// <summary>
        /// 银行TMS编码
        /// </summary>
        public string BankTmsCode { get; set; }
        /// <summary>
        /// 开户行联行号
        /// </summary>
        public string BankCnapsCode { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// 身份证照片
        /// </summary>
        public List<EmployeeIncentiveContractPhotoDto> IdCardPhotos { get; set; }

        /// <summary>
        /// 银行卡照片
        /// </summary>
        public List<EmployeeIncentiveContractPhotoDto> BankCardPhotos { get; set; }



        /// <summary>
        /// 合同签订日期
        /// </summary>
        public DateTime? SignedOn { get; set; }

        /// <summary>
        /// 合同截至日期
        /// </summary>
        public DateTime? ExpiredOn { get; set; }

        /// <summary>
        /// 合同附件id
        /// </summary>
        public string AttachmentId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Nothing here links IsUpdate to UpdateContent. Both are taken as given.
        /// </summary>
        public bool IsUpdate { get; set; }

        public string UpdateContent { get; set; }

        /// <summary>
        /// A raw numeric status. Its description arrives separately and is not derived here.
        /// </summary>
        public long IdentityReviewStatus { get; set; }

        public string IdentityReviewStatusDesc { get; set; }

        /// <summary>
        /// A raw numeric type with a separately supplied name. The two can disagree.
        /// </summary>
        public long IdentityReviewType { get; set; }

        public string IdentityReviewTypeName { get; set; }

        public string IdentityReviewRemark { get; set; }
    }
}
