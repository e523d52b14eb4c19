/*
 * Describes a chain system returned by the server: its identity, code, name, remark and validity,
 * plus the owning company's id and name.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 连锁系统返回结果Dto
    /// </summary>
    public class ChainSystemResultDto
    {
        public long Id { get; set; }

        /// <summary>
        /// Virtual, so a derived type can override validity.
        /// </summary>
        public virtual bool IsValid { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public string Remark { get; set; }
        /// <summary>
        /// 企业id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }
    }
}
