/*
 * Saves, reads and deletes the sales-bill extension row, whose Id is matched against the bill id.
 * SaveOrUpdateByDto converts a SedoExtDto into an entity and looks for an existing row by that Id.
 * It then either updates the row, keeping the original CreateTime, or inserts it marked as locally
 * created. The async methods wrap the connection overloads in a DbContext transaction.
 */
namespace LanvoBex.Mobile.Stores.AppService
{
    using LanvoBex.Mobile.Data.Models.Sedo;
    using LanvoBex.Mobile.Stores.Entity;
    using LanvoBex.Mobile.Stores.Extensions;
    using LanvoBex.Mobile.Stores.ORM;
    using LanvoBex.Mobile.Stores.Service;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// 销售单主表扩展应用服务
    /// </summary>
    public partial class SedoExtAppService : BaseAppService<SedoExtService>
    {
        public SedoExtAppService(DbContextBase dbContext) : base(dbContext)
        {
        }

        #region 写入操作

        /// <summary>
        /// 根据dto 保存销售单扩展数据
        /// </summary>
        /// <param name="extDto"></param>
        /// <param name="billId"></param>
        public Task SaveOrUpdateByDtoAsync(SedoExtDto extDto, long billId)
        {
            return DbContext.RunInTransactionAsync(connection =>
            {
                SaveOrUpdateByDto(connection, extDto, billId);
            });
        }

        /// <summary>
        /// 根据dto 保存销售单扩展数据
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="extDto"></param>
        /// <param name="billId"></param>
        public void SaveOrUpdateByDto(SQLiteConnection connection, SedoExtDto extDto, long billId)
        {
            var entity = extDto.ToEntity(billId);
            var oldEntity = default(SedoExtEntity);
            // The lookup runs only for a positive Id. At zero or below, oldEntity stays null and
            // the entity is inserted.
            if (entity.Id > 0)
            {
                oldEntity = connection.Table<SedoExtEntity>().FirstOrDefault(e => e.Id == entity.Id);
            }

            if (oldEntity is not null)
            {
                // Copying the stored CreateTime stops an update from resetting when the row was
                // first created.
                entity.CreateTime = oldEntity.CreateTime;
            }
            else
            {
                entity.SetLocalCreateState(true);
            }

            // Local time is used, and it is set on both the update and the insert path.
            entity.ModifyTime = DateTime.Now;
            if (oldEntity is not null)
                connection.Update(entity);
            else
                connection.Insert(entity);
        }
        #endregion
        #region 查询操作


        public SedoExtEntity FindEntityByBillId(SQLiteConnection connection, long billId)
        {
            // The row Id is compared with billId, so the extension row shares the bill's key.
            return connection.Table<SedoExtEntity>().FirstOrDefault(entity => entity.Id == billId);
        }

        public List<SedoExtDto> FindByBill(SQLiteConnection connection, List<long> billId)
        {
            // A null or empty list returns null, not an empty list.
            if (billId == null || !billId.Any())
            {
                return null;
            }

            return connection.Table<SedoExtEntity>().Where(entity => billId.Contains(entity.Id))
                .Select(entity => entity.ToDto()).ToList();
        }

        #endregion

        #region 删除操作

        public async Task<int> DeleteByBillIdsAsync(List<long> ids)
        {
            if (ids == null || !ids.Any())
            {
                return 0;
            }

            var count = 0;

            // count is captured by the lambda, assigned inside the transaction, and returned after
            // the await completes.
            await DbContext.RunInTransactionAsync(connection =>
            {
                count = DeleteByBillIds(connection, ids);
            });
            return count;
        }

        public int DeleteByBillIds(SQLiteConnection connection, List<long> ids)
        {
            var tableMap = connection.Table<SedoExtEntity>();
            var tableName = tableMap.Table.TableName;
            // One ? marker is emitted per id, so ids [3, 4, 7] give "Id in (?,?,?)" with the ids
            // bound in that order. The number of deleted rows is returned.
            var cmd = $"delete from {tableName} where Id in ({string.Join(",", ids.Select(id => "?"))})";
            return connection.Execute(cmd, ids.Cast<object>().ToArray());
        }

        #endregion
    }
}
