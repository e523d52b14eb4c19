using LanvoBex.Mobile.Data.Models.DriverModel;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 司机信息
    /// </summary>
    [Table("driver")]
    public class DriverEntity:BaseEntity<long>
    {
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCard { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 合同ID
        /// </summary>
        public long DistributorContractId { get; set; }
    }
}
