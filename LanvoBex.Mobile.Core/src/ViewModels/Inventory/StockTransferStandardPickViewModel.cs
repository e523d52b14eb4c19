/*
 * Lists stock transfer standards for one distributor and company so one can be picked. LoadCommand
 * clears Items and fetches every matching record in a single request, marking the one whose Id
 * equals SelectedId as selected. Initialize reuses the loaded items when they all belong to the
 * current DistributorId and only refreshes the selection flags; otherwise it reloads. A semaphore
 * lets only one load query the service at a time.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class StockTransferStandardPickViewModel : DataPickBaseViewModel<StockTransferStandardPickItemModel>
    {
        private readonly IInventoryService _inventoryService = DependencyService.Resolve<IInventoryService>();

        /// <summary>
        /// Taken before each query and released in the final callback, so a load that fails still
        /// frees it.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        internal long DistributorId { get; set; }

        internal long CompanyId { get; set; }

        public ICommand LoadCommand => new AsyncCommand(async () =>
        {
            Items.Clear();
            await Proxy.GuardAsync(async () =>
            {
                await _semaphore.WaitAsync();
                IsBusy = true;

                var query = new StockTransferStandardQueryDto
                {
                    DistributorId = DistributorId,
                    CompanyId = CompanyId,
                    // 只查询已审核
                    Status = 3
                };
                // Page 1 with int.MaxValue as the page size asks for all records in one call.
                var dtos = await _inventoryService.SearchStockTransferStandardAsync(query, 1, int.MaxValue);
                // The selection is set as items are created, so a previously picked standard comes
                // back checked.
                var models = dtos.Select(dto => new StockTransferStandardPickItemModel(dto) { Selected = dto.Id == SelectedId });
                Items.AddRange(models, NotifyCollectionChangedAction.Add);
            }, null, async () =>
            {
                IsBusy = false;
                _semaphore.Release();
                await Task.CompletedTask;
            });
        });

        public override void Initialize()
        {
            // When Items is empty, or any item belongs to another distributor, the list is loaded
            // again instead of reused.
            if (Items.Count > 0 && Items.All(t => t.DistributorId == DistributorId))
            {
                foreach (var item in Items)
                {
                    item.Selected = item.Id == SelectedId;
                }
                return;
            }
            LoadCommand.Execute(null);
        }
    }



    /// <summary>
    /// A pick item that also carries the standard's distributor and its weight and quantity totals.
    /// </summary>
    public class StockTransferStandardPickItemModel : DataPickItemModel
    {
        public StockTransferStandardPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        public StockTransferStandardPickItemModel(StockTransferStandardResultDto dto) : this(dto.Id, dto.Name, dto.Code, dto.IsValid)
        {
            DistributorId = dto.DistributorId;
            TotalWeight = dto.TotalWeight;
            TotalBaseUnitQty = dto.TotalBaseUnitQty;
            TotalMinUnitQty = dto.TotalMinUnitQty;
        }

        public long DistributorId { get; set; }

        public decimal TotalWeight { get; set; }

        public decimal TotalBaseUnitQty { get; set; }

        public decimal TotalMinUnitQty { get; set; }

    }
}
