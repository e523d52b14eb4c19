namespace LanvoBex.Mobile.Stores.Models.Excessive
{
    /// <summary>
    /// 客户价格套查询行（客户、客户类型或经销商对应的价格套）
    /// </summary>
    public class CustomerPriceSet
    {
        public long CustomerId { get; set; }

        public long CustomerType { get; set; }

        public long DistributorId { get; set; }

        public long PriceSetId { get; set; }

        public string PriceSetName { get; set; }
    }
}
