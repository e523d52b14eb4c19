/*
 * Paged single-select list of visit routes. Init stores a preselected id and reloads;
 * LoadDataAsync searches by SearchText with paging, and Convertor wraps each result in a
 * VisitRouteModel, flagging the one whose id matches and remembering it. SelectCommand moves the
 * flag to a tapped route and updates the id; the Selected property reads the flagged route back,
 * and SaveRoute stores a chosen route through the service without waiting for the result.
 */
using LanvoBex.Mobile.Core.Models.DaliyChemical;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Data.Request.DailyChemical;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.DaliyChemical
{
    /// <summary>
    /// 选择拜访路线
    /// </summary>
    public class SelectVisitRouteViewModel : BaseListPagingViewModel<DailyChemicalRouteResDto, VisitRouteModel>
    {
        #region 参数

        /// <summary>
        /// Kept after Init so that pages loaded later still flag the chosen route.
        /// </summary>
        private long SelectedId { get; set; }
        public string SearchText { get; set; }

        #endregion

        #region 字段

        private readonly ISfaService _sfaService = DependencyService.Get<ISfaService>();

        /// <summary>
        /// Runs once per loaded page; ToList forces the mapping, so _selectedItem is set before the
        /// task returns. For SelectedId 7 and a page with ids 5 and 7, only the second model is
        /// flagged and remembered.
        /// </summary>
        protected override Func<System.Collections.Generic.List<DailyChemicalRouteResDto>, Task<System.Collections.Generic.List<VisitRouteModel>>> Convertor => (s) =>
        {
            var routes = s.Select(dto =>
            {
                var isSelect = dto.Id == SelectedId;
                var selectedRoute = new VisitRouteModel(dto)
                {
                    IsSelected = isSelect
                };

                // Pages without the chosen id leave the remembered item untouched.
                if (isSelect)
                    _selectedItem = selectedRoute;

                return selectedRoute;
            }).ToList();

            return Task.FromResult(routes);
        };

        /// <summary>
        /// 当前单选被选中的对象
        /// </summary>
        VisitRouteModel _selectedItem = null;

        #endregion

        #region 属性

        /// <summary>
        /// Taps on anything other than a VisitRouteModel are ignored.
        /// </summary>
        public ICommand SelectCommand => new Command<ItemTappedEventArgs>(arg =>
        {
            if (!(arg.Item is VisitRouteModel visitRoute))
                return;

            // Tapping the current route again keeps it selected; this list cannot be cleared by
            // tapping.
            if (_selectedItem == visitRoute)
                return;

            // The old route is unflagged first, so only one route shows as selected.
            if (_selectedItem != null)
                _selectedItem.IsSelected = false;

            // The new route differs from the remembered one, so it is normally unflagged and the
            // toggle sets it.
            visitRoute.IsSelected = !visitRoute.IsSelected;
            _selectedItem = visitRoute;
            SelectedId = visitRoute.Dto.Id;
        });

        /// <summary>
        /// 获取当前选择的路线
        /// </summary>
        public DailyChemicalRouteResDto Selected => ItemsSource?.FirstOrDefault(item => item.IsSelected)?.Dto;

        #endregion

        #region 方法

        /// <summary>
        /// 获取拜访路线
        /// </summary>
        /// <param name="selectedId"></param>
        public void Init(long selectedId = 0)
        {
            // The default 0 flags nothing unless a route has id 0; the refresh is not awaited.
            SelectedId = selectedId;
            RefreshAsync();
        }

        protected override Task<List<DailyChemicalRouteResDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // SearchText is sent as it is, so null or empty leaves the search open.
            var req = new DailyChemicalRouteReqDto
            {
                RouteNameOrCode = SearchText
            };
            return _sfaService.SearchDailyChemicalRoutesAsync(req, new Data.Request.Query.QueryPageParams(pageNumber, PageSize, ""), cancellationToken);
        }

        /// <summary>
        /// 保存选择的量表路线
        /// </summary>
        /// <param name="dto"></param>
        public void SaveRoute(DailyChemicalRouteResDto dto)
        {
            // A null route is silently ignored.
            if (dto == null)
                return;

            // The save task is discarded, so its result and any error are not observed here.
            _ = _sfaService.SaveSelectedDailyChemicalRoutesAsync(dto.Id, default);
        }

        #endregion
    }
}
