/*
 * Binds the generic long-keyed base service to its entity type and interface, with only a
 * constructor that hands the database context to the base.
 */
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ExtProdLineShipService : BaseService<long, ExtProdLineShipEntity>, IExtProdLineShipService
    {
        public ExtProdLineShipService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
