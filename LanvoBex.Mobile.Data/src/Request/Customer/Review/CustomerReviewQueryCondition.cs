namespace LanvoBex.Mobile.Data.Request.Customer.Review;

/// <summary>
/// IsShopReview is fixed true here. RelateCustomerQueryCondition sends the same flag as false.
/// </summary>
public class CustomerReviewQueryCondition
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
        /// 是否店面复核
        /// </summary>
        public bool IsShopReview => true;
    }
