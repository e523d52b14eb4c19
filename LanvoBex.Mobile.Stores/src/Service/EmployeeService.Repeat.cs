/*
 * Data service for EmployeeEntity rows keyed by long, exposed as IEmployeeService, whose only
 * change is emptying the base default-property step.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public class EmployeeService : BaseService<long, EmployeeEntity>, IEmployeeService
    {
        public EmployeeService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// The empty body replaces the base implementation, so no default properties are set on
        /// employee entities, whatever isFull is.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, EmployeeEntity entity, bool isFull)
        {
           
        }
    }
}
