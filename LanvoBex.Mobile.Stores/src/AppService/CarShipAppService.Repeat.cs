/*
 * Reads one page of vehicle or ship records for a distributor and company, optionally narrowed to
 * names that contain the search text. The page is turned into DTOs inside a single transaction.
 * The query fills a captured local variable, which is returned after the transaction is awaited.
 */
namespace LanvoBex.Mobile.Stores.AppService;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

using SQLite;

public class CarShipAppService : BaseAppService<CarShipService>
{
    /// <summary>
    ///     构造函数
    /// </summary>
    /// <param name="dbContext"></param>
    public CarShipAppService(DbContextBase dbContext) : base(dbContext)
    {
    }

    /// <summary>
    ///     获取车船号
    /// </summary>
    /// <param name="queryDto">搜索条件</param>
    /// <returns>搜索结果</returns>
    public async Task<List<CarShipDto>> QueryAsync(VehicleQueryDto queryDto)
    {
        // 起止行数
        int pageNo = (queryDto?.PageNumber ?? 1) - 1;
        // PageNumber is one-based and is turned into a zero-based index just above, so PageNumber
        // 3 with PageSize 20 skips 40 rows. Missing values default to page 1 and 20 rows.
        int pageSize = queryDto?.PageSize ?? 20;

        List<CarShipDto> result = null;

        // 读取分页数据
        await this.DbContext.RunInTransactionAsync(connection =>
        {
            // ToList runs the query and maps it to DTOs while the connection is still inside the
            // transaction.
            result = connection.Table<CarShipEntity>()
                .WhereIf(!string.IsNullOrEmpty(queryDto?.SearchText), entity => entity.Name.Contains(queryDto.SearchText))
                .Where(entity => entity.DistributorId == queryDto.DistributorId && entity.CompanyId == queryDto.CompanyId)
                .Skip(pageNo * pageSize).Take(pageSize)
                .Select(r => r.ToDto()).ToList();
        });

        // This stays null if the transaction callback never assigned it.
        return result;
    }
}
