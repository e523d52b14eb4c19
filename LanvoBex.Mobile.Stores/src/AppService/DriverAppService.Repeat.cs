/*
 * Reads one page of drivers for a distributor and company from local storage and returns them as
 * DTOs. The search text, when given, narrows the results to drivers whose phone or name contains
 * it. The query runs inside a transaction on the shared DbContext.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.AppService
{
    public class DriverAppService : BaseAppService<DriverService>
    {
        public DriverAppService(DbContextBase dbContext) : base(dbContext)
        {
        }

        public async Task<List<DriverDto>> QueryAsync(DriverQueryDto queryDto)
        {
            // PageNumber is 1-based, so PageNumber 3 with PageSize 20 gives pageNo 2, which skips
            // 40 rows and takes 20. A missing size defaults to 20.
            int pageNo = (queryDto?.PageNumber - 1 ?? 0), pageSize = queryDto?.PageSize ?? 20;
            List<DriverDto> result = null;
            // The callback fills result, and awaiting the transaction ensures it is assigned
            // before the method returns.
            await DbContext.RunInTransactionAsync(connection =>
            {
                // The text filter is applied only when SearchText is non-empty. The distributor
                // and company match is always required.
                result = connection.Table<DriverEntity>()
                    .WhereIf(!string.IsNullOrEmpty(queryDto?.SearchText), entity => entity.Phone.Contains(queryDto.SearchText) || entity.Name.Contains(queryDto.SearchText))
                    .Where(entity => entity.DistributorId == queryDto.DistributorId && entity.CompanyId == queryDto.CompanyId)
                    .Skip(pageNo * pageSize).Take(pageSize)
                    .Select(r => r.ToDto()).ToList();
            });
            return result;
        }
    }
}
