namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户价格套
    /// </summary>
    public class CustomerPriceSetDto
    {
        public long DistributorId { get; set; }

        public long CustomerId { get; set; }

        public long CustomerType { get; set; }

        public long PriceSetId { get; set; }

        public string PriceSetName { get; set; }

        public bool IsBasic { get; set; }
    }
}
