using LanvoBex.Mobile.Core.Models.Bill.Driver;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Driver
{
    /// <summary>
    /// Paged, searchable driver list for one distributor and company that keeps a single item
    /// marked as selected; the driver counterpart of PickVehicleViewModel.
    /// </summary>
    public class PickDriverViewModel : BaseListPagingViewModel<DriverDto, DriverItemModel>
    {
        private long DistributorId { get; set; }
        private long CompanyId { get; set; }
        private long? SelectedId { get; set; }

        private readonly ISedoOrderService _sedoOrderService;
        private string _searchText;
        private DriverItemModel _lastSelectedItem;

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RefreshAsync();
            }
        }

        public Action<DriverItemModel> SelectCallback { get; set; }

        public PickDriverViewModel()
        {
            _sedoOrderService = GetService<ISedoOrderService>();
        }

        public override void RefreshAsync()
        {
            if (DistributorId <= 0 || CompanyId <= 0)
            {
                return;
            }
            base.RefreshAsync();
        }

        protected override Func<List<DriverDto>, Task<List<DriverItemModel>>> Convertor => dtos =>
            Task.FromResult(dtos?.Select(dto =>
            {
                var model = new DriverItemModel
                {
                    DriverId = dto.Id,
                    DriverName = dto.Name,
                    PhoneNo = dto.Phone,
                    IdentityCardNo = dto.IdCard,
                    IsSelected = dto.Id == SelectedId
                }.Complete();
                if (model.IsSelected)
                {
                    _lastSelectedItem = model;
                }
                return model;
            }).ToList());

        protected override Task<List<DriverDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            return _sedoOrderService.QueryDriversAsync(new DriverQueryDto
            {
                DistributorId = DistributorId,
                CompanyId = CompanyId,
                PageSize = PageSize,
                PageNumber = pageNumber,
                SearchText = SearchText
            }, cancellationToken);
        }

        public void Init(long distributorId, long companyId, long? selectedId)
        {
            DistributorId = distributorId;
            CompanyId = companyId;
            SelectedId = selectedId;
            RefreshAsync();
        }

        public ICommand ItemClickCommand => new Command<DriverItemModel>(item =>
        {
            if (item != _lastSelectedItem)
            {
                if (_lastSelectedItem != null)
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
