/*
 * Required picker row for the parent service provider of a service-provider customer. After the
 * shared AddCustomerImpletation signals it has initialised, and only for that customer type, it
 * loads candidate parents from ICustomerService and preselects one. Every choice goes through
 * SetItem, which updates the row and records whether the parent is disabled or condiments-key
 * flagged. SetItem then raises DalviTorTerminalParentPicked so that CustomerAccountHeader follows
 * the parent's branch. Validation rejects an empty choice and a disabled one, and saving writes
 * the parent id together with fixed extension values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Messages;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class DalviTorParentCustomer : AddCustomerSelectItem
    {
        private ICustomerService _customerService;
        private List<DalviTorCustomerAbstractDto> _items;
        private AddCustomerImpletation _impleatation;

        private bool _isInvalid = false;

        /// <summary>
        /// Public despite its underscore name; it is copied from the picked parent and written to
        /// the extension on save.
        /// </summary>
        public bool _isCondimentsKeyCustomer { get; set; }

        public DalviTorParentCustomer(AddCustomerImpletation impletation)
        {
            Tip = "上级服务商";
            MustInput = true;
            _impleatation = impletation;

            _customerService = DependencyService.Get<ICustomerService>();
            // The list loads only after initialisation, when Parent.CustomerType can be read;
            // other customer types never load it.
            impletation.OnInited += () =>
            {
                if (impletation.Parent.CustomerType == BusinessCustomerType.ServiceProvider)
                {
                    InitDataListAsync();
                }
            };
        }

        public override void OnRightSelect()
        {
            OnSelect();
        }

        public override async void OnSelect()
        {
            // Only valid parents are offered. Before the list loads, _items is null and the
            // chooser receives null.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new PickDalviTorCustomerViewModel(_items?.Where(item => item.IsValid == true)?.ToList(), SelectId)
            {
                SelectCallback = (DalviTorCustomerAbstractDto item) =>
                {
                    SetItem(item);
                }
            }));
        }

        async void InitDataListAsync()
        {
            var customerList = await _customerService.QueryDalviTorCustomerAbstractListAsync().IgnoreExceptionAsync();
            DalviTorCustomerAbstractDto selectedDalviTorCompany = null;
            if (customerList != null)
            {
                // An id restored from a loaded customer is resolved by id. Otherwise a list of
                // exactly one entry is auto-selected: for example, one provider returned means it
                // is chosen without a tap, while two leave the row empty.
                if (SelectId > 0 && string.IsNullOrEmpty(Content))
                {
                    selectedDalviTorCompany = customerList.Find(item => item.Id == SelectId);
                }
                else
                {
                    selectedDalviTorCompany = customerList.Count == 1 ? customerList[0] : null;
                }
            }

            // This runs even when nothing matched, clearing the content, setting SelectId to 0 and
            // notifying listeners with null.
            SetItem(selectedDalviTorCompany);
            // The list is stored after SetItem, so the chooser and CustomerDetailBack see it only
            // from here on.
            _items = customerList;
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // CustomerExt must already exist, because this method does not create it.
            customerFormParam.CustomerExt.IsDalviTorCust = false;
            customerFormParam.CustomerExt.DalviTorClass = DalviTor.Twenty;
            customerFormParam.ParentCustId = SelectId;
            customerFormParam.CustomerExt.IsCondimentsKeyCustomer = _isCondimentsKeyCustomer;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A missing parent id becomes -1, meaning nothing is chosen.
            SelectId = customerDetail.ParentCustId ?? -1;
            // When the list has already loaded, the name is shown now; otherwise InitDataListAsync
            // resolves the id later.
            if (SelectId > 0 && string.IsNullOrEmpty(Content) && _items != null)
            {
                SetItem(_items?.Find(item => item.Id == SelectId));
            }
        }

        private void SetItem(DalviTorCustomerAbstractDto item)
        {
            // A null item counts as valid, so clearing the row keeps the normal colour; a disabled
            // parent is shown in red.
            ContentTextColor = item?.IsValid ?? true ? Color.FromHex("#333333") : Color.Red;
            Content = item?.Name;
            // A null item gives 0 rather than the -1 used by Reset; both fail the > 0 checks, so
            // both mean nothing is chosen.
            SelectId = item?.Id ?? 0;

            _isInvalid = !(item?.IsValid ?? true);

            _isCondimentsKeyCustomer = item?.IsCondimentsKeyCustomer ?? false;

            RaiseContentChanged();
            // Raised with null as well, which CustomerAccountHeader turns into SelectId 0.
            _impleatation.DalviTorTerminalParentPicked?.Invoke(item);
        }

        public override bool CheckInput()
        {
            // The empty check runs first, so an empty row reports the select prompt rather than
            // the disabled message.
            if (string.IsNullOrEmpty(Content))
            {
                ErrorInputMessage = "请选择上级服务商";
                return false;
            }

            if (_isInvalid)
            {
                ErrorInputMessage = "上级服务商已禁用，请重新选择有效服务商";
                return false;
            }

            // Content is known to be non-empty at this point, so this returns true.
            return !string.IsNullOrEmpty(Content);
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }
}
