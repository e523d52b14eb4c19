/*
 * Picker row for the customer's price group, required only when the view model is reviewing a
 * customer. It caches price groups pushed through AddCustomerImpletation so that a loaded id can
 * be named. It also tracks the distributor id of the chosen account header, and the chooser
 * receives that id. On save it writes the selected id.
 */
using System.Collections.Generic;
using APIModel = LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class PriceSetItem : AddCustomerSelectItem
    {
        List<PriceSetDto> _priceSets;

        public override string Tip => Resource.PriceSet;
        long DistributorId { get; set; }
        long CustomerId { get; }

        public PriceSetItem(AddCoustomerViewModel viewModel, AddCustomerImpletation impletation)
        {
            // A missing customer id becomes 0, which the guard in OnSelect lets through.
            CustomerId = viewModel.CustomerId ?? 0;
            MustInput = viewModel.IsReview;
            impletation.PriceSetUpdate += (List<PriceSetDto> priceSet) =>
            {
                _priceSets = priceSet;
                // Fills in the name only for a restored id that has no text yet; an id not in the
                // list leaves Content null.
                if (_priceSets != null && SelectId > 0 && string.IsNullOrEmpty(Content))
                {
                    Content = _priceSets.Find(price => price.Id == SelectId)?.Name;
                    RaiseContentChanged();
                }
            };

            impletation.CustomerAccountHeaderChanged += (branch) =>
           {
               // DistributorId stays 0 until CustomerAccountHeader publishes a branch, and it is
               // updated on each later choice.
               DistributorId = branch.DistributorId;
           };
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override string ErrorInputMessage => "审核客户时价格组必填";

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.PriceSetId = SelectId;
        }

        public override async void OnSelect()
        {
            // 编辑状态不可以修改
            if (CustomerId > 0 && CustomerId < 1900000000) return;
            // The guard above lets through ids of 0 and of 1900000000 or more; for example, a new
            // customer with id 0 opens the chooser, while id 500 returns first.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectPriceSetViewModel()
            {
                SelectId = SelectId,
                DistributorId = DistributorId,
                BusinessLine = BusinessLineEnum.KAcustomer,
                SelectCallback = (APIModel.PriceSetDto ps) =>
                {
                    SelectId = ps.Id;
                    Content = ps.Name;
                    RaiseContentChanged();
                }
            }));
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // Only the id is stored; the name comes when PriceSetUpdate delivers the list.
            SelectId = customerDetail.PriceSetId;
        }
    }
}
