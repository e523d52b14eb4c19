/*
 * Binds the long-keyed base service to QuestionnaireTopicEntity; the class adds no members, and
 * its constructor only passes the database context to the base.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 问卷调查问题
    /// </summary>
    public class QuestionnaireTopicService : BaseService<long, QuestionnaireTopicEntity>
    {
        public QuestionnaireTopicService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
