/*
 * Persistence service for QuestionnaireCustomerEntity rows with long ids, whose override of
 * UnionKeyPropertyNames names CustId and LaunchType as the base class's union key.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class QuestionnaireCustomerService : BaseService<long, QuestionnaireCustomerEntity>
    {
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { "CustId", "LaunchType" };

        public QuestionnaireCustomerService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
