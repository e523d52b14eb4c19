using System;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    /// <summary>
    /// Detail page of a subsidiary (restaurant) customer; unreadCount is what the visit-check
    /// button shows as unread, and clearUnreadCallback runs once it is read.
    /// </summary>
    public partial class SubsidiaryCustomerDetailPage
    {
        public SubsidiaryCustomerDetailPage(long customerId, int unreadCount, Action clearUnreadCallback)
        {
            InitializeComponent();
            BindingContext = new SubsidiaryCustomerDetailViewModel(customerId, unreadCount, clearUnreadCallback);
        }
    }
}
