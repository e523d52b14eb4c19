/*
 * Exposes QuestionnaireTopicCorrelationEntity storage keyed by long and adds nothing to
 * BaseService beyond its constructor.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// QuestionnaireTopicCorrelationService
    /// </summary>
    public partial class QuestionnaireTopicCorrelationService : BaseService<long, QuestionnaireTopicCorrelationEntity>
    {
        public QuestionnaireTopicCorrelationService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
