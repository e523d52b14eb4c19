/*
 * Looks up the last pull time for each given module name, lowercasing the names before comparing
 * them with the stored Module column.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class PullRecordService : BaseService<long, PullRecordEntity>
    {

        public async Task<Dictionary<string, DateTime?>> GetLastPullTimeAsync(IEnumerable<string> modules)
        {
            // Both null and empty input throw, so callers always get at least one entry back.
            if (modules == null || !modules.Any()) throw new ArgumentNullException(nameof(modules), "模块名称不能为空");
            var moduleCodes = modules.Select(t => t.ToLowerInvariant());
            var res = await DbContext.Table<PullRecordEntity>().Where(x => moduleCodes.Contains(x.Module)).ToListAsync();
            var dic = new Dictionary<string, DateTime?>();
            foreach (var module in modules)
            {
                var mine = res.FirstOrDefault(x => x.Module == module.ToLowerInvariant());
                // Keys keep the caller's original casing; a module with no record maps to null,
                // and a name repeated in modules makes Add throw.
                dic.Add(module, mine?.LastPullTime);
            }
            return dic;
        }
    }
}
