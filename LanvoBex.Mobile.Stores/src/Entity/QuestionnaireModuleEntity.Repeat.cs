using LanvoBex.Mobile.Data.Models;
using SQLite;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷-模块
    /// </summary>
    [Table("questionnaire_module")]
    public class QuestionnaireModuleEntity: BaseEntity<long>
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
        /// 顺序号
        /// </summary>
        [Indexed]
        public int SNo { get; set; }
    }
}
