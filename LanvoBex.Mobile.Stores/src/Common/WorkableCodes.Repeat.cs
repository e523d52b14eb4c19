using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// The channel lists repeat codes as literals. ChannelTypeCpCodes holds the same four values as
    /// the single channel constants, and ChannelTypeFbCodes contains the value of
    /// ChannelTypeFbJxCode, so a change to one must be copied to the other by hand.
    /// BusinessLineCodes refers to the constants directly. The lists are public, non-readonly
    /// static fields, so any caller can replace or modify them for the whole app.
    /// CustomerTypeCommunityGroupMdpId is a long id, while every other code here is a string.
    /// </summary>
    public class WorkableCodes
    {
        /// <summary>
        /// 福家业务板块三代码CODE
        /// </summary>
        public const string BusinessLineFbCode = "BL002";

        /// <summary>
        /// 次品业务板块三代码CODE
        /// </summary>
        public const string BusinessLineCpCode = "BL001";

        /// <summary>
        /// 竞争对手（8-18 增加筛选 客户层级TOP1，TOP29,TOP13）
        /// </summary>
        public const string CustomerLevelNoTop100Code = "73016";

        /// <summary>
        /// 渠道类型：福家-餐饮渠道
        /// </summary>
        public const string ChannelTypeFbJxCode = "236672";

        /// <summary>
        /// 客户类型-CKA
        /// </summary>
        public const string CustomerTypeCKACode = "236669";

        /// <summary>
        /// 客户类型-TC-Stockist
        /// </summary>
        public const string CustomerTypeTcStCode = "103187";

        /// <summary>
        /// 客户类型-TC往日批发-Sit_下的所有子节点
        /// </summary>
        public const string CustomerTypeTcWholesaleSitCode = "30213";

        /// <summary>
        /// 客户类型-居所团体MdpId 嵌套查询下级
        /// </summary>
        public const long CustomerTypeCommunityGroupMdpId = 243983;

        /// <summary>
        /// 渠道类型：次品-传统渠道
        /// </summary>
        public const string OriginalChannelTypeCode = "17679";

        /// <summary>
        /// 渠道类型：次品-现代渠道
        /// </summary>
        public const string ModernChannelTypeCode = "17678";

        /// <summary>
        /// 渠道类型：次品-线上渠道
        /// </summary>
        public const string OnlineChannelTypeCode = "17681";

        /// <summary>
        /// 渠道类型：次品-特殊渠道
        /// </summary>
        public const string SpecialChannelTypeCode = "17680";

        /// <summary>
        /// 客户类型CODE-其他
        /// </summary>
        public const string CustomerSystemOtherCode = "NA";


        /// <summary>
        /// 福家渠道编码
        /// </summary>
        public static List<string> ChannelTypeFbCodes =
            new List<string>
            {
                //非货架渠道 CN9801
                "236674",
                //传统渠道 CN9802
                "236673",
                //餐饮渠道 CN9803
                "236672",
                //其他渠道 CN9804
                "103208"
            };

        /// <summary>
        /// 产品渠道
        /// </summary>
        public static List<string> ChannelTypeCpCodes =
            new List<string>
            {
                //传统渠道
                "17679",
                //现代渠道
                "17678",
                //线上渠道
                "17681",
                //特殊渠道
                "17680"
            };

        /// <summary>
        /// 业务板块
        /// </summary>
        public static List<string> BusinessLineCodes =
            new List<string>
            {
                //产品板块
                BusinessLineCpCode,
                //福家板块
                BusinessLineFbCode
            };

        /// <summary>
        /// 客户类型
        /// </summary>
        public static List<string> CustTypeCodes =
            new List<string>
            {
                //CKA
                "CN4701",
                //Stockist
                "CN4801",
                //居家团体
                "CN4901",
                //往日批发企业
                "CN5001"
            };
    }
}
