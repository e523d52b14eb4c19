using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷实体
    /// </summary>
    [Table("questionnaire")]
    public partial class QuestionnaireEntity : BaseEntity<long>
    {
        /// <summary>
        /// 问卷标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 事业线ID
        /// </summary>
        public long? BussLineId { get; set; }

        /// <summary>
        /// 事业线名称
        /// </summary>
        public string BussLineName { get; set; }

        /// <summary>
        /// 归属类型
        /// </summary>
        public BelongTypeEnum BelongType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public QuestStatusEnum QuestStatus { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string QuestStatusName { get; set; }

        /// <summary>
        /// 投放方式
        /// </summary>
        public LaunchTypeEnum LaunchType { get; set; }

        /// <summary>
        /// 生效开始日期
        /// </summary>
        public DateTime? EffectiveBeginDate { get; set; }

        /// <summary>
        /// 生效结束日期
        /// </summary>
        public DateTime? EffectiveEndDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
