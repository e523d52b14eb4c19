/*
 * Binds the generic long-keyed base service to company product entities and their interface,
 * passing the database context straight to the base.
 */
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CompanyProductService : BaseService<long, CompanyProductEntity>, ICompanyProductService
    {
        public CompanyProductService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Empty, so no default values are filled here.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, CompanyProductEntity entity, bool isFull)
        {
        }
    }
}
