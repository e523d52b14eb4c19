/*
 * Records how often a customer has used a product within a company, as a Frequency count with
 * creation and modification times.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductCustomerUseFrequencyDto
    {
        public long CompanyId { get; set; }
        public long CustId { get; set; }
        public long ProdId { get; set; }
        public int Frequency { get; set; }
        public long Id { get; set; }
        public DateTime ModifyTime { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
