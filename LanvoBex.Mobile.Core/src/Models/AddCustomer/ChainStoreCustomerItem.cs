/*
 * Drives the required chain-system picker row. Building it starts a fetch of every valid chain
 * store, and a sentinel entry with code "none" is appended to the list. Tapping opens a
 * single-select popup. Picking a real store stores its id and name and keeps the field read-only.
 * Picking the sentinel clears the id and makes the field editable, so a new name can be typed.
 * GenerateCustomer writes the id and the shown name into CustomerExt. Reset puts the row back into
 * select mode.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class ChainStoreCustomerItem : AddCustomerSelectItem
    {
        /// <summary>
        /// Id of the chosen chain store. It is null when nothing is chosen or when a new name is
        /// being typed.
        /// </summary>
        private long? _chainId;
        private readonly ICustomerService _customerService;
        private List<ChainStoreDto> _chainStoreDtos;

        public override string Tip => "连锁系统";

        public override bool MustInput => true;

        public ChainStoreCustomerItem()
        {
            _customerService = DependencyService.Get<ICustomerService>();
            // The fetch is not awaited, so the list may arrive before or after CustomerDetailBack
            // sets _chainId.
            RequestChainStoresAsync();
        }

        /// <summary>
        /// The method is async void, so any exception is handled here: it is tracked and the list
        /// stays null.
        /// </summary>
        private async void RequestChainStoresAsync()
        {
            try
            {
                var list = await _customerService.QueryChainStoreListAsync(
                        new ChainStoreQueryCondition() { IsValid = true },
                        QueryPageParams.SingleonePage
                    );
                _chainStoreDtos = list;
                // The sentinel's Id is int.MaxValue, so it cannot match a real stored id. The
                // select callback recognises it by its Code "none".
                _chainStoreDtos.Add(new ChainStoreDto() { Id = int.MaxValue, Code = "none", Name = "未找到系统，填写新系统" });
                // Called here as well as in CustomerDetailBack, so whichever of the two finishes
                // last fills in the name.
                FillChainStoreContent();
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if(customerFormParam.CustomerExt == null)
            {
                customerFormParam.CustomerExt = new Customerext();
            }

            // With the sentinel chosen, ChainId is null and ChainName carries the typed text.
            customerFormParam.CustomerExt.ChainId = _chainId;
            customerFormParam.CustomerExt.ChainName = Content;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // The method only sets Content when both the id and the store list are present. If
            // either is missing, it does nothing and waits for the other path to call it.
            _chainId = customerDetail.CustomerExt?.ChainId;
            FillChainStoreContent();
        }

        private void FillChainStoreContent()
        {
            if (_chainId != null)
            {
                _chainStoreDtos?.ForEach(chainStore =>
                {
                    // Every entry is scanned. The last one whose Id matches sets Content and
                    // raises the change.
                    if (_chainId.Value != chainStore.Id)
                    {
                        return;
                    }

                    Content = chainStore.Name;
                    RaiseContentChanged();
                });
            }
        }

        public override async void OnSelect()
        {
            // With no selection, the popup receives 0 as the current id.
            await NavigationHelper.PushPopupAsync<BaseSingleSelectPage>(
                    new BaseSingleSelectPage(
                        new ChainStoreSelectViewModel(_chainId ?? 0, _chainStoreDtos)
                        {
                            SelectCallback = (ChainStoreDto chainStore) =>
                            {
                                // Sentinel case: the row switches to free text with an empty
                                // Content and the select icon hidden.
                                if (chainStore.Code == "none")
                                {
                                    _chainId = null;
                                    Placeholder = "请输入系统名称";
                                    Content = string.Empty;
                                    InputReadOnly = false;
                                    ShowSelectIcon = false;
                                }
                                else
                                {
                                    _chainId = chainStore?.Id;
                                    Content = chainStore?.Name;
                                    InputReadOnly = true;
                                    ShowSelectIcon = true;
                                }
                                RaiseContentChanged();
                            },
                            SelectTitle = "选择连锁系统"
                        }
                    )
                );
        }

        public override void ChangeIsWMCustomer(bool isWmCustomer)
        {
        }

        public override void Reset()
        {
            Content = null;
            _chainId = null;
            ShowSelectIcon = true;
            InputReadOnly = true;
            Placeholder = Resource.PlaceHolder_Please_Select;
        }
    }
}
