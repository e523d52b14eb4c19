/*
 * Stores SaleStandardEntity rows through BaseService and overrides the union key with StdCustId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardService
    /// </summary>
    public partial class SaleStandardService : BaseService<long, SaleStandardEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance naming StdCustId.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardEntity.StdCustId) };

        public SaleStandardService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
