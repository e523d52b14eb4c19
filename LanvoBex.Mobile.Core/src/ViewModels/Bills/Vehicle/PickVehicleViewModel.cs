/*
 * Lists a distributor's vehicles page by page for picking, marks the one whose id matches a
 * previously chosen id, and reports each tap through a callback. Init stores the distributor,
 * company and selected id and then starts a load. Every refresh, including one caused by changing
 * the search text, is skipped while either id is zero or negative. Each page is fetched from the
 * order service with a query built from the stored ids, the page size and the search text, then
 * converted to item models. One model is tracked as the selection, so tapping another vehicle
 * clears the old mark.
 */
using LanvoBex.Mobile.Core.Models.Bill.Vehicle;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Vehicle
{
    public class PickVehicleViewModel: BaseListPagingViewModel<CarShipDto,VehicleItemModel>
    {
        private long DistributorId { get; set; }     
        private long CompanyId { get; set; }
        private long? SelectedId { get; set; }

        private ISedoOrderService _sedoOrderService;
        private string _searchText;
        private VehicleItemModel _lastSelectedItem;
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                // Each change starts a refresh, but before Init has set positive ids the guard in
                // RefreshAsync makes this do nothing.
                RefreshAsync();
            }
        }

        public Action<VehicleItemModel> SelectCallback { get; set; }
        public PickVehicleViewModel()
        {
            _sedoOrderService = GetService<ISedoOrderService>();
        }

        public override void RefreshAsync()
        {
            if (DistributorId<=0||CompanyId <= 0)
            {
                return;
            }
            base.RefreshAsync();
        }

        /// <summary>
        /// When a page holds the preselected vehicle, its model becomes the tracked selection so
        /// that a later tap on another vehicle can unmark it. A null page gives null rather than an
        /// empty list.
        /// </summary>
        protected override Func<List<CarShipDto>, Task<List<VehicleItemModel>>> Convertor => dtos =>
            Task.FromResult(dtos?.Select(dto =>
            {
                var model = new VehicleItemModel
                { 
                    VehicleId = dto.Id,VehicleLicence = dto.Name,IsSelected = dto.Id==SelectedId
                }.Complete();
                if (model.IsSelected)
                {
                    _lastSelectedItem = model;
                }
                return model;
            }).ToList());
        protected override Task<List<CarShipDto>> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = default)
        {
            return _sedoOrderService.QueryVehiclesAsync(QueryDto(pageNumber), cancellationToken);
        }
        /// <summary>
        /// With a null selectedId, no loaded vehicle matches and none starts marked.
        /// </summary>
        public void Init(long distirbutorId,long companyId,long? selectedId)
        {
            DistributorId = distirbutorId;
            CompanyId = companyId;
            SelectedId = selectedId;
            RefreshAsync();
        }
        private VehicleQueryDto QueryDto(int pageNo)
        {
            return new VehicleQueryDto
            {
                DistributorId = DistributorId,CompanyId =CompanyId,PageSize = PageSize,PageNumber = pageNo,SearchText = SearchText
            };
        }

        /// <summary>
        /// Tapping the item that is already selected leaves the marks as they are, but the callback
        /// is still invoked.
        /// </summary>
        public ICommand ItemClickCommand => new Command<VehicleItemModel>(item =>
        {
            if (item!=_lastSelectedItem)
            {
                if (_lastSelectedItem!=null)
                {
                    _lastSelectedItem.IsSelected = false;
                }
                item.IsSelected = true;
                _lastSelectedItem = item;
            }
            SelectCallback?.Invoke(item);
        });
    }
}
