/*
 * An optional add-customer select field for the purchase method, stored as a code. The options
 * arrive through the LovTypesResultChanged event and are kept only when LovTypeCode equals
 * "FbCustomerPurchaseType". The selected code comes from CustomerDetailBack or from the user.
 * FindContentFromList maps the code to its display name and runs after both the event and the
 * detail load, so whichever arrives last fills the name. GenerateCustomer writes only the code
 * into CustomerFbExt, never the name.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class PurchaseType : AddCustomerSelectItem
    {
        private string _selectCode;
        private List<LovTypeDto> _purchaseTypeList;

        public PurchaseType(AddCustomerImpletation impletation)
        {
            MustInput = false;

            impletation.LovTypesResultChanged += (List<LovTypeDto> lovTypes) =>
              {
                  // A null lovTypes leaves the list null, and the selector then receives null.
                  this._purchaseTypeList = lovTypes?
                      .Where(item => string.Equals("FbCustomerPurchaseType", item.LovTypeCode))
                      .ToList();

                  this.FindContentFromList();
              };
        }

        public override string Tip => "采购方式";

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            this._selectCode = customerDetail.CustomerFbExt?.PurchaseType;
            this.FindContentFromList();
        }

        private void FindContentFromList()
        {
            // Nothing is shown until both a non-empty list and a code exist. For example, if the
            // options arrive before the detail load, Content waits for the detail load.
            if (this._purchaseTypeList?.Count > 0 && !string.IsNullOrEmpty(_selectCode))
            {
                // A code not found in the list sets Content to null.
                Content = this._purchaseTypeList.Find(item => string.Equals(item.Code, _selectCode))?.Name;
                RaiseContentChanged();
            }
        }

        public override async void OnSelect()
        {
            // If the options event has not fired yet, the list passed here is still null.
            var page = new SelectLovTypeViewModel(this._purchaseTypeList, this._selectCode)
            {
                SelectTitle = "选择采购方式",
                SelectCallback = (LovTypeDto result) =>
                {
                    _selectCode = result.Code;
                    Content = result.Name;
                    RaiseContentChanged();
                }
            };
            var popup = new BaseSingleSelectPage(page, false);
            await NavigationHelper.PushPopupAsync(popup);
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerFbExt == null)
            {
                customerFormParam.CustomerFbExt = new CustomerFbExtDto();
            }

            // The code may be null when nothing was chosen.
            customerFormParam.CustomerFbExt.PurchaseType = _selectCode;
        }
    }
}
