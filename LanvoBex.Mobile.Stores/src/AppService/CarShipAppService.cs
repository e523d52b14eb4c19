/*
 * Returns one page of car-ship records from the local SQLite store, matching the caller's
 * distributor and company and optionally a name fragment. The query runs inside a transaction on
 * the shared database context, and each matching row is turned into a DTO before the list is
 * handed back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService;

public partial class CarShipAppService : BaseAppService<CarShipService>
{
    public CarShipAppService(DbContextBase dbContext) : base(dbContext)
    {
    }

    public async Task<List<CarShipDto>> QueryAsync(VehicleQueryDto queryDto)
    {
       // PageNumber is 1-based, defaulting to page 1 of 20; page 3 with size 20 skips 40 rows.
       int pageNo= (queryDto?.PageNumber??1) - 1;
       int pageSize = queryDto?.PageSize ?? 20;
        // Declared outside the callback so the lambda can fill it and the method can return it
        // once the transaction has been awaited.
        List<CarShipDto> result = null;
        await DbContext.RunInTransactionAsync((connection) =>
        {
            // Search text narrows by name only when non-empty; distributor and company must always
            // both match.
            result = connection.Table<CarShipEntity>().WhereIf(!string.IsNullOrEmpty(queryDto?.SearchText),entity =>
                    entity.Name.Contains(queryDto.SearchText)).Where(entity =>
                    entity.DistributorId == queryDto.DistributorId && entity.CompanyId == queryDto.CompanyId)
                .Skip(pageNo * pageSize)
                .Take(pageSize)
                .Select(r => r.ToDto()).ToList();
        });
        // The list holds at most pageSize items and is empty when no row matches.
        return result;
    }
}
