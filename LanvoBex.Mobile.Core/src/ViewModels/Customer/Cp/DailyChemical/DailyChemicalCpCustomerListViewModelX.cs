/*
 * Provides one tab of the daily-chemical customer list. Each tab adds its own include ids, exclude
 * ids, must-include flag and planned-visit type to the shared query condition. A tab initializes
 * once, the first time it is activated. Each marker fetch caches the loaded items and their
 * markers, so the parent can show them again when it switches back to this tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Models.DaliyChemical;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.DailyChemical
{
    public class DailyChemicalCpCustomerListViewModelX : CpCustomerListViewModelX
    {
        /// <summary>
        /// map中的数据
        /// </summary>
        public List<ListItemDto> MapMarkerItems { get; } = new List<ListItemDto>();
        /// <summary>
        /// 地图中的标注数据
        /// </summary>
        public List<MarkerInfo> MapMakerInfos { get; } = new List<MarkerInfo>();

        /// <summary>
        /// The title comes from the enum value's description, so each tab's label follows the tab
        /// code it was built with.
        /// </summary>
        public DailyChemicalCpCustomerListViewModelX(DailyChemicalCpCustomerTab tableCode, CpCustomerListViewModel parent, CustomerViewModel grand)
            : base(parent, grand)
        {
            TabTitle = tableCode.GetDescription();
            TableCode = tableCode;
        }

        public string TabTitle { get; }

        bool _isActive;

        /// <summary>
        /// Activation triggers the one-time load. Deactivating only changes the flag and keeps the
        /// loaded data.
        /// </summary>
        public bool IsActive
        {
            get => _isActive;
            set
            {
                this.SetProperty(ref _isActive, value);
                if (value && !this.Initialized)
                {
                    this.Initialize();
                }
            }
        }

        public DailyChemicalCpCustomerTab TableCode { get; }
        /// <summary>
        /// 只保留在选定ids的客户
        /// NOTE 还有个作用是全选出符合条件的客户
        /// </summary>
        public List<long> FilteredCustomerIds { get; set; }

        /// <summary>
        /// 返回数据筛选客户时，所传客户将被保留
        /// </summary>
        public bool IsMustIncludeFilteredCustomers { get; set;}

        /// <summary>
        /// 过滤不包含的客户Ids
        /// </summary>
        public List<long> NotIncludeCustomerIds { get; set; }

        /// <summary>
        /// 客户计划拜访类型
        /// </summary>
        public CpPlanVisitType? PlanVisitType { get; set; }

        /// <summary>
        /// The base condition is built first and the tab-specific filters are written over it. A
        /// null PlanVisitType becomes the enum's default value.
        /// </summary>
        protected override ListQueryCondition GenerateQueryCondition(double? lat, double? lng, int pageNumber, int pageSize)
        {
            var condition = base.GenerateQueryCondition(lat, lng, pageNumber, pageSize);
            condition.FilteredCustomerIds = this.FilteredCustomerIds;
            condition.NotIncludeCustomerIds = this.NotIncludeCustomerIds;
            condition.IsMustIncludeFilteredCustomers = this.IsMustIncludeFilteredCustomers;
            condition.NextVisitType = this.PlanVisitType.GetValueOrDefault();
            return condition;
        }
        /// <summary>
        /// Every tab reports this switch as disabled.
        /// </summary>
        public override bool IsMisControlSwitchEnabled => false;

        /// <summary>
        /// 查询地图markers，供先进COP主流程（CpMapContainerView）使用
        /// </summary>
        /// <param name="size"></param>
        /// <param name="coord"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            // Loads page 1 with size rows around the given coordinate. A null coordinate passes
            // null latitude and longitude.
            var items = await LoadDataAsync(coord?.Latitude, coord?.Longtitude, 1, size, cancellationToken);
            MapMarkerItems.Clear();
            MapMarkerItems.AddRange(items);
            MapMakerInfos.Clear();
            MapMakerInfos.AddRange(items.Select(item => item.ToMapMarker()));
            // The returned list is the cached MapMakerInfos instance itself, so the next fetch
            // clears and refills the list any caller still holds.
            return MapMakerInfos;
        }
        /// <summary>
        /// 是否初始化
        /// </summary>
        public bool Initialized { get; private set; }
        /// <summary>
        /// 是否正在初始化
        /// </summary>
        public bool Initializing { get; private set; } 
        /// <summary>
        /// Initializing blocks a second concurrent call while the base load is awaited. Initialized
        /// blocks every call after a finished load.
        /// </summary>
        public override async Task Initialize()
        {
            if (Initializing || Initialized)
            {
                return;
            }
            Initializing = true;
            await base.Initialize();
            Initializing = false;
            // The parent reads Initialized to decide whether it can reuse MapMakerInfos when
            // switching tabs.
            Initialized = true;
        }
    }
}
