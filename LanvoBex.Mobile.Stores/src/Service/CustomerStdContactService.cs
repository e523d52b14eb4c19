using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 标准联系人 服务
    /// </summary>
    public partial class CustomerStdContactService : BaseService<long, CustomerStdContactEntity>
    {
        /// <summary>
        /// 标准联系人 服务
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerStdContactService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
