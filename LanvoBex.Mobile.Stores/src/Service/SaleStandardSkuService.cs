/*
 * Stores SaleStandardSkuEntity rows through BaseService and overrides the union key with
 * SaleStandardId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardSkuService
    /// </summary>
    public partial class SaleStandardSkuService : BaseService<long, SaleStandardSkuEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardSkuEntity.SaleStandardId) };

        public SaleStandardSkuService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
