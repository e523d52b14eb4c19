/*
 * Builds a base for app services: it takes the database context and a TS service from
 * StoreRoom.Default, then, when the service's runtime type is generic over a BaseEntity subtype,
 * reads that entity's SQLite Table attribute to fill TableName.
 */
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Linq;
using System.Reflection;


namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseAppService<TS>
    {
        public DbContextBase DbContext { get; }

        public TS Service { get; set; }
        /// <summary>
        /// 查询到的表名
        /// </summary>
        public string TableName { get; set; }
        public BaseAppService(DbContextBase dbContext)
        {
            DbContext = StoreRoom.Default.DbContext;
            Service = StoreRoom.Default.GetService<TS>();
            // Any reflection failure is swallowed, leaving TableName null rather than failing
            // construction.
            try
            {
                Type[] genericTypes = null;
                var tmp = Service;
                if (tmp != null)
                {
                    genericTypes = Service.GetType().GenericTypeArguments;

                    if (genericTypes?.Length > 0)
                    {
                        // Only the first type argument assignable to BaseEntity is used, and if it
                        // has no Table attribute TableName stays null.
                        var entityType = genericTypes
                            .FirstOrDefault(type =>
                                typeof(Mobile.Stores.Entity.BaseEntity).IsAssignableFrom(type));
                        if (entityType != null)
                        {
                            var tableAttri = entityType.GetCustomAttribute<TableAttribute>();
                            TableName = tableAttri?.Name;
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
