/*
 * Binds the long-keyed base service to SaleStandardShelfEntity and names SaleStandardId, given as
 * a string literal rather than nameof, as its union key property.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准A1-货架InStock
    /// </summary>
    public class SaleStandardShelfService: BaseService<long, SaleStandardShelfEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "SaleStandardId" };

        public SaleStandardShelfService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
