/*
 * Loads the batches of one product for its company, distributor and warehouse, shows them in a
 * searchable list, and hands the checked ones back. Init stores the product item and starts the
 * first fetch. That fetch caches every batch in a private list, pre-selecting rows the product
 * item already holds, and then filters the cache into the bound collection. Later search text
 * changes only refilter the cache without querying again. Confirm either passes the selected batch
 * records to a callback, or writes them into the product item and moves on to the batch editing
 * popup.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Product.Batch;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Sedos.Batch;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Product.Batch
{
    public class ProductBatchesViewModel : ViewModelBase
    {
        private IProductService _productService;
        /// <summary>
        /// Full cached batch list; ProductBatches holds only the filtered subset. Both lists share
        /// the same row objects, so a row's selection survives refiltering.
        /// </summary>
        private List<BatchItemModel> _batches = new List<BatchItemModel>();
        private bool _isRefreshing;
        public Action<List<ProductBatchDto>> SelectedCallback { get; set; }

        public ProductItemViewModel ItemModel;

        public ObservableRangeCollection<BatchItemModel> ProductBatches { get; } = new ObservableRangeCollection<BatchItemModel>();

        public ProductBatchesViewModel()
        {
            _productService = GetService<IProductService>();
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public string _searchText;
        public string SearchText
        {
            get => _searchText;
            set
            {
                SetProperty(ref _searchText, value);
                // Changing the search text refilters at once. Once batches are cached, this path
                // never calls the product service.
                FetchBatchesAsync();
            }
        }

        public ICommand ConfirmCommand => new AsyncCommand(async () =>
        {
            /** 从商品页面的批次选项按钮调起本页面，Callback为空 */
            if (SelectedCallback != null)
            {
                SelectedCallback(_batches.Where(item => item.IsSelected)
                                         .Select(item => item.BatchDto)
                                         .ToList());
                return;
            }

            var stack = PopupNavigation.Instance.PopupStack;

            /** 从订单页面的批次选项按钮调起本页面，关闭订单页面 */
            if (stack.Count > 1 && stack[^2] is SelectBatchesPage)
            {
                // When the page just beneath the top popup is a batch editing page, it is removed
                // before a fresh one is pushed; the removal is not awaited.
                _ = PopupNavigation.Instance.RemovePageAsync(stack[^2]);
            }

            var batches = _batches.Where(item => item.IsSelected)
                                 .Select(item => item.BatchDto)
                                 .ToList();

            // The selected batches, possibly none, are written into the product item before any
            // new editing page is built from it, so that page starts from this selection.
            ItemModel.UpdateBatchesFromBatchDto(batches);

            if (batches.Any())
            {
                // The editing page opens only when at least one batch is checked.
                await NavigationHelper.PushPopupAsync(new SelectBatchesPage(ItemModel));
            }

            // The batch list popup is looked up in the popup stack and closed last, after any
            // editing page has been pushed.
            var popup = stack.FirstOrDefault(p => p is ProductBatchesPopup);

            if (popup is not null)
            {
                _ = PopupNavigation.Instance.RemovePageAsync(popup);
            }
        });

        public void Init(ProductItemViewModel itemModel)
        {
            this.ItemModel = itemModel;
            FetchBatchesAsync();
        }

        private async Task FetchBatchesAsync()
        {
            IsRefreshing = true;
            // With a non-empty cache only filtering happens. Spaces and tabs are stripped from the
            // search, and a batch matches on its raw number or its number without dashes. For
            // example, search "A 12" becomes "A12": "A-12-7" fails the raw check but matches as
            // "A127".
            if (_batches.Any())
            {
                ProductBatches.Clear();
                /** 只取出搜索条件的批次 */
                ProductBatches.AddRange(_batches.Where(batch =>
                {
                    var search = SearchText?.Replace(" ", "")?.Replace("\t", "");
                    return string.IsNullOrEmpty(search) || batch.BatchNo.Contains(search) || batch.BatchNo.Replace("-", "").Contains(search);
                }));
                IsRefreshing = false;
                return;
            }

            #region Biz Data
            // The batches come from the first result entry's BatchItems, or an empty list when
            // either is null. Each batch becomes a row that is pre-selected when the product item
            // already holds a batch with the same number.
            var batches = await _productService.QueryProductBatchesAsync(GenerateRequest())
                .ContinueWith(task =>
                 (task.Result?.FirstOrDefault()?.BatchItems ?? new List<ProductBatchDto>())
                 .Select(dto =>
                 {
                     return new BatchItemModel(dto)
                     {
                         IsSelected = ItemModel?.Batches.Any(batch => batch.Batch.BatchNo == dto.BatchNo) == true
                     };
                 }).ToList()).IgnoreExceptionAsync(true);

            // The cache is replaced wholesale by the query result.
            _batches.Clear();
            /** 当前页面依然保存所有批次 */
            _batches.AddRange(batches);

            ProductBatches.Clear();

            // Re-entering the method takes the filter branch to fill ProductBatches. With no
            // batches the list stays empty, and the next call queries the service again.
            if (_batches.Any())
            {
                await FetchBatchesAsync();
            }
            IsRefreshing = false;
            #endregion
        }

        /// <summary>
        /// Builds the query from the product item. Its product id and warehouse id go into
        /// single-item lists, and the lists are empty when the item is null.
        /// </summary>
        private ProductBatchRequestDto GenerateRequest()
        {
            return new ProductBatchRequestDto
            {
                CompanyId = ItemModel?.CompanyId,
                DistributorId = ItemModel?.DistributorId,
                ProdIds = ItemModel?.Id != null ? new List<long> { ItemModel.Id } : new List<long>(),
                WareHouseIds = ItemModel?.WarehouseId != null ? new List<long> { ItemModel.WarehouseId } : new List<long>()
            };
        }
    }
}
