/*
 * Backs the modal form for editing one delivery address. It checks the address, contact person and
 * phone, then hands the values and Id to SaveCallback, and its back command closes the modal.
 * Saving neither closes the page nor stores anything itself; the owner's callback decides what
 * follows.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    public class DeliveryAddressEditViewModel : ViewModelBase
    {
        public long Id { get; set; }

        private string _address;

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        private string _contactor;

        public string Contactor
        {
            get => _contactor;
            set => SetProperty(ref _contactor, value);
        }

        private string _telephone;

        public string Telephone
        {
            get => _telephone;
            set => SetProperty(ref _telephone, value);
        }

        public Action<long, string, string, string> SaveCallback { get; set; }

        public override ICommand BackCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PopModalAsync();
        });

        /// <summary>
        /// Checks run in order and stop at the first failure with an alert, so at most one message
        /// shows per tap. The phone must be non-blank and pass RegexHelper.CheckPhoneNumber with
        /// fixed-line numbers allowed.
        /// </summary>
        public ICommand SaveCommand => new Command(() =>
        {
            if (string.IsNullOrWhiteSpace(Address))
            {
                DialogService.Alert("请输入送货地址");
                return;
            }

            if (string.IsNullOrWhiteSpace(Contactor))
            {
                DialogService.Alert("请输入送货联系人");
                return;
            }

            if (string.IsNullOrWhiteSpace(Telephone) ||
                !RegexHelper.CheckPhoneNumber(Telephone, includeFixedLine: true))
            {
                DialogService.Alert("请输入正确的联系电话");
                return;
            }

            SaveCallback?.Invoke(Id, Address, Contactor, Telephone);
        });
    }
}
