/*
 * Backs a form that edits one delivery contact. The constructor takes the given Custcontact or
 * starts a new one. Commit needs address, contact person and phone before it hands the item to the
 * callback and closes the page.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class AddDeliveryInfoViewModel : ViewModelBase
    {
        public Custcontact DeliveryInfoItem { get; set; }
        public Action<Custcontact> Callback { get; set; }
        IUserDialogs userDialogs = UserDialogs.Instance;

        public AddDeliveryInfoViewModel(Custcontact deliveryInfo = null, Action<Custcontact> callback = null)
        {
            DeliveryInfoItem = deliveryInfo == null ? new Custcontact() : deliveryInfo;
            Callback = callback;
            RaisePropertyChanged(nameof(DeliveryInfoItem));
        }

        protected async override void OnCommitClick()
        {
            if (!CheckInput())
                return;

            // The callback runs before the page is popped. With no callback set, commit only
            // closes the page.
            Callback?.Invoke(DeliveryInfoItem);
            await NavigationHelper.PopPageAsync();
        }

        private bool CheckInput()
        {
            if (string.IsNullOrEmpty(DeliveryInfoItem.Address) || string.IsNullOrEmpty(DeliveryInfoItem.CustContactor) || string.IsNullOrEmpty(DeliveryInfoItem.ContactTel))
            {
                userDialogs.Toast(new ToastConfig(Resource.AddDelivery_Check_Message));
                return false;
            }
            return true;
        }
    }
}
