/*
 * Handles ProductBusslineChannelTypeEntity records through BaseService, but clears the whole table
 * before a non-empty batch is passed on, so rows from earlier batches are gone before base
 * processing.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Collections.Generic;
using System.Threading;



namespace LanvoBex.Mobile.Stores.Service
{
    public class ProductBusslineChannelTypeService : BaseService<long, ProductBusslineChannelTypeEntity> 
    {
        public ProductBusslineChannelTypeService(DbContextBase dbContextBase) : base(dbContextBase) { }

        public override List<ProductBusslineChannelTypeEntity> Before(SQLiteConnection connection, List<ProductBusslineChannelTypeEntity> items, bool isFull, CancellationToken cancellationToken = default(CancellationToken))
        {
            // An empty list skips the delete and keeps stored rows; a list of one or more items
            // wipes every row first.
            if (items.Count > 0)
            {
                connection.DeleteAll<ProductBusslineChannelTypeEntity>();
            }
            // The delete runs before base.Before, so the base step works against an emptied table.
            return base.Before(connection, items, isFull, cancellationToken);
        }
    }
}
