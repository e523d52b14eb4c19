/*
 * Stores BatchDetailEntity rows keyed by long through BaseService, and changes only the union key
 * property the base class reads.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// BatchDetailService
    /// </summary>
    public partial class BatchDetailService : BaseService<long, BatchDetailEntity>
    {
        public BatchDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Expression-bodied, so each read builds a new one-element array naming BillDetailId.
        /// </summary>
        protected override string[] UnionKeyPropertyNames => new[] { nameof(BatchDetailEntity.BillDetailId) };
    }
}
