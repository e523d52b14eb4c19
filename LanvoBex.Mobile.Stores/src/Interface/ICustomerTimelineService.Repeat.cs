using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Timeline entries for customer events.
    /// </summary>
    public interface ICustomerTimelineService : IBaseService<long, CustomerTimelineEntity>
    {
        /// <summary>
        /// 新增客户记录(发货，签到，签退，编辑等)
        /// </summary>
        /// <param name="createDto">创建dto</param>
        /// <returns></returns>
        Task CreateTimelineAsync(CustomerTimelineCreateDto createDto);
    }
}
