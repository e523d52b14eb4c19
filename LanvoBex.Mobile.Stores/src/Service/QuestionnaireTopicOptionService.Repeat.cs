/*
 * Binds the long-keyed base service to QuestionnaireTopicOptionEntity; the class adds no behavior
 * and its constructor only forwards the database context to the base.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 问卷调查问题选项
    /// </summary>
    public class QuestionnaireTopicOptionService : BaseService<long, QuestionnaireTopicOptionEntity>
    {
        public QuestionnaireTopicOptionService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
