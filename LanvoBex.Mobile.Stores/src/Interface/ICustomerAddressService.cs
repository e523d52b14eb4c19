using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Address lookups take several customer ids at once and filter by a single address type.
    /// </summary>
    public partial interface ICustomerAddressService: IBaseService<long,CustomerAddressEntity>
    {
        /// <summary>
        /// 按客户查询
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        Task<List<CustomerAddressEntity>> QueryByCustomerAsync(List<long> customerId,CustomerAddressTypeEnum addressTypeEnum);
    }
}
