/*
 * Extends the generic long-keyed customer store with customer-specific queries and writes. The
 * food and consumer customer page queries run synchronously on a SQLiteConnection the caller
 * supplies, while searches, counts and the DTO-based create and update calls are asynchronous.
 * Create and update both return a CreateCustomerResultDto, not the saved entity.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// 客户业务接口
    /// </summary>
    public partial interface ICustomerService : IBaseService<long, CustomerEntity>
    {
        /// <summary>
        /// 获取餐饮经销商客户分页列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        PagedResultDto<CustomerQueryRetDto> GetFoodCustomerPage(SQLiteConnection connect, CustomerQueryCondition condition, PageQuery pageQuery);

        /// <summary>
        /// Unlike the food-customer page, no separate PageQuery is passed, so any paging settings
        /// must travel inside the ListQueryCondition.
        /// </summary>
        PagedResultDto<ListItemDto> GetConsumerCustomerPage(SQLiteConnection connect, ListQueryCondition condition);

        /// <summary>
        /// 现代通路终端搜索
        /// </summary>
        /// <returns></returns>
        Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(CpCustomerQueryCondition request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 通过标准客户ID获取客户列表
        /// </summary>
        /// <param name="standardCustomerId"></param>
        /// <returns></returns>
        Task<List<CustomerEntity>> GetByStandardCustomerAsync(long standardCustomerId);

        /// <summary>
        /// 获取所有客户数量
        /// </summary>
        /// <returns></returns>
        Task<int> GetAllCountAsync();


        /// <summary>
        /// Overloads the inherited CreateAsync by taking a DTO instead of an entity and returning a
        /// result object.
        /// </summary>
        Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto);

        Task<CreateCustomerResultDto> UpdateAsync(CustomerCpCreateDto dto);
        /// <summary>
        /// 更新客户
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto);

        /// <summary>
        /// Synchronous; the caller supplies the connection to use and receives the new id as a
        /// long.
        /// </summary>
        long GenerateId(SQLiteConnection connect);
    }
}
