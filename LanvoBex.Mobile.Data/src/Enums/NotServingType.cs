using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 不配送类型
    /// </summary>
    public enum NotServingType
    {

        /// <summary>
        /// Other = -1 sits below None = 0, so the default is None and not Other.
        /// </summary>
        [Description("其他")]
        Other=-1,

        /// <summary>
        /// None has no description, unlike every other member.
        /// </summary>
        None = 0,

        /// <summary>
        /// 连锁店，只送总仓
        /// </summary>
        [Description("连锁店，只送总仓")]
        ChainStore = 1,

        /// <summary>
        /// 现渠服务
        /// </summary>
        [Description("现渠服务")]
        ByModernChannel = 2,

        /// <summary>
        /// 专业经销商服务
        /// </summary>
        [Description("专业经销商服务")]
        ByDistributor = 3,

        /// <summary>
        /// 特渠服务
        /// </summary>
        [Description("特渠服务")]
        ServedBySpecial = 4,
        /// <summary>
        /// 餐饮服务是
        /// </summary>
        [Description("餐饮服务")]
        ServedByFood = 5
    }}
