/*
 * Describes an activity visit. It extends the shared visit base, fixes the visit type to Active,
 * and adds sales figures by goods category plus a cost. For the terminal-activity interface it
 * exposes read-only views onto data held in the base.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 活动拜访
    /// </summary>
    public class ActionInfoDto : VisitOrActionBase, ITerminalActiveInformation
    {
        /// <summary>
        /// The JSON property name maps this member to the key ActivityDescribe, so serialized
        /// payloads use that key rather than Content.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ActivityDescribe")]
        public string Content { get; set; }
        /// <summary>
        /// 是否写入销售数据
        /// </summary>
        public bool IsWirteSaleData { get; set; }
        /// <summary>
        /// 食用油
        /// </summary>
        public double? Oil { get; set; }
        /// <summary>
        /// 米面粮油
        /// </summary>
        public double? Rice { get; set; }
        /// <summary>
        /// 日化
        /// </summary>
        public double? DailyChemicals { get; set; }
        /// <summary>
        /// 调味品
        /// </summary>
        public double? Sauce { get; set; }
        /// <summary>
        /// 成本
        /// </summary>
        public double? Cost { get; set; }
        /// <summary>
        /// The initializer sets each new instance's overridden VisitType to Active.
        /// </summary>
        public override CustomerVisitType VisitType { get; set; } = CustomerVisitType.Active;

        public long? ActiveTypeConfigId { get; set; }


        /// <summary>
        /// 活动相关图片，非数据库字段
        /// </summary>
        public List<VisitOrActivePhoto> ActivePhotos { get => ImageUrls; }

        /// <summary>
        /// ActivePhotos and ActiveContent are getter-only aliases of ImageUrls and Content, so any
        /// change to those sources shows through the interface.
        /// </summary>
        public string ActiveContent { get => Content; }

        public string SigninKey { get; }


    }
}
