namespace LanvoBex.Mobile
{
    /// <summary>
    /// Fixed values the screens compare the server's codes against.
    /// </summary>
    public static class CaltaRo1Constant
    {
        /// <summary>
        /// Coupon kinds: issued by count ("Normal") or as a shared amount ("Share").
        /// </summary>
        public static class CouponType
        {
            public const string Normal = "Normal";
            public const string Share = "Share";
        }
    }
}
