/*
 * Stores SaleStandardSaleskuEntity rows through BaseService and overrides the union key with
 * SaleStandardId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardSaleskuService
    /// </summary>
    public partial class SaleStandardSaleskuService : BaseService<long, SaleStandardSaleskuEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardSaleskuEntity.SaleStandardId) };

        public SaleStandardSaleskuService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
