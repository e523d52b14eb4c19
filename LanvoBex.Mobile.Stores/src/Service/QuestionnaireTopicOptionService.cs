/*
 * Exposes QuestionnaireTopicOptionEntity storage keyed by long and adds nothing to BaseService
 * beyond its constructor.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// QuestionnaireTopicOptionService
    /// </summary>
    public partial class QuestionnaireTopicOptionService : BaseService<long, QuestionnaireTopicOptionEntity>
    {
        public QuestionnaireTopicOptionService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
