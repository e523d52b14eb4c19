/*
 * Exposes QuestionnaireTopicEntity storage keyed by long and adds nothing to BaseService beyond
 * its constructor.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// QuestionnaireTopicService
    /// </summary>
    public partial class QuestionnaireTopicService : BaseService<long, QuestionnaireTopicEntity>
    {
        public QuestionnaireTopicService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
