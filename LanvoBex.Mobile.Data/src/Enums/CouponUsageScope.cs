/*
 * Coupon scope: all goods (1), specific products (2) or a category (3).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum CouponUsageScope
    {
        // 全部商品
        All = 1,
        // 特定商品
        Product = 2,
        // 分类商品
        Category = 3
    }
}
