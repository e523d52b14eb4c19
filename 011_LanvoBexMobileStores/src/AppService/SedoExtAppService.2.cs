using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.AppService
{
    public class SedoExtAppService : BaseAppService<LanvoBex.Mobile.Stores.Service.SedoExtService>
    {
        public SedoExtAppService(DbContextBase dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// 单据扩展 
        /// </summary>
        /// <param name="extDto"></param>
        /// <returns></returns>
        public Task SaveOrUpdateByDtoAsync(SedoExtDto extDto, long billId)
        {
            // Runs as a single transaction so the lookup and the write see the same state.
            return DbContext.RunInTransactionAsync(connection =>
            {
                this.SaveOrUpdateByDto(connection, extDto, billId);

                return;
            });
        }

        /// <summary>
        /// 单据扩展 
        /// </summary>
        /// <param name="extDto"></param>
        /// <returns></returns>
        public void SaveOrUpdateByDto(SQLiteConnection connection, SedoExtDto extDto, long billId)
        {
            SedoExtEntity entity = extDto.ToEntity(billId);

            SedoExtEntity old = null;
            // Id 0 or less is treated as new without a lookup, so such a record is always
            // inserted.
            if (entity.Id > 0)
            {
                old = connection.Table<SedoExtEntity>().FirstOrDefault(e => e.Id == entity.Id);
            }

            if (old != null)
            {
                // Keeps the original creation time on update, since the entity rebuilt from the
                // DTO does not carry the stored value.
                entity.CreateTime = old.CreateTime;
            }
            else
            {
                // Only records first saved on this device are marked as locally created.
                entity.SetLocalCreateState(true);
            }

            // Set after the insert/update choice so both paths stamp the modification time.
            entity.ModifyTime = DateTime.Now;

            if (old != null)
            {
                connection.Update(entity);
            }
            else
            {
                connection.Insert(entity);
            }
        }

        /// <summary>
        /// 批量查询单据扩展信息
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public async Task<List<SedoExtDto>> FindByBillAsync(List<long> billId)
        {
            // A null or empty id list returns null, not an empty list; callers must check for
            // null.
            if (billId == null || !billId.Any())
            {
                return null;
            }

            return await Service.GetEntitiesAsync(billId)
                .ContinueWith(task =>
                 {
                     // Reading Result rethrows the query's exception wrapped in an
                     // AggregateException.
                     var results = task.Result;

                     if (results == null)
                     {
                         return null;
                     }

                     var qResults = results?.Select(e => e.ToDto())?.ToList();

                     return qResults;
                 });
        }

        /// <summary>
        /// 查询单据扩展信息
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public SedoExtEntity FindEntityByBillId(SQLiteConnection connection, long billId)
        {
            // The extension record's Id is the bill id, so this looks up by primary key and
            // returns null when none exists.
            return connection.Table<SedoExtEntity>().FirstOrDefault(entity => entity.Id == billId);
        }

        /// <summary>
        /// 批量查询单据扩展信息
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public List<SedoExtDto> FindByBill(SQLiteConnection connection, List<long> billId)
        {
            if (billId == null || !billId.Any())
            {
                return null;
            }

            return connection
                .Table<SedoExtEntity>()
                .Where(entity => billId.Contains(entity.Id))
                .Select(entity => entity.ToDto())
                .ToList();
        }

        /// <summary>
        /// 批量删除单据扩展
        /// </summary>
        /// <param name="ids"></param>
        /// <returns>影响行数</returns>
        public async Task<int> DeleteByBillIdsAsync(List<long> ids)
        {
            if (ids == null || !ids.Any())
            {
                return 0;
            }

            int count = 0;
            // The count is assigned inside the transaction and read only after the await finishes.
            await DbContext.RunInTransactionAsync(connection =>
            {
                count = this.DeleteByBillIds(connection, ids);
                return;
            });

            return count;
        }

        /// <summary>
        /// 批量删除单据扩展
        /// </summary>
        /// <param name="ids"></param>
        /// <returns>影响行数</returns>
        public int DeleteByBillIds(SQLiteConnection connection, List<long> ids)
        {
            var tableName = connection.Table<SedoExtEntity>().Table.TableName;
            // One "?" placeholder per id, so values are bound rather than spliced into the SQL;
            // e.g. three ids give "in (?,?,?)". An empty list would give "in ()", so callers pass
            // a non-empty list.
            var sqlTemplate = $@"delete from {tableName} where Id in ({string.Join(",", ids.Select(id => "?"))})";

            int rows = connection.Execute(sqlTemplate, ids.Cast<object>().ToArray());

            return rows;
        }
    }
}
