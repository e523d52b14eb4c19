/*
 * Binds the long-keyed base service to BatchDetailEntity and overrides UnionKeyPropertyNames to
 * return BillDetailId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class BatchDetailService : BaseService<long, BatchDetailEntity>
    {
        public BatchDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

        protected override string[] UnionKeyPropertyNames => new[] { nameof(BatchDetailEntity.BillDetailId) };
    }
}
