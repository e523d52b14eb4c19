/*
 * Picker row for the account header (company branch) that a customer belongs to. It listens on the
 * shared AddCustomerImpletation for the branch list and for a chosen service-provider parent.
 * Whenever a branch is set, it updates the row and publishes the branch and its distributor id
 * back through that object, where PriceSetItem listens for it. For service-provider customers the
 * row is read-only and follows the parent's branch; otherwise it defaults to the first branch when
 * nothing is chosen.
 */
using System;
using System.Linq;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerAccountHeader : AddCustomerSelectItem
    {
        public override string Tip => Resource.Customer_Belong_Account;
        AddCustomerImpletation CustomerImpletation { get; }
        CustomerCompBranchListDto AccountHeaders { get; set; }

        bool IsDalviTorCustomer { get; }

        public CustomerAccountHeader(AddCustomerImpletation impletation)
        {
            // This is computed once here, so a later change of the parent's customer type is not
            // picked up.
            IsDalviTorCustomer = impletation.Parent.CustomerType == BusinessCustomerType.ServiceProvider;
            IsReadOnly = IsDalviTorCustomer;
            ShowSelectIcon = !this.IsReadOnly;
            CustomerImpletation = impletation;
            MustInput = true;

            impletation.DalviTorTerminalParentPicked += (dalviTorCustomer) =>
            {
                // A null parent, or one with no branch, gives 0. SelectId is overwritten, but the
                // displayed name stays unchanged because 0 fails the check below.
                SelectId = dalviTorCustomer?.CompBranchId ?? 0;
                // Before the list arrives, the id is only stored; the list handler resolves it
                // later if Content is still empty.
                if (SelectId > 0 && AccountHeaders != null)
                {
                    var account = AccountHeaders?.Find(item => item.Id == SelectId);
                    if (account != null)
                    {
                        NotifyAccountHeaderChanged(account, account.DistributorId, account.Name);
                    }
                }
            };

            impletation.CustomerAccountHeaderListUpdated += (CustomerCompBranchListDto accountHeades) =>
            {
                AccountHeaders = accountHeades;
                if (AccountHeaders != null && AccountHeaders.Count > 0)
                {
                    // Resolves an id restored from a loaded customer or parent. For example,
                    // SelectId 12 with empty content shows branch 12 if the list contains it.
                    if (SelectId > 0 && string.IsNullOrEmpty(Content))
                    {
                        var ah = AccountHeaders.Where(ah => ah.Id == SelectId).FirstOrDefault();
                        if (ah != null)
                        {
                            NotifyAccountHeaderChanged(ah, ah.DistributorId, ah.Name);
                        }
                    }
                    else
                    {
                        // Service-provider customers never get this default, because their branch
                        // comes from the parent.
                        if (!IsDalviTorCustomer && SelectId <= 0)
                        {
                            NotifyAccountHeaderChanged(AccountHeaders[0], AccountHeaders[0].DistributorId, AccountHeaders[0].Name);
                        }
                    }
                }
            };
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            this.MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // Only the id is stored here; its name appears once the branch list arrives while
            // Content is still empty.
            SelectId = customerDetail.CompBranchId;
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.CompBranchId = this.SelectId;
        }

        /// <summary>
        /// With notify false only this row would change; every call in this class uses the default
        /// of true.
        /// </summary>
        void NotifyAccountHeaderChanged(CustomerCompBranch compBranch, long distributionId, string name, bool notify = true)
        {
            SelectId = compBranch.Id;
            Content = name;
            RaiseContentChanged();
            if (notify)
            {
                // Invoke is called without a null check, so a handler must be subscribed before
                // any branch is set.
                CustomerImpletation.CustomerAccountHeaderChanged.Invoke(compBranch);
                // A negative distributor id is not forwarded, but 0 is.
                if (distributionId >= 0) CustomerImpletation.CustomerDistributionIdChanged.Invoke(distributionId);
            }
        }

        public override async void OnRightSelect()
        {
            // Opens the same chooser as OnSelect, seeded with the cached list and the current id.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectAccountHeaderViewModel(AccountHeaders, SelectId)
            {
                SelectCallback = (CustomerCompBranch result) =>
                {
                    NotifyAccountHeaderChanged(result, result.DistributorId, result.Name);
                }
            }));
        }

        public override async void OnSelect()
        {
            // The callback sends the choice through NotifyAccountHeaderChanged, so picking a
            // branch here also updates listeners such as PriceSetItem.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectAccountHeaderViewModel(AccountHeaders, SelectId)
            {
                SelectCallback = (CustomerCompBranch result) =>
                {
                    NotifyAccountHeaderChanged(result, result.DistributorId, result.Name);
                }
            }));
        }
    }
}
