namespace LanvoBex.Mobile.Data.Request.Customer.Review;

public class RelateCustomerQueryCondition
    {
        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 客户名称或编码
        /// </summary>
        public string? CodeOrName { get; set; }

        /// <summary>
        /// Fixed false, which sets this query apart from the shop-review query that sends true.
        /// </summary>
        public bool IsShopReview => false;
    }
