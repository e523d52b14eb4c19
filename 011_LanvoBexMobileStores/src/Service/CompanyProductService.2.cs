using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CompanyProductService : BaseService<long, CompanyProductEntity>, ICompanyProductService
    {
        public CompanyProductService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override void SetDefaultProperty(SQLiteConnection connection, CompanyProductEntity entity, bool isFull)
        {

        }
    }
}
