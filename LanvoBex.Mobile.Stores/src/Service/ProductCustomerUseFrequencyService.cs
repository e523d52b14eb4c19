/*
 * Keeps per-customer product use frequencies in local storage. SaveByDtoAsync converts incoming
 * DTOs to entities and writes them inside one transaction. GetLeastUpdateTimeAsync reads back the
 * newest ModifyTime stored for one customer. The two methods meet in the ModifyTime column: the
 * second method reads it from rows the first one wrote.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Interface.SaleBill;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// ProductCustomerUseFrequencyService
    /// </summary>
    public class ProductCustomerUseFrequencyService : BaseService<long, ProductCustomerUseFrequencyEntity>, IProductCustomerUseFrequencyService
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="dbContextBase"></param>
        public ProductCustomerUseFrequencyService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 根据Dto保存
        /// </summary>
        /// <param name="dtos"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task SaveByDtoAsync(List<ProductCustomerUseFrequencyDto> dtos, CancellationToken cancellationToken = default)
        {
            // Null or empty input returns before any transaction is opened.
            if (dtos == null || !dtos.Any())
            {
                return;
            }

            await DbContext.RunInTransactionAsync(conn =>
            {
                // Only DTOs with a positive Id are written. If none remain, the transaction body
                // returns without writing anything.
                dtos = dtos.Where(dto => dto.Id > 0).ToList();
                if (!dtos.Any())
                {
                    return;
                }

                foreach (var dto in dtos)
                {
                    // InsertOrReplace replaces any existing row with the same primary key, so a
                    // DTO saved twice leaves one row holding its latest values.
                    conn.InsertOrReplace(dto.ToEntity());
                }
            });
        }

        /// <summary>
        /// 从本地获取最早的更新时间(根据客户id过滤)
        /// </summary>
        /// <param name="custId">客户id</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task<DateTime> GetLeastUpdateTimeAsync(long custId, CancellationToken cancellationToken = default)
        {
            // A custId of 0 returns DateTime.MinValue without querying the database.
            if (custId == 0)
            {
                return Task.FromResult(DateTime.MinValue);
            }

            var query = DbContext.Table<ProductCustomerUseFrequencyEntity>().Where(p => custId == p.CustId);
            // Sorting by ModifyTime descending and taking the first row gives the newest time. If
            // the customer has no rows, the result is null and the continuation maps it to
            // DateTime.MinValue. If the token is cancelled before the continuation runs, the
            // returned task is cancelled.
            return query.OrderByDescending(p => p.ModifyTime).FirstOrDefaultAsync()
                        .ContinueWith(task => task.Result?.ModifyTime ?? DateTime.MinValue, cancellationToken);
        }
    }
}
