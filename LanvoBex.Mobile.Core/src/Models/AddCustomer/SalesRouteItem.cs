/*
 * An optional add-customer select field for the sales route, with a clear action. One
 * PickSalesRoutePopup is created lazily and reused on every OnSelect. Distributor id changes from
 * the view model are forwarded to it, so it lists routes for the current distributor. When the
 * popup is dismissed with a SalesRouteResDto, the id and name are taken from it. OnRightSelect
 * clears both. CustomerDetailBack reads the route from the top level of CustomerDetailDto, while
 * GenerateCustomer writes it into CustomerFbExt.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.BaseData;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class SalesRouteItem : AddCustomerSelectItem
    {
        private AddCoustomerViewModel _viewModel;

        public override string Tip => "销售线路";

        Lazy<PickSalesRoutePopup> _pickSalesRoutePopup = new Lazy<PickSalesRoutePopup>(
            () => new PickSalesRoutePopup());

        public SalesRouteItem(AddCoustomerViewModel viewModel)
        {
            _viewModel = viewModel;

            MustInput = false;
            // Reading Value here creates the popup at once, so the Dismissed handler is attached
            // before any selection.
            _pickSalesRoutePopup.Value.Dismissed += SalesRoutePopDismissed;

            //监听分销商Id
            viewModel.CustomerImpletation.CustomerDistributionIdChanged += (long distributionId) =>
             {
                 _pickSalesRoutePopup.Value.DistributorId = distributionId;
             };
        }

        private void SalesRoutePopDismissed(object sender, ResultArg e)
        {
            // A dismissal with any other result, or none, leaves the current selection unchanged.
            if (e.Result is SalesRouteResDto result)
            {
                SelectId = result.SaleLineId;
                Content = result.SaleLineName;
                RaiseContentChanged();
            }
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerFbExt == null)
            {
                customerFormParam.CustomerFbExt = new CustomerFbExtDto();
            }

            customerFormParam.CustomerFbExt.SaleLineId = SelectId;
            customerFormParam.CustomerFbExt.SaleLineName = Content;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A null route id is stored as 0.
            SelectId = customerDetail.SaleLineId.GetValueOrDefault();
            Content = customerDetail.SaleLineName;
            RaiseContentChanged();
        }

        public override void OnSelect()
        {
            // The push is not awaited.
            NavigationHelper.PushPopupAsync(_pickSalesRoutePopup.Value);
        }

        public override void OnRightSelect()
        {
            // Clearing sets 0 and null, which GenerateCustomer then writes into the extension
            // object.
            SelectId = 0L;
            Content = null;
            RaiseContentChanged();
        }

        public override string NextIcon => "Icon_close";
    }
}
