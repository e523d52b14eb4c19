using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IEmployeeService : IBaseService<long, EmployeeEntity>
    {
    }
}
