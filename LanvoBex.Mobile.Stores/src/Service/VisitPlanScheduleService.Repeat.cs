/*
 * Data service for VisitPlanScheduleEntity rows keyed by long, naming CustId as the union key
 * property for the base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class VisitPlanScheduleService : BaseService<long, VisitPlanScheduleEntity>
    {
        protected override string[] UnionKeyPropertyNames { get; } = new[] { "CustId" };

        public VisitPlanScheduleService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
