/*
 * Holds the observable list of dispatch contacts for a subsidiary customer. Each contact is
 * wrapped in CustomerDeliverInfo, which exposes the address, receiver name and phone for binding.
 * The list is loaded from the customer's delivery contacts, edited by adding or by replacing at an
 * index, and turned back into plain contacts by GeneratorCustcontacts.
 */
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Shared.Customer;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class CustomerDeliveryModel : ObservableRangeCollection<CustomerDeliverInfo>
    {
        public void SetFromSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            // When GetDeliveryCustContact returns null, the current list stays as it is. Otherwise
            // the wrappers are created while ReplaceRange enumerates the query.
            var deliveryInfos = customer.GetDeliveryCustContact()?.Select(contact => new CustomerDeliverInfo(contact));
            if (deliveryInfos != null)
            {
                ReplaceRange(deliveryInfos);
            }
        }
        public System.Collections.Generic.List<Custcontact> GeneratorCustcontacts()
        {
            // Returns the wrapped contact objects themselves, in list order.
            return this.Select(deliveryInfo => deliveryInfo.Custcontact).ToList();
        }

        public void AddDeliveryInfo(Custcontact custcontact)
        {
            // The passed contact is marked as Dispatch before it is wrapped, so the caller's
            // object changes as well.
            custcontact.AddrTypeId = CustContactType.Dispatch;
            Add(new CustomerDeliverInfo(custcontact));
        }

        public void UpdateAt(int index, Custcontact custcontact)
        {
            // The entry is replaced with a new wrapper rather than updated in place. Unlike
            // AddDeliveryInfo, the contact's AddrTypeId is not set here.
            RemoveAt(index);
            Insert(index, new CustomerDeliverInfo(custcontact));
        }
    }

    public class CustomerDeliverInfo : NotificationObject
    {
        private Custcontact _custcontact;
        private string _address;
        private string _receiverName;
        private string _receiverPhone;

        public CustomerDeliverInfo(Custcontact custcontact)
        {
            Custcontact = custcontact;
        }

        public string Address
        {
            get => _address;
            private set
            {
                SetProperty(ref _address, value);
            }
        }

        public string ReceiverName
        {
            get => _receiverName;
            private set
            {
                SetProperty(ref _receiverName, value);
            }
        }

        public string ReceiverPhone
        {
            get => _receiverPhone;
            private set
            {
                SetProperty(ref _receiverPhone, value);
            }
        }

        public Custcontact Custcontact
        {
            get => _custcontact;
            // The display fields are copied from the contact only when it is assigned, so later
            // edits to the contact's fields do not show. The contact must not be null because its
            // fields are read.
            private set
            {
                Address = value.Address;
                ReceiverName = value.CustContactor;
                ReceiverPhone = value.ContactTel;
                _custcontact = value;
            }
        }
    }
}
