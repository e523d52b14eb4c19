using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.ORM
{
    /// <summary>
    /// 分页查询结果：当前页实体与符合条件的总行数
    /// </summary>
    public class EntitySet<TEntity>
    {
        public EntitySet(int pageSize, int pageIndex, int totalRecords, List<TEntity> entities)
        {
            PageSize = pageSize;
            PageIndex = pageIndex;
            TotalRecords = totalRecords;
            Entities = entities ?? new List<TEntity>();
        }

        public int PageSize { get; }

        public int PageIndex { get; }

        public int TotalRecords { get; }

        public List<TEntity> Entities { get; }
    }
}
