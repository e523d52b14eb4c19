/*
 * Offers a customer's contacts for picking in a popup. Contacts come either from a supplied list
 * or from the customer detail loaded by id, and each becomes an item view model unless its
 * AddrTypeId is Owner. Tapping an item passes its id, address, name and phone to SelectAction, and
 * CloseCommand pops the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class CustomerContactPickViewModel : ViewModelBase
    {
        public ObservableCollection<CustomerContactItemViewModel> Items { get; } = new ObservableCollection<CustomerContactItemViewModel>();

        private readonly ICustomerService _customerService;
        public CustomerContactPickViewModel()
        {
            // Resolved once at construction and used only by Load(long).
            _customerService = GetService<ICustomerService>();
        }

        public Action<long, string, string, string> SelectAction { get; set; }

        /// <summary>
        /// Items are appended, not replaced, so loading the same contacts twice lists them twice.
        /// Owner-type contacts are left out.
        /// </summary>
        public void Load(List<Custcontact> contacts)
        {
            foreach (var t in contacts.Where(t => t.AddrTypeId != CustContactType.Owner))
            {
                var item = new CustomerContactItemViewModel(t);
                Items.Add(item);
            }
        }

        /// <summary>
        /// This is async void: a failed request is tracked and shown as a toast, and the list is
        /// left as it was.
        /// </summary>
        public async void Load(long customerId)
        {
            try
            {
                // The detail's CustContact list goes through the same Owner filter as a supplied
                // list.
                var dto = await _customerService.RequestCustomerDetail(customerId);
                Load(dto.CustContact);
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// Taps on anything other than a contact item are ignored, and nothing happens while
        /// SelectAction is null. Arguments are passed in the order id, address, name, phone.
        /// </summary>
        public System.Windows.Input.ICommand SelectCommand => new Xamarin.Forms.Command<ItemTappedEventArgs>(args =>
        {
            if (args.Item is CustomerContactItemViewModel item) SelectAction?.Invoke(item.Id, item.Address, item.Name, item.PhoneNumber);
        });

        public ICommand CloseCommand => new Xamarin.Forms.Command(async () => await NavigationHelper.PopPopupAsync());
    }

    public class CustomerContactItemViewModel
    {
        public CustomerContactItemViewModel()
        {
        }

        /// <summary>
        /// ContactTel becomes PhoneNumber, and CustContactor becomes Name.
        /// </summary>
        public CustomerContactItemViewModel(Custcontact contact)
        {
            Id = contact.Id;
            Address = contact.Address;
            PhoneNumber = contact.ContactTel;
            Name = contact.CustContactor;
        }
        public long Id { get; set; }

        public string Address { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }
    }
}
