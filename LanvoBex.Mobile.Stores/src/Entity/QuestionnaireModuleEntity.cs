using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷模块实体
    /// </summary>
    [Table("questionnaire_module")]
    public partial class QuestionnaireModuleEntity : BaseEntity<long>
    {
        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [Indexed]
        public int SNo { get; set; }
    }
}
