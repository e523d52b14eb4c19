/*
 * A view model for picking an administrative region one level at a time, from province down to
 * village. Each tapped item is stored per level in _selectedRegions and its name is written to the
 * matching string property; each of those setters clears the levels below it. Below MaxSelectLevel
 * a tap loads the children of that item, and at MaxSelectLevel it ends the pick through
 * SelectCallback. Children come from the branch-region service, which is local or remote, or from
 * RegionPickHelper, and items already picked are marked Selected. Initialize loads the provinces
 * and then tries a one-shot GPS fix. UseCurrentLocationCommand matches that fix to province, city
 * and district by name.
 */
using Acr.UserDialogs;
using FFImageLoading.Work;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class RegionPickViewModel : DataPickBaseViewModel<RegionPickItemModel>
    {
        /// <summary>
        /// Holds one picked item per level, so tapping again at the same level overwrites it.
        /// GetItemsAsync uses it to mark Selected, and ChangeLevelCommand uses it to find the
        /// parent to reload from.
        /// </summary>
        private readonly Dictionary<RegionLevelType, RegionPickItemModel> _selectedRegions = new Dictionary<RegionLevelType, RegionPickItemModel>();
        private readonly IBaseDataService _service = DependencyService.Resolve<IBaseDataService>();
        /// <summary>
        /// Used instead of _service only when IsRemote is true.
        /// </summary>
        private readonly BaseDataService remoteBaseDataService = new BaseDataService();

        private long _branchId;
        private string _province;
        private string _city;
        private string _county;
        private string _town;
        private string _village;
        private int _currentLevel;
        private bool _showCurrentLocation;
        private bool _showSelectedLocation;
        private bool _useCurrentLocationEnabled;
        private string _locationErrorMessage;
        private bool _showSubmitButton;

        internal bool ShowAllRegions { get; set; }
        internal string RegionFullPath { get; set; }
        internal string RegionFullName { get; set; }
        internal long BranchId
        {
            get => _branchId;
            // Changing the branch invalidates the earlier choice. The callback clears the full
            // name and path and the whole selection.
            set => SetProperty(ref _branchId, value, () =>
            {
                RegionFullName = string.Empty;
                RegionFullPath = string.Empty;
                ClearSelected();
            });
        }
        internal int? RequiredLevel { get; set; }

        private int MaxSelectLevel
        {
            get
            {
                // The cap is 5 levels when the company id is above 1 and ShowAllRegions is false,
                // otherwise 3. RequiredLevel can only lower it: with a cap of 5, a RequiredLevel
                // of 2 gives 2, a RequiredLevel of 7 gives 5, and null gives 5.
                var maxLevel = CurrentUserCompanyId > 1 && !ShowAllRegions ? 5 : 3;
                return RequiredLevel != null ? (RequiredLevel > maxLevel ? maxLevel : RequiredLevel.Value) : maxLevel;
            }
        }


        /// <summary>
        /// Asks for a single fix that includes an address. IsAvaliable rejects results whose
        /// province or city is blank.
        /// </summary>
        private readonly LocationClient _locationClient = new LocationClient
        {
            Option = new LocationOption
            {
                IsNeedAddress = true,
                IsLocationOnce = true
            }
        };
        public string Province
        {
            get => _province;
            set
            {
                if (_province == value) return;
                _province = value;
                RaisePropertyChanged(nameof(Province));
                // Clearing City sets off a chain: City clears County, County clears Town, and Town
                // clears Village. Assigning the value the property already holds returns early, so
                // the lower levels are then kept.
                City = string.Empty;
            }
        }
        public string City
        {
            get => _city;
            set
            {
                if (_city == value) return;
                _city = value;
                RaisePropertyChanged(nameof(City));
                County = string.Empty;
            }
        }
        public string County
        {
            get => _county;
            set
            {
                if (_county == value) return;
                _county = value;
                RaisePropertyChanged(nameof(County));
                Town = string.Empty;
            }
        }
        public string Town
        {
            get => _town;
            set
            {
                if (_town == value) return;
                _town = value;
                RaisePropertyChanged(nameof(Town));
                Village = string.Empty;
            }
        }
        public string Village { get => _village; set => SetProperty(ref _village, value); }
        public int CurrentLevel { get => _currentLevel; set => SetProperty(ref _currentLevel, value); }

        private RegionLevelType CurrentLevelType => (RegionLevelType)CurrentLevel;
        public bool ShowCurrentLocation { get => _showCurrentLocation; set => SetProperty(ref _showCurrentLocation, value); }
        public bool ShowSelectedLocation { get => _showSelectedLocation; set => SetProperty(ref _showSelectedLocation, value); }

        // 当前位置
        public string CurrentLocationName
        {
            // String concatenation treats null parts as empty, so with no location this yields two
            // spaces rather than throwing.
            get => CurrentLocation?.Province + " " + CurrentLocation?.City + " " + CurrentLocation?.District;
        }
        private GeoLocation CurrentLocation { get; set; }
        public bool UseCurrentLocationEnabled { get => _useCurrentLocationEnabled; set => SetProperty(ref _useCurrentLocationEnabled, value); }
        public string LocationErrorMessage { get => _locationErrorMessage; set => SetProperty(ref _locationErrorMessage, value); }

        public bool ShowSubmitButton { get => _showSubmitButton; set => SetProperty(ref _showSubmitButton, value); }
        public bool IsRemote { get; set; }
        public long BussLineId { get; set; }
        public override System.Windows.Input.ICommand SelectCommand
        {
            get
            {
                return new AsyncCommand<ItemTappedEventArgs>(async args =>
                {
                    if (!(args.Item is RegionPickItemModel model))
                        return;

                    // CurrentLevel is set first because CurrentLevelType, which is used as the
                    // dictionary key and in the switch, is derived from it.
                    CurrentLevel = model.Level;

                    _selectedRegions[CurrentLevelType] = model;

                    // 更新当前选择的地区
                    switch ((RegionLevelType)CurrentLevel)
                    {
                        case RegionLevelType.Province:
                            Province = model.Name;
                            break;
                        case RegionLevelType.City:
                            City = model.Name;
                            break;
                        case RegionLevelType.County:
                            County = model.Name;
                            break;
                        case RegionLevelType.Town:
                            Town = model.Name;
                            break;
                        case RegionLevelType.Village:
                            Village = model.Name;
                            break;
                    }

                    // 当前是否最高级
                    if (model.Level < MaxSelectLevel)
                        await GetItemsAsync(model.Id, CurrentLevelType.GetJuniorLevel());
                    else
                        SelectCallback?.Invoke(model);

                    ShowCurrentLocation = false;
                    ShowSelectedLocation = true;
                });
            }

        }
        public ICommand ChangeLevelCommand
        {
            get
            {
                return new AsyncCommand<string>(async args =>
                {
                    // The command parameter is a level number as text. Convert.ToInt32 gives 0 for
                    // null and throws on non-numeric text.
                    var intLevel = Convert.ToInt32(args);
                    CurrentLevel = intLevel;

                    // Throws KeyNotFoundException when nothing has been picked at that level.
                    // Reloading by the stored pick's ParentId shows its siblings again so the user
                    // can choose anew.
                    var parentId = _selectedRegions[(RegionLevelType)CurrentLevel].ParentId;
                    await GetItemsAsync(parentId, (RegionLevelType)intLevel);
                });
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Submits whatever was picked at the current level, which lets the user finish
                    // before reaching MaxSelectLevel.
                    if (_selectedRegions.ContainsKey((RegionLevelType)CurrentLevel))
                    {
                        SelectCallback?.Invoke(_selectedRegions[(RegionLevelType)CurrentLevel]);
                    }
                    else
                    {
                        DialogService.Toast("请选择行政区域");
                    }
                });
            }
        }

        public ICommand UseCurrentLocationCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // Does nothing until GetCurrentLocationAsync has stored a usable fix.
                    if (CurrentLocation == null)
                        return;

                    try
                    {
                        DialogService.ShowLoading();

                        // 省、市、区
                        var province = await GetRegionAsync(CurrentLocation.Province, 0, RegionLevelType.Province, false);
                        if (province == null)
                            return;

                        var city = await GetRegionAsync(CurrentLocation.City, province.Id, RegionLevelType.City, false);
                        if (city == null)
                            return;

                        var district = await GetRegionAsync(CurrentLocation.District, city.Id, RegionLevelType.County, false);
                        if (district == null)
                            return;

                        // Province and city are stored directly. The district is then routed
                        // through SelectCommand, so it follows the same cap logic as a tap.
                        _selectedRegions[RegionLevelType.Province] = new RegionPickItemModel(province);
                        _selectedRegions[RegionLevelType.City] = new RegionPickItemModel(city) { ParentId = province.Id };

                        // Province must be assigned before City, because setting Province clears
                        // City.
                        Province = province.Name;
                        City = city.Name;

                        // Setting ParentId to the city id lets ChangeLevelCommand later reload the
                        // districts of that city.
                        var args = new ItemTappedEventArgs(null, new RegionPickItemModel(district) { ParentId = city.Id }, -1);
                        SelectCommand.Execute(args);
                    }
                    finally
                    {
                        DialogService.HideLoading();
                    }
                });
            }
        }

        public RegionPickViewModel() { }
        /// <summary>
        /// Provinces (parent id 0) are loaded before the location lookup, so the list appears
        /// without waiting up to 10 seconds for the fix.
        /// </summary>
        public async override void Initialize()
        {
            await GetItemsAsync(0, RegionLevelType.Province);
            await GetCurrentLocationAsync();
        }

        internal void ClearSelected()
        {
            // Emptying Province cascades through the setters and clears every lower name too.
            Province = string.Empty;
            _selectedRegions.Clear();
        }

        private async Task GetItemsAsync(long parentId, RegionLevelType level)
        {
            // The list is cleared before loading, so after a failure it stays empty and a toast
            // explains why.
            Items.Clear();

            try
            {
                IsBusy = true;

                var regions = await GetRegionsAsync(parentId, level);
                foreach (var region in regions)
                {
                    var defaultRegion = new RegionPickItemModel
                    {
                        Id = region.Id,
                        Code = region.FullPath,
                        Level = region.Level,
                        Name = region.Name,
                        FullName = region.FullName,
                        FullId = region.FullPath,
                        ParentId = parentId
                    };

                    // Compares against the pick stored for this item's level. A missing pick gives
                    // a null long?, which never equals an id, so the item stays unselected.
                    defaultRegion.Selected = defaultRegion.Id == (_selectedRegions.TryGetValue((RegionLevelType)region.Level, out var selRegion) ? selRegion.Id : (long?)null);

                    Items.Add(defaultRegion);
                }
            }
            catch (NetworkInformationException nex)
            {
                nex.Track();
                DialogService.Toast("网络连接异常");
            }
            catch (SocketException sex)
            {
                sex.Track();
                DialogService.Toast($"网络连接异常：{sex.SocketErrorCode}");
            }
            catch (LanvoBex.Mobile.Service.Apis.RequestFailedException rex)
            {
                rex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (Refit.ApiException rex)
            {
                rex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("应用程序错误");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task<List<RegionLevelDto>> GetRegionsAsync(long parentId, RegionLevelType level)
        {
            List<RegionLevelDto> regions;

            //如果分公司存在区域，直接显示
            if (BranchId > 0 && !ShowAllRegions)
            {
                var query = new BranchRegionQueryDto
                {
                    BranchId = BranchId,
                    ParentId = parentId,
                    Level = (int)level
                };
                if (IsRemote)
                {
                    // The remote query adds the customer-query fields and the business line id.
                    query.IsCustQuery = true;
                    query.CustChannelTypeCode = "17680";
                    query.BussLineId = BussLineId;
                    regions = await remoteBaseDataService.LookupBranchRegionsAsync(query);
                }
                else
                {
                    regions = await _service.LookupBranchRegionsAsync(query);
                }
            }
            else
            {
                // In this path every row gets the requested level rather than a level read from
                // the entity.
                var regionEntities = await RegionPickHelper.GetRegionsAsync(parentId);
                regions = regionEntities.Select(t =>
                   new RegionLevelDto()
                   {
                       Id = t.Id,
                       Level = (int)level,
                       Name = t.Name,
                       FullName = t.FullName,
                       FullPath = t.FullPath
                   }).ToList();
            }

            return regions;
        }

        /// <summary>
        /// Returns the child of parentId with the given id, or null if that child is absent.
        /// </summary>
        private async Task<RegionLevelDto> GetRegionAsync(long id, long parentId, RegionLevelType level)
        {
            var regions = await GetRegionsAsync(parentId, level);
            var existed = regions.FirstOrDefault(t => t.Id == id);

            return existed;
        }

        // 检索区域
        private async Task<RegionLevelDto> GetRegionAsync(string name, long parentId, RegionLevelType level, bool findSimilar = true)
        {
            var regions = await GetRegionsAsync(parentId, level);
            // Looks for a case-insensitive exact name match among the children of parentId.
            var existed = regions.FirstOrDefault(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

            if (findSimilar && existed == null)
            {
                // If there is no exact match, the region with the highest
                // LevenshteinHelper.Calculate result is picked. An empty list still gives null.
                existed = regions
                    .Select(dto => new { Region = dto, Similarity = LevenshteinHelper.Calculate(dto.Name, name) })
                    .OrderByDescending(t => t.Similarity)
                    .FirstOrDefault()?.Region;
            }

            return existed;
        }

        // 获取当亲GPS位置
        internal async Task GetCurrentLocationAsync()
        {
            // Without permission, no fix is attempted and the button is disabled with a message.
            var hasLocationGranted = await PermissionHelper.CheckLocationGranted();
            if (!hasLocationGranted)
            {
                LocationErrorMessage = "定位权限未开启";
                UseCurrentLocationEnabled = false;
            }
            else
            {
                // The token is cancelled after 10 seconds. Any exception, cancellation included,
                // is tracked and leaves locationInfo null, which leads to the unavailable branch.
                var cts = new System.Threading.CancellationTokenSource();
                // 定位超时10秒
                cts.CancelAfter(TimeSpan.FromSeconds(10));

                AMapLocationInfo locationInfo = null;
                try
                {
                    locationInfo = await _locationClient.StartLocationAsync(cts.Token);
                }
                catch (Exception ex)
                {
                    ex.Track();
                }

                if (IsAvaliable(locationInfo))
                {
                    CurrentLocation = new GeoLocation
                    {
                        Longitude = locationInfo.Longitude,
                        Latitude = locationInfo.Latitude,
                        Province = locationInfo.Province,
                        City = locationInfo.City,
                        District = locationInfo.District,
                        Address = locationInfo.Address
                    };
                    LocationErrorMessage = string.Empty;
                    UseCurrentLocationEnabled = true;
                }
                else
                {
                    LocationErrorMessage = "暂无法获取定位";
                    UseCurrentLocationEnabled = false;
                }
            }

            // Refresh
            await Task.Delay(250);
            RaisePropertyChanged(nameof(CurrentLocationName));
            // The current-location panel is shown only when nothing has been picked and no earlier
            // full path or name was given. Otherwise the selected-location panel is shown.
            if (_selectedRegions.Count == 0 && string.IsNullOrWhiteSpace(RegionFullPath) && string.IsNullOrWhiteSpace(RegionFullName))
            {
                ShowCurrentLocation = true;
                ShowSelectedLocation = false;
            }
            else
            {
                ShowCurrentLocation = false;
                ShowSelectedLocation = true;
            }
        }
        internal static bool IsAvaliable(AMapLocationInfo locationInfo)
        {
            // To be usable, a fix must exist, report Success, and have a non-blank province and
            // city. A blank district is still accepted.
            if (locationInfo == null)
                return false;

            if (locationInfo.ErrorCode != LocationErrorCode.Success)
                return false;

            if (string.IsNullOrWhiteSpace(locationInfo.Province))
                return false;

            if (string.IsNullOrWhiteSpace(locationInfo.City))
                return false;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The location client is owned by this view model, so it is released here before base
            // disposal.
            _locationClient.Dispose();
            base.Dispose(disposing);
        }
    }

    public class RegionPickItemModel : DataPickItemModel
    {
        public RegionPickItemModel()
        {
        }
        /// <summary>
        /// Copies the DTO's ParentId as well, and UseCurrentLocationCommand overrides it for city
        /// and district picks.
        /// </summary>
        public RegionPickItemModel(RegionLevelDto dto)
            : base(dto.Id, dto.Name, dto.FullPath, true)
        {
            FullId = dto.FullPath;
            FullName = dto.FullName;
            Level = dto.Level;
            ParentId = dto.ParentId;
        }
        /// <summary>
        /// 省、市、区等全路径 (离线计划 需要）
        /// </summary>
        public string FullId { get; set; }

        /// <summary>
        /// 省、市、区等全称 (离线计划 需要）
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 父级ID
        /// </summary>
        public long ParentId { get; set; }
    }
}
