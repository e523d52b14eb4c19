using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// A customer's additional addresses, filtered by type.
    /// </summary>
    public interface ICustomerAddressService : IBaseService<long, CustomerAddressEntity>
    {
        /// <summary>
        /// 根据客户id查询附属地址
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="addressTypeEnum"></param>
        /// <returns></returns>
        Task<List<CustomerAddressEntity>> QueryByCustomerAsync(List<long> customerId, CustomerAddressTypeEnum addressTypeEnum);
    }
}
