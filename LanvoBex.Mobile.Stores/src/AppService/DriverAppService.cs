/*
 * Reads one page of locally stored drivers for a given distributor and company, optionally
 * narrowed by search text, and maps the entities to DTOs inside a database transaction.
 */
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DriverAppService : BaseAppService<DriverService>
    {
        public DriverAppService(DbContextBase dbContext) : base(dbContext)
        {

        }

        public async Task<List<DriverDto>> QueryAsync(DriverQueryDto queryDto)
        {
            // PageNumber is 1-based and defaults to 1; the zero-based value feeds Skip, so page 3
            // with size 20 skips 40 rows.
            int pageNo = (queryDto?.PageNumber ?? 1) - 1;
            int pageSize = queryDto?.PageSize ?? 20;
            List<DriverDto> result = null;
            // The query runs inside the transaction callback and stores its list in result, which
            // is read only after the await completes.
            await DbContext.RunInTransactionAsync(connection =>
            {

                // The search filter applies only to non-empty text and matches phone or name
                // containing it; the distributor and company filter always applies.
                result = connection.Table<DriverEntity>()
                    .WhereIf(!string.IsNullOrEmpty(queryDto?.SearchText),
                    entity => entity.Phone.Contains(queryDto.SearchText) || entity.Name.Contains(queryDto.SearchText))
                    .Where(entity =>
                    entity.DistributorId == queryDto.DistributorId && entity.CompanyId == queryDto.CompanyId
                    ).Skip(pageNo * pageSize).Take(pageSize).Select(r => r.ToDto()).ToList();

            });
            return result;
        }
    }
}
