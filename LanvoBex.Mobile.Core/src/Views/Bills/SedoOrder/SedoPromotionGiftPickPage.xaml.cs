/*
 * Popup that gives a gift list and product id to its XAML-created view model, starts loading, and
 * keeps whichever gift the view model reports before closing.
 */
using Rg.Plugins.Popup.Pages;

using System;
using System.Collections.Generic;
using System.Linq;

using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Sedo;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoPromotionGiftPickPage : PopupPage
    {
        public GiftInfo SelectedGift { get; private set; }

        public SedoPromotionGiftPickPage(
            IEnumerable<GiftInfo> gifts,
            long id
        )
        {
            InitializeComponent();

            // The cast depends on InitializeComponent having set BindingContext to this view model
            // type, so it must follow that call.
            var viewModel = (SedoPromotionGiftPickViewModel)BindingContext;
            viewModel.ProductId = id;
            viewModel.Gifts = gifts.ToList();
            viewModel.SelectCallback = OnSelected;
            viewModel.LoadCommand.Execute(null);
        }

        private async void OnSelected(bool isSelected, GiftInfo giftInfo)
        {
            try
            {
                // Set before the popup is popped, so code reading it after closing sees the pick.
                SelectedGift = giftInfo;
                await NavigationHelper.PopPopupAsync(true);
            }
            catch (Exception)
            {
            }
        }
    }
}
