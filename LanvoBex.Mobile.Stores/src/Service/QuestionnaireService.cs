/*
 * Persistence service for QuestionnaireEntity with long ids; it only forwards the database
 * context.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class QuestionnaireService : BaseService<long, QuestionnaireEntity>
    {
        public QuestionnaireService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
