/*
 * Adds timeline creation from a CustomerTimelineCreateDto to the generic long-keyed timeline
 * store.
 */
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    public partial interface ICustomerTimelineService : IBaseService<long, CustomerTimelineEntity>
    {
        Task CreateTimelineAsync(CustomerTimelineCreateDto createDto);
    }
}
