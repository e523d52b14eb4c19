/*
 * Binds the long-keyed base service to SaleStandardExhibitionEntity and names SaleStandardId,
 * written as a string literal rather than nameof, as its union key property.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准A1-展陈(陈列数据)
    /// </summary>
    public class SaleStandardExhibitionService: BaseService<long, SaleStandardExhibitionEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "SaleStandardId" };

        public SaleStandardExhibitionService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
