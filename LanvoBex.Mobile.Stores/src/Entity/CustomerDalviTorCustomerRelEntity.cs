/*
 * Maps one row of the SQLite table customer_n_type_customer_rel, which links a parent customer to
 * a child customer and stores the child's code, name, address and staff names as text next to the
 * ids. Primary key, timestamps and upload state come from BaseEntity<long>.
 */
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// N类客户关联客户
    /// </summary>
    [Table("customer_n_type_customer_rel")]
    public class CustomerDalviTorCustomerRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// N类客户Id
        /// </summary>
        public long? ParentCustId { get; set; }

        /// <summary>
        /// 子账户客户Id
        /// </summary>
        public long? ChildCustId { get; set; }

        /// <summary>
        /// 子账户客户编码
        /// </summary>
        public string ChildCustCode { get; set; }

        /// <summary>
        /// 子账户客户名称
        /// </summary>
        public string ChildCustName { get; set; }

        /// <summary>
        /// 子账户客户地址
        /// </summary>
        public string ChildCustAddr { get; set; }

        /// <summary>
        /// 子账户客户归属员工
        /// </summary>
        public string ChildCustEmpNames { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// CustId is a non-nullable long, so an unset value is stored as 0, unlike the nullable
        /// parent and child ids.
        /// </summary>
        public long CustId { get; set; }

        public string CustRelSrcInfo { get; set; }

        public string CustSalesEmp { get; set; }

        public long DalvitorCustId { get; set; }

        public int DalvitorTierLevel { get; set; }

        public string SrcCustCode { get; set; }

        /// <summary>
        /// SrcCustId and SrcCustTypeId are nullable, so a row without a source customer stays
        /// distinct from id 0.
        /// </summary>
        public long? SrcCustId { get; set; }

        public string SrcCustName { get; set; }

        public long? SrcCustTypeId { get; set; }

        public string SrcRegionFullName { get; set; }

        public string SrcRegionFullPath { get; set; }
    }
}
