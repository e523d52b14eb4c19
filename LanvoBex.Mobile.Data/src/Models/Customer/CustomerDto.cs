/*
 * Defines shared customer shapes: an abstract base with identity, standard-customer links,
 * location and channel, plus separate contact and credit records keyed by CustId. Derived types
 * choose how StandardCustomerId is produced and may override Name, Code, Address and
 * ChannelTypeId.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Request.Customer;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public abstract class CustomerBaseInfo
    {
        public long Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Code { get; set; }

        public string StandardCustomerName { get; set; }

        public string StandardCustomerCode { get; set; }

        /// <summary>
        /// Abstract and get-only, so the base stores no value; StandardCustomerName and
        /// StandardCustomerCode are plain settable fields and nothing keeps them in step with it.
        /// </summary>
        public abstract long StandardCustomerId { get; }

        public virtual string Address { get; set; }

        /// <summary>
        /// Coordinates are non-nullable doubles, so an unset location reads as 0, 0.
        /// </summary>
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public virtual long ChannelTypeId { get; set; }

        /// <summary>
        /// Nullable, unlike ChannelTypeId, so a customer may have no sale line.
        /// </summary>
        public long? SaleLineId { get; set; }

        public string SaleLineName { get; set; }
    }

    /// <summary>
    /// 客户账户联系人Dto
    /// </summary>
    public class CustomerContactDto
    {
        public long Id { get; set; }

        public long CustId { get; set; }

        public string Contactor { get; set; }

        public string Telephone { get; set; }

        public string Remark { get; set; }
    }

    /// <summary>
    /// 客户信用Dto
    /// </summary>
    public class CustomerCreditDto
    {
        public long CustId { get; set; }

        public string CreditControlType { get; set; }

        public string CreditControlTypeName { get; set; }

        /// <summary>
        /// decimal limit, while CreditAmount below is a double; the two are separate fields and
        /// nothing here keeps them equal.
        /// </summary>
        public decimal CreditLimit { get; set; }

        public string SaleType { get; set; }

        public string SaleTypeName { get; set; }

        public string AccountPeriodControlType { get; set; }

        public string AccountPeriodControlTypeName { get; set; }

        public string AccountPeriodType { get; set; }

        public string AccountPeriodTypeName { get; set; }

        public int DayOfRecivedLoan { get; set; }

        public string Remark { get; set; }

        public int RecTypeId { get; set; }

        public decimal BeginRecAmount { get; set; }

        public decimal CurrentRecAmount { get; set; }

        public int CurrId { get; set; }

        public string BankName { get; set; }

        public string BankAccount { get; set; }

        /// <summary>
        /// 信用额度
        /// </summary>
        public double CreditAmount { get; set; }

        /// <summary>
        /// 账期
        /// </summary>
        public int CreditPeriod { get; set; }
    }
}
