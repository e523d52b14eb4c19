/*
 * Base class for services that takes the shared database context and a TS service from
 * StoreRoom.Default, then reads the SQLite table name from the first generic argument of the
 * service's type that derives from BaseEntity.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Linq;
using System.Reflection;

namespace LanvoBex.Mobile.Stores.AppService
{
    public class BaseAppService<TS>
    {
        public BaseAppService(DbContextBase dbContext)
        {
            DbContext = StoreRoom.Default.DbContext;
            Service = StoreRoom.Default.GetService<TS>();
            try
            {
                // A null Service or a non-generic service type skips the lookup, so TableName
                // stays null.
                if (Service?.GetType().GenericTypeArguments is Type[] classTypes && classTypes.Length > 0)
                {
                    var entityType = classTypes.FirstOrDefault(type => typeof(BaseEntity).IsAssignableFrom(type));
                    if (entityType != default(Type))
                    {
                        // This is null when the entity has no TableAttribute, and any exception
                        // during the lookup is swallowed, which also leaves TableName null.
                        TableName = entityType.GetCustomAttribute<TableAttribute>()?.Name;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 数据库上下文
        /// </summary>
        public DbContextBase DbContext { get; }

        /// <summary>
        /// service
        /// </summary>
        public TS Service { get; set; }

        /// <summary>
        /// 表名称
        /// </summary>
        public string TableName { get; set; }
    }
}
