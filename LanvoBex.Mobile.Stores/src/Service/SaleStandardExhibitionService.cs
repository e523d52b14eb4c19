/*
 * Stores SaleStandardExhibitionEntity rows through BaseService and overrides the union key with
 * SaleStandardId.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardExhibitionService
    /// </summary>
    public partial class SaleStandardExhibitionService : BaseService<long, SaleStandardExhibitionEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance naming SaleStandardId.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardExhibitionEntity.SaleStandardId) };

        public SaleStandardExhibitionService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
