/*
 * A required add-customer field for the customer system. CustomerDetailBack copies the system name
 * and id from an existing customer, and GenerateCustomer writes them back into CustomerExt.
 * OnSelect opens a CustomerSystemPickPage filtered by BusinessLineId, BranchId and CustTypeId.
 * These must be set by the owner before the user selects. The pick callback stores the chosen id
 * and name, refreshes the display and closes the popup.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Customer.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerSystemItem : AddCustomerSelectItem
    {
        private AddCustomerImpletation _impleation;

        public override string Tip => "系统";

        /// <summary>
        /// This id, not SelectId, is what GenerateCustomer writes back.
        /// </summary>
        private long? custSystemId { get; set; }

        public long? BusinessLineId { get; set; }

        public long? BranchId { get; set; }

        public long? CustTypeId { get; set; }

        public CustomerSystemItem(AddCustomerImpletation impletation)
        {
            _impleation = impletation;

            MustInput = true;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.CustSystemName;
            // A missing CustSystemId becomes 0, and the next line copies it. GenerateCustomer then
            // sends 0 rather than null unless the user picks again.
            this.SelectId = customerDetail.CustomerExt.CustSystemId.GetValueOrDefault();

            custSystemId = this.SelectId;
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerExt == null)
            {
                customerFormParam.CustomerExt = new Customerext();
            }
            customerFormParam.CustomerExt.CustSystemId = custSystemId;
            customerFormParam.CustomerExt.CustSystemName = Content;
        }

        public override async void OnSelect()
        {
            var page = new CustomerSystemPickPage
            {
                SelectCallback = async (DataPickResult item) =>
                {
                    // A null result clears both the id and the name.
                    this.custSystemId = item?.Id;
                    this.Content = item?.Name;
                    this.RaiseContentChanged();
                    // The popup is closed here, inside the callback, after the choice is stored.
                    await NavigationHelper.PopPopupAsync();
                }
            };
            // Unset filters are passed as 0, with an empty search text.
            page.SetValue(BusinessLineId.GetValueOrDefault(), BranchId.GetValueOrDefault(), string.Empty, CustTypeId.GetValueOrDefault());
            await NavigationHelper.PushPopupAsync(page);
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }
}
