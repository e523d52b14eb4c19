/*
 * Drives the cooperation-product part of a key-account form. InitTaskAsync loads categories for a
 * customer type: ordinary ones become checkable FlowItems, and each "other" one becomes a
 * free-text CooperationCategoryOther that is appended, with a divider, to the parent's list.
 * BackFillContentWithCustomerKv ticks items from a saved customer, and CreateOrUpdateKvItem writes
 * ticked ones back. InitTaskAsync must run first, since it fills FlowItems and _otherItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class CooperationCategory : KaCondimentCooperatSelectionItem, InitTaskItem
    {
        private readonly IKaService _service;
        /// <summary>
        /// Owned by the caller and changed here; InitTaskAsync appends to it.
        /// </summary>
        private List<IAddKvItem> _parentCooperationCategories;
        /// <summary>
        /// Null until InitTaskAsync finishes, so CheckInput then looks only at FlowItems.
        /// </summary>
        private List<CooperationCategoryOther> _otherItems;

        public CooperationCategory(List<IAddKvItem> parentCooperationCategories)
        {
            _service = DependencyService.Get<IKaService>();
            _parentCooperationCategories = parentCooperationCategories;
        }


        public override void BackFillContentWithCustomerKv(KaCondimentDto customer)
        {
            // With no saved product list, checked states are left as they were rather than
            // cleared.
            if (customer.KACustomerConsProds != null)
            {
                foreach (var item in FlowItems)
                {
                    var isSelected = false;
                    foreach (var kaCustomerConsProd in customer.KACustomerConsProds)
                    {
                        // A saved value of null, empty or "0" counts as not selected, so Value "0"
                        // leaves the item unchecked while "2" checks it.
                        if (string.Equals(item.ProductType.ConsProdCode, kaCustomerConsProd.ConsProdCode) &&
                            !string.IsNullOrEmpty(kaCustomerConsProd.Value) &&
                            !string.Equals(kaCustomerConsProd.Value, "0"))
                        {
                            isSelected = true;
                            break;
                        }
                    }

                    item.IsChecked = isSelected;
                }
            }
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customer)
        {
            // Replaces the whole list, so entries that CooperationCategoryOther appends must be
            // added after this call or they are lost.
            customer.KACustomerConsProds = FlowItems
                .Where(item => item.IsChecked)
                .Select(item => item.ProductType)
                .ToList();
        }

        public async System.Threading.Tasks.Task InitTaskAsync(KaCustomerType customerType,
            System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                var r = await _service.QueryCooperationProductsAsync(customerType, cancellationToken)
                    .ContinueWith(
                        result =>
                        {
                            // Only the first non-other result gets true, e.g. results [A, Other1,
                            // B] give A(true), B(false).
                            var productTypeSelectOptions = result.Result
                                .Where(item => !item.IsOther)
                                .Select((item, index) => item.ConvertToProductSelectOption(index == 0)).ToList();
                            var list1 = result.Result.Where(item => item.IsOther)
                                .Select(item => new CooperationCategoryOther(item.Name, item.Code, this)).ToList();
                            return (productTypeSelectOptions, list1);
                        }, cancellationToken);
                FlowItems.AddRange(r.Item1);
                if (r.Item2 != null && r.Item2.Any())
                {
                    foreach (var otherItem in r.Item2)
                    {
                        _parentCooperationCategories.Add(otherItem);
                        // Every other-entry is followed by a divider, so N other-results add 2N
                        // items.
                        _parentCooperationCategories.Add(new AddKvDividerItem());
                    }
                }

                _otherItems = r.Item2;
            }
            catch (Exception e)
            {
                // Every failure ends up here and is rethrown as RequestFailedException, with the
                // same text in Message and Details. This includes a faulted query surfacing
                // through result.Result, and cancellation.
                var message = HttpHelper.ConvertMessageForHttpException(e);
                var errorCode = HttpHelper.HttpStatusCodeForException(e);
                throw new RequestFailedException(new RequestFailedError
                    {Message = message, Details = message, Code = errorCode});
            }
        }

        public override bool CheckInput()
        {
            if (FlowItems.Count(item => item.IsChecked) > 0)
            {
                return true;
            }

            if (_otherItems != null)
            {
                // Passes when at least one other-entry has text, even with no product ticked.
                return
                    _otherItems
                        .Count(otherItem =>
                            !string.IsNullOrEmpty(otherItem.Content)) > 0
                    ;
            }

            return false;
        }
    }
}
