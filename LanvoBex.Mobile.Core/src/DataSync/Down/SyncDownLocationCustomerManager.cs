/*
 * Downloads customers for one province and city. DownloadAsync first resolves the names to a
 * region full path through IBaseDataService, then narrows the inherited customer-list download to
 * that region and tags the region afterwards. When no path is found, ExecuteNoRegionAsync either
 * throws a SyncException or finishes without downloading, depending on the constructor flag.
 */
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownLocationCustomerManager : SyncDownCustomerListManager
    {
        private readonly bool _forceErrorWhenEmpty;

        private readonly IBaseDataService _baseDataService;

        public SyncDownLocationCustomerManager(bool forceErrorWhenEmpty = true,
            string provinceName = null, string cityName = null)
        {
            // Resolved once from the Xamarin.Forms DependencyService; the parameterless base
            // constructor has already registered the customer-list services by this point.
            _baseDataService = DependencyService.Get<IBaseDataService>();
            _forceErrorWhenEmpty = forceErrorWhenEmpty;
            ProvinceName = provinceName;
            CityName = cityName;
        }

        protected override async System.Threading.Tasks.Task DownloadAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            var region = await FindRegionPathAsync();
            if (!string.IsNullOrEmpty(region))
            {
                // Creates QueryParam only when none is set, so an existing query keeps its other
                // fields and only has RegionFullPath overwritten.
                QueryParam ??= new Data.Request.DataTransferQueryDto();
                QueryParam.RegionFullPath = region;
                await base.DownloadAsync(cancellationToken);
                // Runs only after the base download finishes without an exception, because an
                // exception from the awaited call skips this line.
                Toolkit.CustomerOfflineTag.CreateWithCity(region).Tag();
            }
            else
            {
                await ExecuteNoRegionAsync(cancellationToken);
            }            
        }

        protected virtual System.Threading.Tasks.Task ExecuteNoRegionAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            if (_forceErrorWhenEmpty)
                throw new SyncException("当前城市无客户", new System.Exception("当前城市无客户"));
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public string ProvinceName { get; set; }

        public string CityName { get; set; }

        /// <summary>
        /// Returns null when either name is null or empty, or when the service finds no region;
        /// DownloadAsync treats null and empty alike.
        /// </summary>
        private async System.Threading.Tasks.Task<string> FindRegionPathAsync()
        {
            if (string.IsNullOrEmpty(ProvinceName) || string.IsNullOrEmpty(CityName))
                return null;

            var region = await _baseDataService.QueryByRegionByNameAsync(ProvinceName, CityName, null);
            return region?.FullPath;
        }
    }
}
