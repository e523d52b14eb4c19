/*
 * Builds the selectable gift list for a promotion gift picker popup. The caller sets Gifts,
 * ProductId and SelectCallback before running LoadCommand. LoadCommand fills each gift's image and
 * code from locally stored products in one lookup, then wraps each gift as a selectable item,
 * preselecting the gift whose product matches ProductId. CloseCommand pops the popup.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;

using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;

using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public class SedoPromotionGiftPickViewModel : ViewModelBase
    {
        private readonly ILocalDataService _service = DependencyService.Resolve<ILocalDataService>();

        private ICommand _loadCommand;

        private ICommand _closeCommand;

        public long ProductId { get; set; }

        public List<GiftInfo> Gifts { get; set; }

        public ObservableRangeCollection<SelectableItemModel<GiftInfo>> Items { get; } = new ObservableRangeCollection<SelectableItemModel<GiftInfo>>();

        public Action<bool, GiftInfo> SelectCallback { get; set; }

        public ICommand LoadCommand => _loadCommand ?? (_loadCommand = new AsyncCommand(async () =>
        {
            // A null or empty Gifts leaves Items untouched.
            if (this.Gifts != null && this.Gifts.Count > 0)
            {
                var productIds = this.Gifts.Select(x => x.ProductId).ToList();
                // All gift product ids go into a single local query, and each gift is then matched
                // in memory.
                var products = await _service.SearchAsync<ProductEntity>(t => productIds.Contains(t.Id));
                for (int i = 0; i < this.Gifts.Count; i++)
                {
                    var gift = this.Gifts[i];
                    var product = products.FirstOrDefault(x => x.Id == gift.ProductId);
                    // A gift with no stored product keeps its existing image and code but is still
                    // listed.
                    if (product != null)
                    {
                        gift.ProductImage = product.PhotoPathUrl;
                        gift.ProductCode = product.MinBarCode;
                    }

                    // For example, with ProductId 7 and gifts for products 5 and 7, only the
                    // second starts selected; IsLastItem marks the final row.
                    var item = new SelectableItemModel<GiftInfo>(gift, gift.ProductId == this.ProductId, this.SelectCallback)
                    {
                        IsLastItem = i == this.Gifts.Count - 1
                    };
                    this.Items.Add(item);
                }
            }
        }));

        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new AsyncCommand(async () =>
        {
            await NavigationHelper.PopPopupAsync(true);
        }));
    }
}
