/*
 * Binds the long-keyed base service to SaleStandardSkuEntity and names SaleStandardId, given as a
 * string literal rather than nameof, as its union key property.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准A1-SKU折扣(产品折扣数据)
    /// </summary>
    public class SaleStandardSkuService: BaseService<long, SaleStandardSkuEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "SaleStandardId" };

        public SaleStandardSkuService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
