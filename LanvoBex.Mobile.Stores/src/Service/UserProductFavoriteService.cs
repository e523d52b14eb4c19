/*
 * Toggles a user's product favourite in the local store by means of the entity State flags.
 * SetFavoriteAsync finds an existing row by user, company and product. When state is true it
 * revives that row or creates a new one. When state is false, a row still in the Added state is
 * deleted, and any other row is kept but marked Deleted and invalid.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class UserProductFavoriteService:BaseService<long,UserProductFavoriteEntity>, IUserProductFavoritesCreateOrUpdateService
    {
        #region 属性
        /// <summary>
        /// Names UserId and ProdId as the union key properties the base class reads for this
        /// entity.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { "UserId", "ProdId" };
        #endregion

        #region 构造函数
        public UserProductFavoriteService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
        #endregion

        #region 设置添加字段
        // 添加前设置
        public override void SetDefaultProperty(SQLite.SQLiteConnection connection, UserProductFavoriteEntity entity, bool isFull)
        {

        }
        #endregion

        /// <summary>
        /// Each lookup filter applies only when its id is positive, so a dto with ProdId 0 is not
        /// narrowed by product at all.
        /// </summary>
        public async Task SetFavoriteAsync(UserProductFavoritesCreateOrUpdateDto dto, bool state)
        {
            // 检查产品收藏记录
            var oldEntity = await GetEntityAsync(q => q
               .WhereIf(dto.UserId > 0, o => o.UserId == dto.UserId)
               .WhereIf(dto.CompanyId > 0, o => o.CompanyId == dto.CompanyId)
               .WhereIf(dto.ProdId > 0, o => o.ProdId == dto.ProdId));

            if (state)
            {
                if (oldEntity != null)
                {
                    // Resetting to Unchanged and valid undoes an earlier Deleted mark left by a
                    // false call.
                    oldEntity.State = EntityState.Unchanged;
                    oldEntity.IsValid = true;
                    await UpdateAsync(oldEntity, true);
                }
                else// 新增产品收藏
                {
                    // New rows get a Snowflake id and State Added, which lets a later false call
                    // delete them outright.
                    var newEntity = new UserProductFavoriteEntity()
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CompanyId = dto.CompanyId,
                        ProdId = dto.ProdId,
                        UserId = dto.UserId,
                        CreateTime = DateTime.Now,
                        Remark = dto.Remark,
                        IsValid = true,
                        State = EntityState.Added
                    };
                    await CreateAsync(newEntity);
                }
            }
            else
            {
                // Removing a favourite that has no row does nothing.
                if (oldEntity == null)
                {
                    return;
                }

                // A row still in the Added state is deleted by id instead of being flagged.
                if (oldEntity.State == EntityState.Added)
                {
                    await DeleteAsync(oldEntity.Id);
                }
                else
                {
                    // Other rows remain stored, and the removal is recorded only through IsValid
                    // false and State Deleted.
                    oldEntity.IsValid = false;
                    oldEntity.State = EntityState.Deleted;
                    await UpdateAsync(oldEntity, false);
                }
            }
        }
    }
}
