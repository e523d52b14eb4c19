/*
 * Supplies the customer-activity button on the commerce customer detail screen. The icon is picked
 * once, at construction, from the parent's HasCommerceCustomerAuth, and a click opens the activity
 * form only when that permission holds. The form gets the parent's Id and Name, plus a callback
 * that reloads today's visit list and the customer detail after submission.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce
{
    public class FillinActiveButtonModel : CustomerDetailButtonModel<CommerceCustomerDetailViewModel>
    {
        public FillinActiveButtonModel(CommerceCustomerDetailViewModel parent)
            : base(parent,
                Resource.ClientActive,
                parent.HasCommerceCustomerAuth ? "ICON_CLIENT_ACTIVE" : "ICON_FILL_ACTIVE_FORBIDDEN",
                null)
        {
        }

        public override async void OnItemClick()
        {
            // Without the permission the click does nothing, and the forbidden icon is the only
            // feedback.
            if (ParentViewModel.HasCommerceCustomerAuth)
            {
                await NavigationHelper.PushPageAsync(new FillinTerminalActivePage(ParentViewModel.Id, ParentViewModel.Name,
                                                                                  MajorCustomerType.KeyAccount, ActiveChannelType.COMMERCE,
                                                                                  () => ParentViewModel.RefreshTodayVisitActiveListAsync()));
            }
        }
    }
}
