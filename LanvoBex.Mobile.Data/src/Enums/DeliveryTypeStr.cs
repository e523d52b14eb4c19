namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 派送类型值
    /// </summary>
    public class DeliveryTypeStr
    {
        /// <summary>
        /// 配送
        /// </summary>
        public const string DG = "DG";
        /// <summary>
        /// 第三方配送
        /// </summary>
        public const string TPL = "TPL";
        /// <summary>
        /// 自提
        /// </summary>
        public const string ZNA = "ZNA";
        /// <summary>
        /// 部门自提
        /// </summary>
        public const string NA = "NA";
        /// <summary>
        /// 设备车单
        /// </summary>
        public const string CAR = "CAR";

        /// <summary>
        /// 拼盘
        /// </summary>
        public const string EC = "EC";

        /// <summary>
        /// 直发
        /// </summary>
        public const string DD = "DD";


    }
}
