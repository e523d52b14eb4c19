/*
 * Handles ProductCatalogStatisticsEntity records as IProductCatalogStatisticsService through
 * BaseService, but clears the whole table before a non-empty batch is passed on, so rows from
 * earlier batches are gone before base processing.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface;
using SQLite;
using System.Collections.Generic;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ProductCatalogStatisticsService : BaseService<long, ProductCatalogStatisticsEntity>, IProductCatalogStatisticsService
    {
        public ProductCatalogStatisticsService(DbContextBase dbContextBase) : base(dbContextBase) { }

        public override List<ProductCatalogStatisticsEntity> Before(SQLiteConnection connection, List<ProductCatalogStatisticsEntity> items, bool isFull, CancellationToken cancellationToken = default(CancellationToken))
        {
            // An empty list skips the delete and keeps stored rows; a list of one or more items
            // wipes every row first.
            if (items.Count > 0)
            {
                connection.DeleteAll<ProductCatalogStatisticsEntity>();
            }
            // The delete runs before base.Before, so the base step works against an emptied table.
            return base.Before(connection, items, isFull, cancellationToken);
        }
    }
}
