/*
 * Manages the delivery contacts on the customer form. DeliverInfoItems is the bound collection. It
 * starts with one AddDeliveryInfoItem row, which opens AddDeliveryPage and appends a
 * DeliveryInfoItem for the returned contact. Each DeliveryInfoItem wraps a Custcontact, mirrors
 * its address and contact fields for display, and removes itself from the parent on delete.
 * GenerateCustomer turns the delivery rows back into the DTO's contact list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class DeliverInfoItems : ObservableRangeCollection<IAddItem<DeliveryInfoItemType>>, ICustomerTemplate
    {
        public string ErrorInputMessage { get; }

        public DeliverInfoItems()
        {
            // The add-button row comes first, so loaded and newly added contacts appear after it.
            Add(new AddDeliveryInfoItem(this));
        }

        public void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            var ints = customerDetail.CustContact;
            if (ints != null && ints.Any())
            {
                foreach (var item in ints)
                {
                    // Default contacts are skipped; this section lists only the other contacts.
                    if (item.AddrTypeId != CustContactType.DefaultContact)
                    {
                        AddDeliveryInfo(new DeliveryInfoItem(this, item));
                    }
                }
            }
        }

        public void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Only DeliveryInfoItem rows contribute, so the add-button row is filtered out. Each
            // contact is stamped OtherContact in place before it is collected.
            var contacts = this.Where(item => item is DeliveryInfoItem).Select(item =>
            {
                (item as DeliveryInfoItem).Custcontact.AddrTypeId = CustContactType.OtherContact;
                return (item as DeliveryInfoItem).Custcontact;
            }).ToList();
            if (customerFormParam.CustContact != null)
            {
                // Default contacts already on the DTO are appended after the delivery contacts, so
                // replacing CustContact keeps them. Any other entries already there are dropped.
                var defaultConatct = customerFormParam.CustContact.Where(c => c.AddrTypeId == CustContactType.DefaultContact);
                contacts.AddRange(defaultConatct);
                customerFormParam.CustContact = contacts;
            }
            else
            {
                customerFormParam.CustContact = contacts;
            }
        }

        public void AddDeliveryInfo(DeliveryInfoItem deliveryInfoItem)
        {
            Add(deliveryInfoItem);
        }

        public void CustomerDetailSupply(CustomerQueryRetDto customerQueryRet)
        {

        }

        public bool CheckInput()
        {
            return true;
        }
    }


    public class DeliveryInfoItem : ViewModelBase, IAddItem<DeliveryInfoItemType>
    {
        public Custcontact Custcontact { get; }

        DeliverInfoItems _parent;

        public DeliveryInfoItem(DeliverInfoItems parent, Custcontact custContact)
        {
            _parent = parent;
            Custcontact = custContact;
            // Display values are copied once. These are plain auto-properties that raise no change
            // notification.
            Address = Custcontact.Address;
            Contact = Custcontact.CustContactor;
            ContactPhone = Custcontact.ContactTel;
        }
        public string Address { get; set; }

        public string Contact { get; set; }

        public string ContactPhone { get; set; }

        public string Id { get ; set ; }
        public DeliveryInfoItemType ItemType => DeliveryInfoItemType.DeliveryInfo;

        public ICommand AddDeliverCommand => new Command(async ()=> {
            // The page gets this row's Custcontact. The callback rereads that same object and
            // raises changes for all three display properties, because their setters do not
            // notify.
            await NavigationHelper.PushPageAsync(()=>new AddDeliveryPage(Custcontact,custContact=> {
                Address = Custcontact.Address;
                Contact = Custcontact.CustContactor;
                ContactPhone = Custcontact.ContactTel;
                RaisePropertyChanged(nameof(Address),nameof(Contact),nameof(ContactPhone));
            }));
         });

        public ICommand DeleteCommand => new Command(()=>
        {
            _parent.Remove(this);
        });
    }

    public class AddDeliveryInfoItem : IAddItem<DeliveryInfoItemType>
    {
        DeliverInfoItems _parent;

        public AddDeliveryInfoItem(DeliverInfoItems parent)
        {
            _parent = parent;
        }

        public DeliveryInfoItemType ItemType => DeliveryInfoItemType.AddDelivery;

        public ICommand AddDeliverCommand => new Command(async ()=> {
            // Passing null asks the page for a new contact; the returned contact is wrapped and
            // appended to the parent.
            await NavigationHelper.PushPageAsync(()=>new AddDeliveryPage(null,result=> {
                _parent.AddDeliveryInfo(new DeliveryInfoItem(_parent, result));
            }));
         });
    }
}
