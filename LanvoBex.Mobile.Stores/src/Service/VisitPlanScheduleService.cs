using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 拜访计划服务
    /// </summary>
    public partial class VisitPlanScheduleService : BaseService<long, VisitPlanScheduleEntity>
    {
        /// <summary>
        /// 联合主键字段名
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { nameof(VisitPlanScheduleEntity.CustId) };

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbContextBase">数据库上下文</param>
        public VisitPlanScheduleService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
