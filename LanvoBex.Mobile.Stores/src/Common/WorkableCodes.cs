/*
 * Holds fixed business codes for classifying channels, business lines, customer types, customer
 * systems and customer levels, both as lookup lists and as single named constants, several of
 * which also appear inside the lists.
 */
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Common
{
    public partial class WorkableCodes
    {
        public static List<string> ChannelTypeFbCodes = new List<string> { "236674", "236673", "236672", "103208"};
        /// <summary>
        /// Contains exactly the four channel codes declared below as OriginalChannelTypeCode
        /// through SpecialChannelTypeCode.
        /// </summary>
        public static List<string> ChannelTypeCpCodes = new List<string> { "17679", "17678", "17681", "17680"};
        /// <summary>
        /// Holds both BusinessLineCpCode and BusinessLineFbCode.
        /// </summary>
        public static List<string> BusinessLineCodes = new List<string> { "BL001", "BL002"};
        public static List<string> CustTypeCodes = new List<string> { "CN4701", "CN4801", "CN4901", "CN5001"};

        public const string BusinessLineFbCode = "BL002";
        public const string BusinessLineCpCode = "BL001";

        /// <summary>
        /// Also a member of ChannelTypeFbCodes.
        /// </summary>
        public const string ChannelTypeFbJxCode = "236672";//经销商 

        public const string CustomerTypeCKACode = "236669";//CKA
        public const string CustomerTypeTcStCode = "103187";
        public const string CustomerTypeTcWholesaleSitCode = "30213";

        /// <summary>
        /// Kept as a number, unlike the string codes around it.
        /// </summary>
        public const long CustomerTypeCommunityGroupMdpId = 243983;//社区集团类型MDPID

        public const string CustomerSystemOtherCode = "NA";//客户体系其他

        public const string OriginalChannelTypeCode = "17679";//传统通道
        public const string ModernChannelTypeCode = "17678";//现代通道
        public const string OnlineChannelTypeCode = "17681";//线上通道
        public const string SpecialChannelTypeCode = "17680";//专项客户


        public const string CustomerLevelNoTop100Code = "73016";

    }
}
