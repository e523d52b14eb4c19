using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ExtProdLineShipService : BaseService<long, ExtProdLineShipEntity>, IExtProdLineShipService
    {
        public ExtProdLineShipService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
