/*
 * Investment and sales for one product line and item group, with a derived ratio.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerRoiDetailDto
    {
        public long ProdLineId { get; set; }

        public string ProdLineName { get; set; }

        public long ItemGroupId { get; set; }

        public string ItemGroupName { get; set; }

        public decimal InvestmentFee { get; set; }

        public decimal SaleAmount { get; set; }

        /// <summary>
        /// Fee divided by sales and rounded to four places; zero sales return 0 instead of
        /// dividing, so 50/200 gives 0.25.
        /// </summary>
        public decimal Roi => SaleAmount == 0 ? 0 : Math.Round(InvestmentFee / SaleAmount, 4);
    }
}
