using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using SQLite;
using System;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷-客户参与
    /// </summary>
    [Table("questionnaire_customer")]
    public class QuestionnaireCustomerEntity: BaseEntity<long>
    {
        /// <summary>
        /// 消费者Id
        /// </summary>
        [Indexed]
        public long CustId { get; set; }

        /// <summary>
        /// 消费者类型
        /// </summary>
        [Indexed]
        public int CustType { get; set; }

        /// <summary>
        /// 发放方式
        /// </summary>
        [Indexed]
        public LaunchTypeEnum LaunchType { get; set; }

        /// <summary>
        /// 制单人ID
        /// </summary>
        [Indexed]
        public long UserId { get; set; }

        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 问卷名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 有效期止
        /// </summary>
        [Indexed]
        public DateTime? EffectiveEndDate { get; set; }

        /// <summary>
        /// 最后填写时间
        /// </summary>
        public DateTime? LastWriteDate { get; set; }
    }
}
