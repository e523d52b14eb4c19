using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Customer record returned after creation. All reference ids are non-nullable longs, so a
    /// missing one reads as 0, and Longitude and Latitude read as 0 when absent. Distance is
    /// nullable and stays null when no distance was given. Validity appears twice, as IsValid and
    /// as the text IsValidName.
    /// </summary>
    public class CreateCustomerResultDto
    {
        /// <summary>
        /// 客户编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 业务线 Id
        /// </summary>
        public long BussLineId { get; set; }
        /// <summary>
        /// 渠道类型 Id
        /// </summary>
        public long CustChannelTypeId { get; set; }
        /// <summary>
        ///  客户类型 Id
        /// </summary>
        public long CustTypeId { get; set; }
        /// <summary>
        /// 价格组 Id  
        /// </summary>
        public long PriceSetId { get; set; }
        /// <summary>
        /// 分支组织 Id
        /// </summary>
        public long CompBranchId { get; set; }
        /// <summary>
        /// 供应商 Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 企业 Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 地址类型 Id
        /// </summary>
        public long AddrTypeId { get; set; }
        /// <summary>
        /// 分支组织名称
        /// </summary>
        public string CompBranchName { get; set; }
        /// <summary>
        /// 客户类型名称
        /// </summary>
        public string CustTypeName { get; set; }
        /// <summary>
        /// 价格组名称
        /// </summary>
        public string PriceSetName { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string PinCode { get; set; }
        /// <summary>
        /// 渠道类型名称
        /// </summary>
        public string CustChannelTypeName { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string CustContactor { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustAddr { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ContactTel { get; set; }
        /// <summary>
        /// 有效性
        /// </summary>
        public string IsValidName { get; set; }
        /// <summary>
        /// 业代
        /// </summary>
        public string CustEmpNames { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// 距离（米）
        /// </summary>
        public double? Distance { get; set; }
        /// <summary>
        /// 客户门头照
        /// </summary>
        public string PhotoPath { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 有效性
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 创建用户Id
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改用户Id
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 创建用户名称
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改用户名称
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long StdCustId { get; set; }
        /// <summary>
        /// 所属连锁系统实体
        /// </summary>
        public ChainSystemResultDto ChainSystem { get; set; }
    }
}
