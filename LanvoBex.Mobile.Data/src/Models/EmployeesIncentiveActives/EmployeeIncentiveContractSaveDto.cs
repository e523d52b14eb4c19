using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives
{
    /// <summary>
    /// 合同Dto
    /// </summary>
    public class EmployeeIncentiveContractSaveDto
    {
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
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// 验证码
        /// </summary>
        public string SmsCaptcha { get; set; }

        /// <summary>
        /// 身份证照片
        /// </summary>
        public List<EmployeeIncentiveContractPhotoDto> IdCardPhotos { get; set; }

        /// <summary>
        /// 银行卡照片
        /// </summary>
        public List<EmployeeIncentiveContractPhotoDto> BankCardPhotos { get; set; }

       
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 银行TMS编码
        /// </summary>
        public string BankTMSCode { get; set; }

        /// <summary>
        /// 开户行联行号
        /// </summary>
        public string BankCnapsCode { get; set; }


    }
}
