/*
 * An optional add-customer field for the customer brand. The constructor starts loading the brand
 * list without awaiting it, so the list and the selected id can arrive in either order. HitName
 * runs after both, and the name is filled in once both are present. OnSelect opens a single-select
 * popup over the loaded list, and its callback stores the chosen id and name. GenerateCustomer
 * writes the id into CustomerFbExt, creating that object if it is absent.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer.Fb;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class BrandItem : AddCustomerSelectItem
    {
        private List<BrandResDto> _items;
        private long? _selectId;

        public BrandItem()
        {
            MustInput = false;
            // This call is not awaited, so the constructor returns before _items is set.
            GetBrandListAsync();
        }

        private async Task GetBrandListAsync()
        {
            // Failures are swallowed. _items then stays null, no name is resolved, and the select
            // popup receives a null list.
            try
            {
                var items = await DependencyService.Get<ICustomerService>().QueryFbBrandsAsync(new BrandQueryDto());

                _items = items;

                this.HitName();
            }
            catch (Exception)
            {
            }
        }

        public override string Tip => "客户品牌";

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        private void HitName()
        {
            // Nothing happens for a null or non-positive id. For example, a CustBrandId of 0
            // leaves Content unchanged.
            if (_selectId!=null && _selectId>0)
            {
                if (this._items?.Count > 0)
                {
                    // An id missing from the list sets Content to null.
                    Content = this._items.Find(item => item.Id == this._selectId)?.Name;
                    RaiseContentChanged();
                }
            }
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            _selectId = customerDetail?.CustomerFbExt?.CustBrandId;
            this.HitName();
        }

        public override async void OnSelect()
        {
            // With no selection, SelectedId is passed as 0.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectFbBrandViewModel(_items)
            {
                SelectedId = _selectId.GetValueOrDefault(),
                SelectCallback = (BrandResDto item) =>
                {
                    _selectId = item.Id;
                    Content = item.Name;
                    RaiseContentChanged();
                }
            }, false));
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerFbExt == null)
            {
                customerFormParam.CustomerFbExt = new CustomerFbExtDto();
            }

            // A null _selectId is written as is, leaving the brand empty.
            customerFormParam.CustomerFbExt.CustBrandId = _selectId;
        }
    }
}
