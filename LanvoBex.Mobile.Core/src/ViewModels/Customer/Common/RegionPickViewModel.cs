/*
 * Drives a step-by-step region picker, from province down to at most village, on top of the
 * generic data-pick base. Each tap in SelectCommand records the item in _selectedRegions under its
 * level, sets the matching name property and either loads the next level through GetItemsAsync or
 * hands the item to SelectCallback once MaxSelectLevel is reached. The Province-to-Village setters
 * cascade, so a new value at one level blanks every level below it. Initialize rebuilds this state
 * from the slash-separated RegionFullId and RegionFullName before the first load, and
 * ChangeLevelCommand reloads a level's siblings using the ParentId stored with its selection.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Refit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 服务范围选择模型
    /// </summary>
    public class RegionPickViewModel : DataPickBaseViewModel<RegionPickItemModel>
    {
        private readonly IBaseDataService _service;
        /// <summary>
        /// Display names of the chosen region at each level, bound to the level tabs.
        /// </summary>
        private string _province, _city, _county, _town, _village;
        private int _currentLevel;
        /// <summary>
        /// Chosen item per level, keyed 1 to 5. It survives list reloads and is the source for
        /// Submit, ChangeLevel and the Selected flags.
        /// </summary>
        readonly Dictionary<int, RegionPickItemModel> _selectedRegions = new Dictionary<int, RegionPickItemModel>();

        public override ObservableRangeCollection<RegionPickItemModel> Items { get; } = new ObservableRangeCollection<RegionPickItemModel>();

        private bool _wholeLevel = true;
        public RegionPickViewModel()
        {
            _service = this.GetService<IBaseDataService>();
        }

        #region 属性
        /// <summary>
        /// 行政区全称编码
        /// </summary>
        public string RegionFullId { get; set; }

        /// <summary>
        /// 行政区全称
        /// </summary>
        public string RegionFullName { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// Number of levels the user must walk through before a tap completes the pick: 3 for
        /// company id 1, and 5 for any other company.
        /// </summary>
        private int MaxSelectLevel
        {
            get
            {
                if (CurrentUserCompanyId != 1)
                {
                    return 5;
                }
                return 3;
            }
        }

        public string Province
        {
            get => _province;
            set
            {
                if (_province == value)
                {
                    return;
                }
                _province = value;
                RaisePropertyChanged(nameof(Province));
                // Cascades downward: clearing City clears County, which clears Town and then
                // Village. A new province therefore never keeps names from the old path.
                City = string.Empty;
            }
        }

        public string City
        {
            get => _city;
            set
            {
                if (_city == value)
                {
                    return;
                }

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
                if (_county == value)
                {
                    return;
                }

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
                if (_town == value)
                {
                    return;
                }

                _town = value;
                RaisePropertyChanged(nameof(Town));
                Village = string.Empty;
            }
        }

        public string Village
        {
            get => _village;
            // Village is the last level, so it has no lower level to reset and uses the plain
            // SetProperty.
            set => SetProperty(ref _village, value);
        }

        public int CurrentLevel
        {
            get => _currentLevel;
            set => SetProperty(ref _currentLevel, value);
        }

        public bool WholeLevel
        {
            get => _wholeLevel;
            set => SetProperty(ref _wholeLevel, value);
        }
        #endregion

        #region 命令
        /// <summary>
        /// Each read builds a new command. The argument is a level number as text. That level must
        /// already have an entry in _selectedRegions, because the indexer throws otherwise. Its
        /// ParentId reloads the list of that level's siblings.
        /// </summary>
        public ICommand ChangeLevelCommand => new AsyncCommand<string>(async (args) =>
        {
            var level = Convert.ToInt32(args);
            CurrentLevel = level;
            long parentId = _selectedRegions[CurrentLevel].ParentId;
            await GetItemsAsync(parentId, level);
        });

        /// <summary>
        /// Lets the user accept the region at the current level without going down to
        /// MaxSelectLevel. If nothing is stored for that level, it shows a toast instead.
        /// </summary>
        public ICommand SubmitCommand => new Command(() =>
        {
            if (_selectedRegions.ContainsKey(CurrentLevel))
            {
                SelectCallback?.Invoke(_selectedRegions[CurrentLevel]);
            }
            else
            {
                DialogService.Toast("请选择行政区域");
            }
        });

        public override ICommand SelectCommand => new AsyncCommand<ItemTappedEventArgs>(async (args) =>
        {
            var item = args.Item as RegionPickItemModel;
            if (item == null) return;
            CurrentLevel = item.Level;
            // Overwrites any earlier choice at this level. The switch below then routes the name
            // to the matching property, which also blanks the deeper levels.
            _selectedRegions[CurrentLevel] = item;
            switch (CurrentLevel)
            {
                case 1:
                    Province = item.Name;
                    break;
                case 2:
                    City = item.Name;
                    break;
                case 3:
                    County = item.Name;
                    break;
                case 4:
                    Town = item.Name;
                    break;
                case 5:
                    Village = item.Name;
                    break;
            }
            if (item.Level < MaxSelectLevel)
            {
                // The tapped item's Id becomes the parent for the next level's query. For example,
                // a province tapped at level 1 loads level 2 with ParentId equal to that
                // province's Id.
                await GetItemsAsync(item.Id, item.Level + 1);
            }
            else
            {
                SelectCallback?.Invoke(item);
            }
        });
        #endregion

        #region 方法
        public override async void Initialize()
        {
            // Runs only on first entry with a preset path. For example, RegionFullId
            // "11/1101/110105" gives three levels, and each level's ParentId is the id before it.
            // RegionFullName must have at least as many segments, and every id must parse as a
            // long.
            if (_selectedRegions.Count == 0 && !string.IsNullOrEmpty(RegionFullId) && !string.IsNullOrEmpty(RegionFullName))
            {
                var regionIds = RegionFullId.Split('/');
                var regionNames = RegionFullName.Split('/');
                for (int i = 0; i < regionIds.Length; i++)
                {
                    var regionId = regionIds[i];
                    var regionName = regionNames[i];
                    var level = i + 1;
                    var item = new RegionPickItemModel
                    {
                        Id = long.Parse(regionId),
                        Name = regionName,
                        Level = level,
                        ParentId = i == 0 ? 0 : long.Parse(regionIds[i - 1])
                    };
                    _selectedRegions[level] = item;
                }

                // The order matters. Each setter clears the levels below it, so assigning
                // deepest-first would erase the names set earlier. Missing levels receive null.
                Province = regionNames.ElementAtOrDefault(0);
                City = regionNames.ElementAtOrDefault(1);
                County = regionNames.ElementAtOrDefault(2);
                Town = regionNames.ElementAtOrDefault(3);
                Village = regionNames.ElementAtOrDefault(4);

                CurrentLevel = regionIds.Length;
                if (regionIds.Length > 1)
                {
                    // Shows the deepest preset level among its siblings. In the example above,
                    // this loads level 3 with parent 1101.
                    await GetItemsAsync(long.Parse(regionIds[regionIds.Length - 2]), regionIds.Length);
                }
                else
                {
                    await GetItemsAsync(0);
                }
            }
            else if (Items.Any())
            {
                foreach (var item in Items)
                {
                    // The list is already loaded, for example on a revisit, so the code only
                    // re-marks Selected against SelectedId instead of fetching again.
                    item.Selected = item.Id == SelectedId;
                }
            }
            else
            {
                await GetItemsAsync(0);
            }
        }

        async Task GetItemsAsync(long parentId = 0, int level = 1)
        {
            // The list is cleared before the request. Any failure below leaves it empty.
            Items.Clear();
            try
            {
                var dataList = new List<Data.Models.BaseData.RegionLevelDto>();
                // With a branch set, the request is limited to that branch's regions. Otherwise it
                // queries all regions by parent and level.
                if (BranchId > 0)
                {
                    var request = new Data.Request.BaseData.BranchRegionQueryDto
                    {
                        BranchId = BranchId,
                        ParentId = parentId,
                        Level = level
                    };
                    dataList = await _service.LookupBranchRegionsAsync(request);
                }
                else
                {
                    var request = new Data.Request.BaseData.RegionQueryDto
                    {
                        ParentId = parentId,
                        Level = level
                    };
                    dataList = await _service.LookupRegionsAsync(request, 100, 1);
                }
                foreach (var data in dataList)
                {
                    var item = new RegionPickItemModel
                    {
                        Id = data.Id,
                        Code = data.FullPath,
                        Level = data.Level,
                        Name = data.Name,
                        FullName = data.FullName,
                        FullId = data.FullPath,
                        ParentId = parentId,
                        Selected = data.Id == _selectedRegions.TryGetValue(data.Level, null)?.Id
                    };
                    Items.Add(item);
                }
            }
            catch (NetworkInformationException ex)
            {
                ex.Track();
                DialogService.Toast("网络连接异常");
            }
            catch (SocketException ex)
            {
                ex.Track();
                DialogService.Toast($"网络连接异常：{ex.SocketErrorCode}");
            }
            catch (RequestFailedException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (ApiException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("应用程序错误");
            }
        }
        #endregion
    }
}
