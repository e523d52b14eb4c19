using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 员工服务
    /// </summary>
    public partial class EmployeeService : BaseService<long, EmployeeEntity>, IEmployeeService
    {
        /// <summary>
        /// 员工服务
        /// </summary>
        /// <param name="dbContextBase"></param>
        public EmployeeService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 设置默认属性
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="entity"></param>
        /// <param name="isFull"></param>
        public override void SetDefaultProperty(SQLiteConnection connection,
            EmployeeEntity entity, bool isFull)
        {
            // This empty override keeps the base defaults off employee rows, so fields such as
            // IsSync stay as they were received.
            return;// 员工信息禁止修改 IsSync
        }
    }
}
