/*
 * Shows the delivery trips recorded for one bill, each with its driver, vehicle, times and
 * per-line details. LoadAsync queries the remote API for trips matching SedoId and drops detail
 * lines that belong to other bills. It then fills in warehouse names, product photos and barcodes
 * from local product and warehouse data. Each trip is wrapped in a SedoDeliveryItemModel, and the
 * first trip is expanded. SedoId must be set before LoadCommand runs, because it is both the query
 * filter and the pruning key.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using SedoDeliveryDto = LanvoBex.Mobile.Data.Models.Sedo.SedoDeliveryDto;
using SedoDeliveryDetailDto = LanvoBex.Mobile.Data.Models.Sedo.SedoDeliveryDetailDto;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    /// <summary>
    /// 送货信息
    /// </summary>
    public class SedoDeliveryViewModel : ViewModelBase
    {
        /// <summary>
        /// Bill whose trips are loaded; detail lines whose SedoBillId differs from it are removed
        /// after loading.
        /// </summary>
        internal long SedoId { get; set; }

        readonly ISedoOrderApi _api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        /// <summary>
        /// Local store used to look up product and warehouse entities by id, avoiding a remote call
        /// per detail line.
        /// </summary>
        readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();

        public ObservableRangeCollection<SedoDeliveryItemModel> Items { get; } = new();

        /// <summary>
        /// A new AsyncCommand is built on every read of this property, so each binding gets its own
        /// command instance.
        /// </summary>
        public ICommand LoadCommand => new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () => await LoadAsync());

        async Task LoadAsync()
        {
            await Proxy.GuardAsync(
                async () =>
                {
                    IsBusy = true;

                    // Only the single page returned for QueryPageParams.Max is read; no further
                    // pages are requested.
                    var response = await _api.GetSedoDeliveryAsync(
                        new SedoDeliveryQueryDto()
                        {
                            SedoBillId = SedoId
                        },
                        QueryPageParams.Max
                    );

                    var result = ApiResponseHelper.HandleResponse<PagedResultDto<SedoDeliveryDto>>(response);
                    // A null result or missing item list returns before Items is touched, so any
                    // trips already shown stay on screen; IsBusy is still reset by the final
                    // callback.
                    if (result?.Items == null)
                    {
                        return;
                    }

                    // Any exception during lookup or pruning is swallowed, so the trips are still
                    // listed with whatever enrichment was done before the failure.
                    try
                    {
                        // Ids are gathered before pruning, so they can include lines later
                        // removed; Distinct sends each id once to the local store.
                        var productIds = result.Items.Where(t => t.Details != null).SelectMany(t => t.Details!).Select(t => t.ProdId).Distinct();

                        var warehouseIds = result.Items.Where(t => t.Details != null).SelectMany(t => t.Details!).Select(t => t.WarehouseId).Distinct();

                        var products = await _localDataService.GetAsync<Mobile.Stores.Entity.ProductEntity>(productIds);

                        var warehouses = await _localDataService.GetAsync<Mobile.Stores.Entity.WarehouseEntity>(warehouseIds);

                        foreach (var item in result.Items)
                        {
                            if (item.Details != null)
                            {
                                // A trip can carry lines from several bills; with SedoId 7 and
                                // lines for bills 7, 7 and 9, two lines remain.
                                item.Details.RemoveAll(t => t.SedoBillId != SedoId);
                                foreach (var detail in item.Details)
                                {
                                    // A warehouse name sent by the server is kept, and the local
                                    // name is used only when it is null or empty.
                                    if (string.IsNullOrEmpty(detail.WarehouseName))
                                    {
                                        detail.WarehouseName = warehouses?.FirstOrDefault(t => t.Id == detail.WarehouseId)?.Name;
                                    }

                                    // Photo and barcode are always overwritten and become null
                                    // when the product is not in the local store or the lookup
                                    // returned null.
                                    detail.PhotoUrl = products?.FirstOrDefault(t => t.Id == detail.ProdId)?.PhotoPathUrl;

                                    detail.ProdBarCode = products?.FirstOrDefault(t => t.Id == detail.ProdId)?.MinBarCode;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    var models = result.Items.Select(t => new SedoDeliveryItemModel(t));
                    // Items is cleared first, so running LoadCommand again replaces the trips.
                    Items.Clear();
                    Items.AddRange(models);

                    // The first trip is expanded through its own command only when it is
                    // collapsed, so a reload does not collapse it.
                    if (Items.Count > 0 && !Items[0].ShowDetail)
                    {
                        Items[0].ToggleCommand.Execute(null);
                    }
                },
                null
                , async () =>
                {
                    // Runs as GuardAsync's final callback, so the busy flag is also cleared after
                    // an early return.
                    IsBusy = false;
                    await Task.CompletedTask;
                });
        }
    }

    /// <summary>
    /// 送货信息
    /// </summary>
    public class SedoDeliveryItemModel : NotificationObject
    {
        bool _showDetail = false;
        /// <summary>
        /// 显示详情
        /// </summary>
        public bool ShowDetail
        {
            get => _showDetail;
            // SetProperty raises change notification so the bound detail section shows or hides.
            set => SetProperty(ref _showDetail, value);
        }

        public SedoDeliveryItemModel()
        {
        }

        /// <summary>
        /// Copies the trip header from the dto and shares its (already pruned) detail list,
        /// substituting an empty list for null.
        /// </summary>
        public SedoDeliveryItemModel(SedoDeliveryDto dto)
        {
            BillNo = dto.BillNo;
            BillStatusName = dto.BillStatusName;
            DepartureTime = dto.CarStartTime;
            ReturnTime = dto.CarEndTime;
            DriverName = dto.DriverName;
            DriverPhone = dto.DriverPhone;
            CarshipName = dto.CarshipName;
            Details = dto.Details ?? new List<SedoDeliveryDetailDto>();

            if (Details.Count > 0)
            {
                // Customer and address come from the first remaining detail line; a trip with no
                // lines leaves both null.
                CustomerName = Details.FirstOrDefault()?.CustName;
                Address = Details.FirstOrDefault()?.Address;
            }
        }

        public string? BillStatusName { get; set; }

        public string? BillNo { get; set; }

        /// <summary>
        /// Not set by the dto constructor, so it keeps DateTime's default value unless assigned
        /// elsewhere.
        /// </summary>
        public DateTime BillDate { get; set; }

        /// <summary>
        /// 出发时间
        /// </summary>
        public DateTime DepartureTime { get; set; }

        /// <summary>
        /// 返回时间
        /// </summary>
        public DateTime? ReturnTime { get; set; }

        public string? DriverName { get; set; }

        public string? DriverPhone { get; set; }

        /// <summary>
        /// 车船名称
        /// </summary>
        public string? CarshipName { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string? CustomerName { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string? Address { get; set; }

        /// <summary>
        /// Flips ShowDetail; a new Command is created on every read of the property.
        /// </summary>
        public ICommand ToggleCommand => new Command(() => { ShowDetail = !ShowDetail; });

        /// <summary>
        /// 明细
        /// </summary>
        public List<SedoDeliveryDetailDto> Details { get; set; }
    }
}
