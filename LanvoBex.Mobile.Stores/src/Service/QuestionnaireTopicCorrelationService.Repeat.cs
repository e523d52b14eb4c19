/*
 * Binds the long-keyed base service to QuestionnaireTopicCorrelationEntity, passing the database
 * context straight to the base constructor and adding nothing else.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class QuestionnaireTopicCorrelationService : BaseService<long, QuestionnaireTopicCorrelationEntity>
    {
        public QuestionnaireTopicCorrelationService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
