/*
 * Stores SaleStandardShelfEntity rows through BaseService and overrides the union key with
 * SaleStandardId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardShelfService
    /// </summary>
    public partial class SaleStandardShelfService : BaseService<long, SaleStandardShelfEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardShelfEntity.SaleStandardId) };

        public SaleStandardShelfService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
