/*
 * Binds the long-keyed base service to SaleStandardSaleskuEntity and names SaleStandardId, given
 * as a string literal rather than nameof, as its union key property.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准A1-卖场动销库存
    /// </summary>
    public class SaleStandardSaleskuService: BaseService<long, SaleStandardSaleskuEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "SaleStandardId" };

        public SaleStandardSaleskuService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
