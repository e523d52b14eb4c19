/*
 * Backs a city picker page. On construction it loads every region from the base-data service and
 * groups them by Letter into lettered lists. It then loads the user's recently visited cities. The
 * search and clear commands re-run the same filter over the cached Regions using Keyword, building
 * results on a worker thread and publishing them to Letters and Cities on the main thread.
 * Selecting a city records the visit through the service and then hands the city to SelectAction,
 * whether the city was tapped, passed directly or resolved from the located province, city and
 * district.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Services;
using System.Collections.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// 选择城市 视图模型
    /// </summary>
    public class CustomerCityPickViewModel : ViewModelBase
    {
        /// <summary>
        /// Initial CurrentLocatedCity value, replaced only when a non-null CurrentLocationInfo is
        /// assigned.
        /// </summary>
        const string LocationPlaceholder = "定位中";
        private readonly IBaseDataService _baseDataService;
        private string _currentLocatedCity;
        private string _currentLocatedDistrict;
        private List<CityList> _cities;
        private AMapLocationInfo _currentLocationInfo;
        private string _keyword;

        public ObservableCollection<City> RecentlyUsedCities { get; } = new ObservableCollection<City>();
        public ObservableCollection<string> Letters { get; } = new ObservableCollection<string>();

        /// <summary>
        /// 初始化选择城市视图模型
        /// </summary>
        public CustomerCityPickViewModel()
        {
            _baseDataService = this.GetService<IBaseDataService>();
            CurrentLocatedCity = LocationPlaceholder;
            // Initialize is async void, so the constructor returns before regions load, and
            // Regions and Cities stay null until then; the search commands check Regions for this.
            Initialize();
        }

        /// <summary>
        /// 选择城市动作
        /// </summary>
        public System.Action<City> SelectAction { get; set; }

        /// <summary>
        /// Regions are fetched once, and every later search filters this cached list instead of
        /// calling the service again.
        /// </summary>
        public List<RegionDto> Regions { get; set; }

        /// <summary>
        /// 当前定位城市
        /// </summary>
        public string CurrentLocatedCity
        {
            get => _currentLocatedCity;
            set => SetProperty(ref _currentLocatedCity, value);
        }

        /// <summary>
        /// 当前定位区/县
        /// </summary>
        public string CurrentLocatedDistrict
        {
            get => _currentLocatedDistrict;
            set => SetProperty(ref _currentLocatedDistrict, value);
        }

        /// <summary>
        /// Raises no change notification; it is filled only from CurrentLocationInfo and used to
        /// build the location path in SelectCommand.
        /// </summary>
        public string CurrentLocatedProvince { get; set; }

        /// <summary>
        /// 当前高德地图定位信息
        /// </summary>
        public AMapLocationInfo CurrentLocationInfo
        {
            get => _currentLocationInfo;
            // A null value stores null but leaves the last province, city and district in place;
            // city and district raise change notifications through their own setters.
            set
            {
                _currentLocationInfo = value;

                if (value != null)
                {
                    CurrentLocatedProvince = value.Province;
                    CurrentLocatedCity = value.City;
                    CurrentLocatedDistrict = value.District;
                }
            }

        }

        /// <summary>
        /// 搜索条件
        /// </summary>
        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        /// <summary>
        /// 城市列表
        /// </summary>
        public List<CityList> Cities
        {
            get => _cities;
            set => SetProperty(ref _cities, value);
        }

        /// <summary>
        /// 取得 - 界面加载事件
        /// </summary>
        public ICommand OnPageAddedCommand
        {
            get
            {
                return new Command(() => { });
            }
        }

        /// <summary>
        /// 取得 - 界面移除事件
        /// </summary>
        public ICommand OnPageRemovedCommand
        {
            get
            {
                return new Command(() => { });
            }
        }

        /// <summary>
        /// 取得 - 关闭命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // Each read of a command property builds a new Command instance.
                return new Command(async () =>
                {
                    await NavigationHelper.PopModalAsync();
                });
            }
        }

        /// <summary>
        /// 取得 - 选择城市命令
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                // The argument may be a string, an ItemTappedEventArgs or a City; any other type,
                // or null, leaves city null, and nothing happens.
                return new Command<object>((args) =>
                {
                    City city = null;
                    if (args != null)
                    {
                        if (args is string keyword)
                        {
                            // The string's content is not used; any string selects the
                            // current-location path, which needs loaded regions and a located
                            // district.
                            if (Regions == null || Regions.Count == 0 || string.IsNullOrEmpty(CurrentLocatedDistrict)) return;
                            // For example province P, city C and district D give "P/C/D", and the
                            // first region whose FullName ends with that text is taken.
                            var location = $"{CurrentLocatedProvince}/{CurrentLocatedCity}/{CurrentLocatedDistrict}";
                            var city1 = Regions.FirstOrDefault(r => r.FullName.EndsWith(location));
                            if (city1 != null) city = new City() { Id = city1.Id, FullName = city1.FullName, Name = city1.Name };
                        }

                        if (args is ItemTappedEventArgs input) city = input.Item as City;
                        if (args is City c) city = c;
                    }

                    if (city == null) return;

                    // UpdateVisitCity is async void, so SelectAction runs without waiting for the
                    // visit to be saved, and a failed save does not stop the selection.
                    UpdateVisitCity(city);
                    SelectAction?.Invoke(city);
                });
            }
        }

        /// <summary>
        /// 取得 - 搜索命令
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (Regions == null) return;
                    await FindCityAsync();
                });
            }
        }

        /// <summary>
        /// 取得 - 清除搜索命令
        /// </summary>
        public ICommand ClearCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Runs only when Keyword is empty, restoring the unfiltered list after the
                    // search box is cleared; a non-empty Keyword leaves the current results as
                    // they are.
                    if (!string.IsNullOrEmpty(Keyword) || Regions == null) return;

                    await FindCityAsync();
                });
            }
        }

        private void OnLocationChanged(AMapLocationInfo locationInfo)
        {
            // Failed readings are ignored, so the previously located values stay shown.
            if (locationInfo.ErrorCode == LocationErrorCode.Success)
            {
                CurrentLocationInfo = locationInfo;
            }
        }

        private async void Initialize()
        {
            try
            {
                Regions = await _baseDataService.GetRegionsAsync();
                // Needs Regions set first, since FindCityAsync filters that list.
                await FindCityAsync();
            }
            catch (Exception ex)
            {
                // On any failure while loading or grouping, the error is tracked, a toast is shown
                // and the page is closed.
                ex.Track();
                DialogService.Toast("城市列表加载失败");
                await NavigationHelper.PopModalAsync();
            }

            // Sits after the try/catch, so recent cities are requested even when region loading
            // failed.
            LoadRecentlyVisitedCities();
        }

        private async void LoadRecentlyVisitedCities()
        {
            try
            {
                var res = await _baseDataService.GetRecentlyVisitedCitiesAsync(CurrentUserId);
                if (res != null)
                {
                    foreach (var r in res)
                    {
                        // The id is kept with the name, so a recent city passed to SelectCommand
                        // hands on, and UpdateVisitCity records, the city's region id.
                        RecentlyUsedCities.Add(new City() { Id = r.Id, Name = r.Name });
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        private async void UpdateVisitCity(City city)
        {
            try
            {
                // Service errors are tracked and swallowed here, because no caller can await or
                // observe this async void method.
                await _baseDataService.CreateUserVisitCityAsync(CurrentUserCompanyId, CurrentUserId, city.Id);
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        private async Task FindCityAsync()
        {
            // Filtering runs on a worker thread; Letters and Cities are updated on the UI thread.
            await Task.Run(() =>
            {
                Func<RegionDto, bool> func = null;

                // A null or empty Keyword keeps every region.
                if (string.IsNullOrEmpty(Keyword))
                {
                    func = dto => true;
                }
                else
                {
                    // Matches a substring of Name or FullName; string.Contains compares ordinally
                    // and is case-sensitive.
                    func = dto => dto.Name.Contains(Keyword) || dto.FullName.Contains(Keyword);
                }

                // Groups are ordered by Letter and cities within a group by Name; regions "Bx" and
                // "Ba" under letter B and "Ax" under letter A give A: [Ax], then B: [Ba, Bx].
                var regions = Regions
                    .Where(func)
                    .GroupBy(region => region.Letter)
                    .Select(g => new
                    {
                        Letter = g.Key,
                        Items = g.OrderBy(t => t.Name).Select(t => new City() { Id = t.Id, Name = t.Name, FullName = t.FullName }).ToList()
                    }).OrderBy(t => t.Letter);

                var list = new List<CityList>();
                var letters = new List<string>();
                foreach (var item in regions)
                {
                    letters.Add(item.Letter);
                    var cityList = new CityList() { Heading = item.Letter };
                    item.Items.ForEach(dto =>
                    {
                        cityList.Add(dto);
                    });

                    list.Add(cityList);
                }

                // Letters and Cities are bound to the view, so they change on the main thread;
                // Cities gets a new list, so SetProperty sees a different reference and raises a
                // change.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Letters.Clear();
                    foreach (var letter in letters) Letters.Add(letter);
                    Cities = list;
                });
            });
        }
    }

    /// <summary>
    /// 城市模型
    /// </summary>
    public class City
    {
        /// <summary>
        /// Copied from the region's Id, and it is the value UpdateVisitCity sends to the service.
        /// </summary>
        public long Id { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool IsCurrent { get; set; }
    }

    /// <summary>
    /// 城市群列表
    /// </summary>
    public class CityList : List<City>
    {
        /// <summary>
        /// Holds the Letter the group was built from; FindCityAsync adds one CityList per distinct
        /// Letter, in the same order as Letters.
        /// </summary>
        public string Heading { get; set; }
    }
}
