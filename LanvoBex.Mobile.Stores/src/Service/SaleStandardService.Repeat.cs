/*
 * Binds the long-keyed base service to SaleStandardEntity and names StdCustId, written as a string
 * literal, as the property returned by UnionKeyPropertyNames.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准
    /// </summary>
    public class SaleStandardService : BaseService<long, SaleStandardEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "StdCustId" };

        public SaleStandardService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
