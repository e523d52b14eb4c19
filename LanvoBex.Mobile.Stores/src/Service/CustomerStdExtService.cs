using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 标准客户扩展服务
    /// </summary>
    public partial class CustomerStdExtService : BaseService<long, CustomerStdExtEntity>, ICustomerStdExtService
    {
        /// <summary>
        /// 标准客户扩展服务
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerStdExtService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
