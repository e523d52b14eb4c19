using SQLite;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 客户销售产品线表——服务层
    /// </summary>
    public partial class CustomerSaleProdLineService : BaseService<long, CustomerSaleProdLineEntity>, ICustomerSaleProdLineService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerSaleProdLineService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
