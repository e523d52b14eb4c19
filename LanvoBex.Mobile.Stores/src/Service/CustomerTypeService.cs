/*
 * Serves CustomerTypeEntity rows through BaseService with long keys and ICustomerTypeService. The
 * constructor only hands the DbContextBase to the base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerTypeService : BaseService<long, CustomerTypeEntity>, ICustomerTypeService
    {
        public CustomerTypeService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
