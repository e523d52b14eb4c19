using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Stores the last sync time per module; module names are kept in lower case so lookups ignore
    /// case.
    /// </summary>
    public class PullRecordService : BaseService<long, PullRecordEntity>
    {
        public PullRecordService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public async Task<DateTime?> GetLastPullTimeAsync(string module)
        {
            if (string.IsNullOrEmpty(module)) throw new ArgumentNullException(nameof(module), "模块名称不能为空");
            module = module.ToLowerInvariant();
            var res = await DbContext.Table<PullRecordEntity>().Where(x => x.Module == module).FirstOrDefaultAsync();
            return res?.LastPullTime;
        }

        /// <summary>
        /// Keys in the result keep the caller's original casing, one entry per requested module. A
        /// module listed twice in any casing makes the add throw.
        /// </summary>
        public async Task<Dictionary<string, DateTime?>> GetLastPullTimeAsync(IEnumerable<string> modules)
        {
            if (modules == null || !modules.Any()) throw new ArgumentNullException(nameof(modules), "模块名称不能为空");
            // Deferred query; it is enumerated when the SQL is built and again in the loop.
            var moduleCodes = modules.Select(t => t.ToLowerInvariant());
            var res = await DbContext.Table<PullRecordEntity>().Where(x => moduleCodes.Contains(x.Module)).ToListAsync();
            var dic = new Dictionary<string, DateTime?>();
            foreach (var module in modules)
            {
                var mine = res.FirstOrDefault(x => x.Module == module.ToLowerInvariant());
                dic.Add(module, mine?.LastPullTime);
            }
            return dic;
        }

        public async Task SetLastPullTimeAsync(string module, DateTime time)
        {
            if (string.IsNullOrEmpty(module)) throw new ArgumentNullException(nameof(module), "模块名称不能为空");
            module = module.ToLowerInvariant();
            // The minimum date is refused so it cannot stand in as a real sync time.
            if (time == DateTime.MinValue) throw new ArgumentException("时间不能为最小值", nameof(time));
            // Read then create or update is not in a transaction, so two concurrent calls for a
            // new module can both insert.
            var entity = await GetEntityAsync(x => x.Where(p => p.Module == module));
            if (entity == null)
            {
                entity = new PullRecordEntity { Module = module, LastPullTime = time };
                await CreateAsync(entity);
            }
            else
            {
                entity.LastPullTime = time;
                await UpdateAsync(entity);
            }
        }

        /// <summary>
        /// 返回模块拉取数据的情况
        /// </summary>
        public async Task<List<PullRecordEntity>> GetAsync(params string[] modules)
        {
            var moduleCodes = modules.Select(t => t.ToLowerInvariant());
            var res = await DbContext.Table<PullRecordEntity>().Where(x => moduleCodes.Contains(x.Module)).ToListAsync();
            return res;
        }

        public async Task ClearAsync()
        {
            // Resetting the sequence after deleting restarts ids, so every module looks never
            // synced.
            await Repository.DeleteAllAsync();
            await Repository.ResetSequenceAsync();
        }
    }
}
