/*
 * Defines three action items for a high-seas customer detail screen: ending a visit, converting
 * the customer into a cooperating one, and relating it to an existing customer. Each constructor
 * sets the label and icons. Each click handler runs its guard checks in order, showing a toast and
 * stopping at the first one that fails. It then pushes a page that reports back through a callback
 * or event, which starts a refresh on the parent view model.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class SignOutItem : HighSeasSectionItem
    {
        public SignOutItem(HighSeasCustomerDetailViewModel parent) : base(parent)
        {
            this.Text = "结束拜访";
            this.IconSource = "ICON_END_VISIT";
            this.FlagIconSource = "ICON_SIGIN";
        }


        /// <summary>
        /// Guards run in order: a missing customer returns silently, then a missing address, a
        /// non-employee user and an unfinished last sign-in each show a toast.
        /// </summary>
        protected async override void OnItemClick()
        {
            if (_parent.HighSeasCustomer == null) return;
            if (_parent.HighSeasCustomer?.AddressInfo == null)
            {
                this.DialogService.Toast("没有位置信息，不能签退");
                return;
            }
            if (PreferenceService.NotEmployee)
            {
                this.DialogService.Toast(Resource.NoAuthTodo);
                return;
            }
            if (!_parent.IsCustomerLastSignInComplete)
            {
                this.DialogService.Toast(Resource.Please_SignInFirst);
                return;
            }
            // The sign-out page gets the last sign-in's Id and time, and falls back to the current
            // time when no sign-in time is recorded.
            await NavigationHelper.PushPageAsync(new SignOutPage(
                _parent.HighSeasCustomer,
                _parent.CustomerLastSignInInfo.SignInTime ?? DateTime.Now,
                _parent.CustomerLastSignInInfo.Id,
                BusinessCustomerType.Normal,
                () => {
                    // Both refreshes are started without being awaited, so the callback returns
                    // before the parent data has reloaded.
                    _parent.RequestCustomerLastSignInInfoAsync();
                    _parent.RequestStatisticsInfoAsync();
                }));
        }

        /// <summary>
        /// The flag icon shows only when the last sign-in has already been signed out; a null
        /// record hides it.
        /// </summary>
        protected override void OnCustomerLastSignInUpdated(SignInQueryRetDto lastSignIn)
        {
            if (lastSignIn != null)
            {
                IsFlagIconVisible = lastSignIn.IsSignOutAlready;
            }
            else
            {
                IsFlagIconVisible = false;
            }
        }
    }


    public class ChangeToCooperateItem : HighSeasSectionItem
    {
        public ChangeToCooperateItem(HighSeasCustomerDetailViewModel parent) : base(parent)
        {
            this.Text = "转为合作";
            this.IconSource = "ICON_CHANGE_COOPERATE";
        }

        protected async override void OnItemClick()
        {
            // Non-employees are rejected first, then a missing customer returns silently, and an
            // already related customer is refused with a toast.
            if (PreferenceService.NotEmployee)
            {
                this.DialogService.Toast(Resource.NoAuthTodo);
                return;
            }
            if (_parent.HighSeasCustomer == null) return;
            if (_parent.HighSeasCustomer.IsRelate)
            {
                this.DialogService.Toast("该客户已被关联，不能创建客户");
                return;
            }
            if (_parent.HighSeasCustomer != null && _parent.HighSeasCustomer.IsRelate
                && _parent.HighSeasCustomer.CustRels != null && _parent.HighSeasCustomer.CustRels.Any())
            {
                var custrelInfo = _parent.HighSeasCustomer.CustRels.FirstOrDefault();
                if (custrelInfo.ModifyUserId != Services.PreferenceService.UserId)
                {
                    this.DialogService.Toast($"该客户已被{custrelInfo.ModifyUserName}开发，您无法操作");
                    return;
                }
            }
            var highSeasCustomer = _parent.HighSeasCustomer;
            if (highSeasCustomer == null) return;
            // The first phone number becomes the legal-person contact, or null when the list is
            // empty. Every number, the first included, is then added again as a store contact;
            // e.g. phones A and B give three contacts: legal A, store A and store B.
            var custContacts = new List<Data.Shared.Customer.Custcontact>
            {
                new Data.Shared.Customer.Custcontact
                {
                    Address=highSeasCustomer.Address,
                    AddrTypeId=CustContactType.LegalPersonContactTelephone,
                    ContactTel=highSeasCustomer.TelephoneList.FirstOrDefault()
                }
            };
            //高开的其它电话作为联系人
            highSeasCustomer.TelephoneList.ForEach(tel =>
            {
                custContacts.Add(new Data.Shared.Customer.Custcontact
                {
                    Address = highSeasCustomer.Address,
                    AddrTypeId = CustContactType.StoreContactTelephone,
                    ContactTel = tel
                });
            });
            // The name is the customer name with the branch title appended in full-width
            // parentheses, e.g. Shop and East give Shop（East）; an empty branch title leaves the
            // name unchanged.
            var builder = new StringBuilder(_parent.CustomerName);
            if (!string.IsNullOrEmpty(_parent.BranchTitle))
            {
                builder.Append($"（{_parent.BranchTitle}）");
            }
            // The new customer carries the high-seas Id as PoolId, and missing coordinates default
            // to 0.
            var addpage = new AddCustomerPage(new Data.Models.Customer.CustomerDetailDto
            {
                PoolId = highSeasCustomer.Id,
                Name = builder.ToString(),
                SourceSysTypeId = (long)SourceSysTypeEnum.Mobile,
                CustomerExt = new Data.Shared.Customer.Customerext
                {
                    IsChain = highSeasCustomer.IsChainStore,
                    Latitude = highSeasCustomer.GeoPointLat ?? 0,
                    Longitude = highSeasCustomer.GeoPointLng ?? 0,
                    AverageExpense = highSeasCustomer.AvgPrice
                },
                CustContact = custContacts
            });
            // The handler is subscribed before the page is pushed. On a customer change it pops
            // the page, then starts the parent's customer info reload without awaiting it.
            addpage.CustomerChanged += async (sender, arg) =>
            {
                await NavigationHelper.PopPageAsync();
                _parent.RequestCustomerInfoAsync();
            };
            await NavigationHelper.PushPageAsync(addpage);
        }
    }


    public class RelateCustomerItem : HighSeasSectionItem
    {
        public RelateCustomerItem(HighSeasCustomerDetailViewModel parent) : base(parent)
        {
            this.Text = "关联客户";
            this.IconSource = "ICON_RELATE_CUSTOMER";
        }

        protected override async void OnItemClick()
        {
            // Order: non-employees get a toast and a missing customer returns silently. A related
            // customer is blocked only when its first relation was last modified by another user,
            // whose name appears in the toast.
            if (PreferenceService.NotEmployee)
            {
                this.DialogService.Toast(Resource.NoAuthTodo);
                return;
            }
            if (_parent.HighSeasCustomer == null) return;
            if (_parent.HighSeasCustomer != null && _parent.HighSeasCustomer.IsRelate
                && _parent.HighSeasCustomer.CustRels != null && _parent.HighSeasCustomer.CustRels.Any())
            {
                var custrelInfo = _parent.HighSeasCustomer.CustRels.FirstOrDefault();
                if (custrelInfo.ModifyUserId != Services.PreferenceService.UserId)
                {
                    this.DialogService.Toast($"该客户已被{custrelInfo.ModifyUserName}开发，您无法操作");
                    return;
                }
            }
            // The chosen customer's Id is passed to the parent, which creates the relation.
            var page = new SelectCustomerPage(false)
            {
                Callback = async (CustomerQueryRetDto customer) =>
                {
                    await _parent.RelateCustomerAsync(customer.Id);
                }
            };
            await NavigationHelper.PushPageAsync(page);
        }
    }
}
