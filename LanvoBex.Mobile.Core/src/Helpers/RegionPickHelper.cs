/*
 * Serves province, city and district regions from a local store, refreshing the store from the
 * base-data API at most once every seven days. GetRegionsAsync lets one caller at a time through a
 * single-slot semaphore and refreshes when the stored timestamp is older than seven days. It then
 * returns either the children of parentId or every region. GetAndCacheRegionsAsync fetches
 * regions, adds their parents and grandparents through GetParent, and replaces the whole cached
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class RegionPickHelper
    {
        private static readonly IBaseDataApi _baseDataApi = RequestApiManager.Current.GetApiClient<IBaseDataApi>();
        private static readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();
        /// <summary>
        /// A single slot lets only one caller check and refresh at a time, so two callers do not
        /// download the regions together.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// 获取地区信息
        /// </summary>
        /// <param name="parentId"></param>
        internal static async Task<List<RegionCacheEntity>> GetRegionsAsync(long? parentId = default)
        {
            try
            {
                await _semaphoreSlim.WaitAsync();
                //7天内获取过则不重新获取
                var lastUpdate = Preferences.Get("region_last_update_time", DateTime.MinValue);
                // For example, a last update 8 days ago triggers a refresh, while one 6 days ago
                // does not.
                if (lastUpdate.AddDays(7) < DateTime.Now)
                {
                    //获取并本地化省市区
                    await GetAndCacheRegionsAsync();
                    Preferences.Set("region_last_update_time", DateTime.Now);

                }
                if (parentId != null)
                    return await _localDataService.SearchAsync<RegionCacheEntity>(t => t.ParentId == parentId.Value);

                // The Id > 0 filter returns every cached region with a positive id.
                return await _localDataService.SearchAsync<RegionCacheEntity>(t => t.Id > 0);
            }
            catch (Exception e)
            {
                // Any failure, including one during the refresh, is tracked and turned into an
                // empty list.
                e.Track();
                return new List<RegionCacheEntity>();
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        private static async Task GetAndCacheRegionsAsync()
        {
            var provinces = ApiResponseHelper.HandleResponse(
                await _baseDataApi.GetRegionsAsync(3));

            var regions = new List<RegionDto>();
            //先拿三级区域的上级区
            var citiesArray = provinces
                .Select(t => t.GetParent())
                .Where(t => t != null && t.Id > 0)
                .Distinct(new GenericEqualityComparer<RegionDto>((t1, t2) => t1.Id == t2.Id,
                    t => t.Id.GetHashCode())).ToArray();


            var districtsArray = citiesArray.Select(t => t.GetParent())
                .Where(t => t != null && t.Id > 0)
                .Distinct(new GenericEqualityComparer<RegionDto>((t1, t2) => t1.Id == t2.Id,
                t => t.Id.GetHashCode())).ToArray();

            // The list is ordered grandparents, then parents, then the fetched regions.
            regions.AddRange(districtsArray);
            regions.AddRange(citiesArray);
            regions.AddRange(provinces);

            var entities = regions.Select(t => new RegionCacheEntity()
            {
                Id = t.Id,
                Name = t.Name,
                FullName = t.FullName,
                FullPath = t.FullPath,
                ParentId = t.ParentId
            }).ToList();

            // Both the delete and the insert run in one RunTruncationAsync callback, so the
            // previous cache is replaced as a whole.
            await _localDataService.RunTruncationAsync(connection =>
            {
                connection.DeleteAll<RegionCacheEntity>();
                connection.InsertAll(entities);
            });
        }
    }
}
