/*
 * Downloads the product module into the local store. The constructors register product, price-set,
 * product-line, favorite and catalog services and may preset the query. BeforeSaveAsync empties
 * nine product and price tables in one transaction. OnCompleted adds an ExtProline processing pass
 * when isFull is false before handing over to the base completion.
 */
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownProductInfoManager : SyncDownToStoreDBManager
    {
        public SyncDownProductInfoManager() : base(DownloadModule.Product)
        {
            RegisterService<CompanyProductService>();
            RegisterService<ExtProdLineShipService>();
            RegisterService<PriceSetCustomerRelService>();
            RegisterService<PriceSetCustTypeRelService>();
            RegisterService<PriceSetDetailService>();
            RegisterService<PriceSetService>();
            RegisterService<ProdStatisticService>();
            RegisterService<ProductLineService>();
            RegisterService<ProductService>();
            RegisterService<UserProductFavoriteService>();
            RegisterService<ProductCatalogClassificationService>();
            RegisterService<ProductCatalogDetailService>();
            RegisterService<ProductCatalogStatisticsService>();
        }

        /// <summary>
        /// Chaining to this() registers the services first; the given condition then replaces
        /// QueryParam as passed, including when it is null.
        /// </summary>
        public SyncDownProductInfoManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }

        protected override async Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            // Only the product, price-set, product-line, statistic and line-shipping tables are
            // cleared here; the favorite and catalog tables registered above are left as they are.
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                conn.DeleteAll<CompanyProductEntity>(true);
                conn.DeleteAll<ExtProdLineShipEntity>(true);
                conn.DeleteAll<PriceSetCustomerRelEntity>(true);
                conn.DeleteAll<PriceSetCustTypeRelEntity>(true);
                conn.DeleteAll<PriceSetDetailEntity>(true);
                conn.DeleteAll<PriceSetEntity>(true);
                conn.DeleteAll<ProdStatisticEntity>(true);
                conn.DeleteAll<ProductLineEntity>(true);
                conn.DeleteAll<ProductEntity>(true);
            });
        }

        protected override async Task OnCompleted(bool isFull)
        {
            // When isFull is false, ProcessExtProline runs in its own transaction and must finish
            // before base.OnCompleted; when isFull is true only the base step runs.
            if(!isFull)
                await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
                {
                    conn.ProcessExtProline();
                });
            await base.OnCompleted(isFull);
        }
    }
}
