namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values 1 to 5 are explicit, so a default of zero matches no coupon type.
    /// </summary>
    public enum CouponTypeEnum
    {
        // 注册
        Registration = 1,
        // 员工
        Employee = 2,
        // 限时
        LimitTime = 3,
        // 指定客户
        SpecificCustomer = 4,
        // 活动门店
        ActivityShop = 5,
        // Names the bill screens use.
        SalesMarketingSupport = Employee,
        RegisterSupport = Registration,
        StoreChargeCoupons = ActivityShop,
        AllStoreCoupons = LimitTime,
        SpecifiedCustomerCoupons = SpecificCustomer,
    }
}
