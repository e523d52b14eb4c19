/*
 * Keeps one last-pull timestamp per module name in a local table. Module names are lowercased
 * before every lookup and write, so names differing only in case share one record. Reads return
 * null for a module that has no record. Writes insert a record the first time and update it
 * afterwards. A bulk read returns the stored records for several modules at once, and a clear
 * removes all of them.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 拉单记录服务类
    /// 管理各模块的最后拉单时间，支持多模块独立记录
    /// </summary>
    public partial class PullRecordService : BaseService<long, PullRecordEntity>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbContextBase">数据库上下文</param>
        public PullRecordService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        #region 查询方法

        /// <summary>
        /// 获取指定模块的最后拉单时间
        /// 当 <paramref name="module"/> 为 null 或空时抛出 <see cref="ArgumentNullException"/>
        /// </summary>
        /// <param name="module">模块名称</param>
        /// <returns>最后拉单时间，如果不存在返回 null</returns>
        public async Task<DateTime?> GetLastPullTimeAsync(string module)
        {
            // Null or empty names throw, but a whitespace-only name passes and is used as a key.
            if (string.IsNullOrEmpty(module))
            {
                throw new ArgumentNullException(nameof(module), "模块名称不能为空");
            }
            // Lowercased to match how SetLastPullTimeAsync stores names; "Orders" and "orders"
            // read the same record.
            module = module.ToLowerInvariant();
            var entity = await DbContext.Table<PullRecordEntity>()
                .Where(x => x.Module == module)
                .FirstOrDefaultAsync();

            return entity?.LastPullTime;
        }

        #endregion 查询方法

        #region 设置方法

        /// <summary>
        /// 设置指定模块的最后拉单时间
        /// 当 <paramref name="module"/> 为 null 或空时抛出 <see cref="ArgumentNullException"/>
        /// 当 <paramref name="time"/> 为 <see cref="DateTime.MinValue"/> 时抛出 <see cref="ArgumentException"/>
        /// </summary>
        /// <param name="module">模块名称</param>
        /// <param name="time">拉单时间</param>
        public async Task SetLastPullTimeAsync(string module, DateTime time)
        {
            if (string.IsNullOrEmpty(module))
            {
                throw new ArgumentNullException(nameof(module), "模块名称不能为空");
            }
            module = module.ToLowerInvariant();

            // Only MinValue is rejected. Any other time, including one earlier than the stored
            // value, overwrites it.
            if (time == DateTime.MinValue)
            {
                throw new ArgumentException("时间不能为最小值", nameof(time));
            }

            // Acts as an upsert: a new record is created when the module has none, otherwise the
            // existing one is updated.
            var entity = await GetEntityAsync(x => x.Where(p => p.Module == module));
            if (entity == null)
            {
                entity = new PullRecordEntity
                {
                    Module = module,
                    LastPullTime = time,
                };
                await CreateAsync(entity);
            }
            else
            {
                entity.LastPullTime = time;

                await UpdateAsync(entity, true);
            }
        }

        #endregion 设置方法

        #region Entity 访问

        /// <summary>
        /// 批量获取多个模块的拉单记录
        /// </summary>
        /// <param name="modules">模块名称数组</param>
        /// <returns>拉单记录列表</returns>
        public async Task<List<PullRecordEntity>> GetAsync(params string[] modules)
        {
            // Each name is lowercased the same way as in the single-module methods. Modules with
            // no record are simply absent from the result, and result order does not follow
            // argument order.
            var moduleCodes = modules.Select(t => t.ToLowerInvariant());
            var result = await DbContext.Table<PullRecordEntity>()
                .Where(x => moduleCodes.Contains(x.Module))
                .ToListAsync();

            return result;
        }

        #endregion Entity 访问

        /// <summary>
        /// 清空所有拉单记录（危险操作）
        /// </summary>
        public async Task ClearAsync()
        {
            // Removes the records of every module, so each later read returns null until the
            // module is set again. The sequence reset runs only after the delete has finished.
            await Repository.DeleteAllAsync();
            await Repository.ResetSequenceAsync();
        }
    }
}
