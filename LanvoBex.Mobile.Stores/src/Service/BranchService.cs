using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class BranchService : BaseService<long, BranchEntity>, IBranchService
    {
        public BranchService(DbContextBase dbContextBase)
            : base(dbContextBase) { }

        /// <summary>
        /// Empty override: no default properties are filled for branches.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, BranchEntity entity, bool isFull)
        {
        }

        /// <summary>
        /// Null means no validation filter is applied to branches.
        /// </summary>
        public override Func<BranchEntity, bool> ValidExpress()
        {
            return null;
        }

        public override List<BranchEntity> Before(SQLiteConnection connection, List<BranchEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            foreach (BranchEntity entity in items)
            {
                /* 指出是否执行映射数据表数更新,执行更新时，一定要为false， 
                 * 更新完时需要设置为 true，需要排除 MdpId 的标识
                 * */
                entity.IsBefValid = entity.IsValid && entity.IsCovertFromSap && entity.MdpId <= 0;
            }
            return items;
        }

        public async Task<List<BranchEntity>> LookupBranchAsync(List<long> companyIds, bool? isValid, int page, int size)
        {
            // None of the arguments are used; every branch is returned unpaged.
            var result = await Repository.GetEntitiesAsync(entity => entity);
            return result;
        }
    }
}
