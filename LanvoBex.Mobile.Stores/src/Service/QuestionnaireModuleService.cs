/*
 * Persistence service for QuestionnaireModuleEntity with long ids, adding only a constructor that
 * forwards the context.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class QuestionnaireModuleService : BaseService<long, QuestionnaireModuleEntity>
    {
        public QuestionnaireModuleService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
