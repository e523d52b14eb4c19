using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 调研问卷
    /// </summary>
    [Table("questionnaire")]
    public class QuestionnaireEntity: BaseEntity<long>
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 关联业务
        /// </summary>
        public long? BussLineId { get; set; }

        /// <summary>
        /// 关联业务名称
        /// </summary>
        public string BussLineName { get; set; }

        /// <summary>
        /// 所属类型
        /// </summary>
        public BelongTypeEnum BelongType { get; set; }

        /// <summary>
        /// 问卷状态
        /// </summary>
        public QuestStatusEnum QuestStatus { get; set; }

        /// <summary>
        /// 问卷状态名称
        /// </summary>
        public string QuestStatusName { get; set; }

        /// <summary>
        /// 发放方式
        /// </summary>
        public LaunchTypeEnum LaunchType { get; set; }

        /// <summary>
        /// 有效期起
        /// </summary>
        public DateTime? EffectiveBeginDate { get; set; }

        /// <summary>
        /// 有效期止
        /// </summary>
        public DateTime? EffectiveEndDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
