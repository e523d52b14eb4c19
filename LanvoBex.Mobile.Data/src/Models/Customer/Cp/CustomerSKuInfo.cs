/*
 * Holds per-customer product counts and a sale rate, with Type telling which kind of customer
 * record Id refers to.
 */
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public   class CustomerSKuInfo
    {
        public long Id { get; set; }

        public CustOrStdCustEnum Type { get; set; }

        public long MarketProdCount { get; set; }

        public long ProdCount { get; set; }

        public decimal SaleRate { get; set; }
    }
}
