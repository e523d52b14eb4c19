using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 标准客户扩展业务员服务
    /// </summary>
    public partial class CustomerStdExtEmpService : BaseService<long, CustomerStdExtEmpEntity>
    {
        /// <summary>
        /// 标准客户扩展业务员服务
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerStdExtEmpService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
