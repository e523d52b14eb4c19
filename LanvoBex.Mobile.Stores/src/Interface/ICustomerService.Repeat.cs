using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Customer storage, including CP customer create and update and paged lists.
    /// </summary>
    public interface ICustomerService : IBaseService<long, CustomerEntity>
    {
        /// <summary>
        /// These two calls run synchronously on a connection the caller supplies, so they can join
        /// that caller's transaction.
        /// </summary>
        PagedResultDto<CustomerQueryRetDto> GetFoodCustomerPage(SQLiteConnection connect, CustomerQueryCondition condition, PageQuery pageQuery);
        PagedResultDto<Data.Models.Customer.Cp.ListItemDto> GetConsumerCustomerPage(SQLiteConnection connect, Data.Request.Customer.Cp.ListQueryCondition condition);

        /// <summary>
        /// C方客户查询列表
        /// </summary>
        /// <param name="request">筛选条件</param>
        /// <param name="cancellationToken"></param>
        /// <returns>列表信息</returns>
        Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(CpCustomerQueryCondition request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询C端标准客户下的记录
        /// </summary>
        /// <param name="standardCustomerId"></param>
        /// <returns></returns>
        Task<List<CustomerEntity>> GetByStandardCustomerAsync(long standardCustomerId);

        /// <summary>
        /// 获得所有客户的数量
        /// </summary>
        /// <returns></returns>
        Task<int> GetAllCountAsync();

        /// <summary>
        /// CP客户新增
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto);
        /// <summary>
        /// CP客户修改
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<CreateCustomerResultDto> UpdateAsync(CustomerCpCreateDto dto);
        /// <summary>
        /// CP标准客户修改
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto);

        /// <summary>
        /// This needs the caller's connection so the id is produced on the same connection the
        /// caller uses for its other statements.
        /// </summary>
        long GenerateId(SQLiteConnection connect);
    }
}
