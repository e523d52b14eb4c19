/*
 * Popup view model where the user picks a branch before starting the F&B customer flow. On
 * construction it loads valid branches into BranchList. OkCommand requires a selection, starts
 * NextAsync with the branch id and then closes the popup. NextAsync pushes an AMap POI pick page
 * for that branch and hands it a callback. Depending on the picked POI's link to an existing
 * customer, the callback opens either that customer's detail page or a new-customer page, then
 * calls RemovePageToRoot(1). The Errors dictionary passed to the POI page returns GoOn = true for
 * relation statuses 3 and 2.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.ObjectModel;

using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Request.Customer.Fb;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    /// <summary>
    /// 选择户头
    /// </summary>
    public class FbStartUpViewModel : ViewModelBase
    {
        private IBaseDataService _baseDataService;
        public ObservableRangeCollection<BranchLookupDto> BranchList { get; } = new ObservableRangeCollection<BranchLookupDto>();

        public FbStartUpViewModel()
        {
            // The service must be set before Init runs, because Init uses it right away.
            _baseDataService = this.GetService<IBaseDataService>();
            Init();
        }

        private async Task Init()
        {
            try
            {
                // Loads only valid branches in a single request, page 1 with a size of 10000, so
                // no more than 10000 branches are listed.
                var list = await this._baseDataService.LookupBranchAsync(new BranchQueryDto()
                {
                    IsValid = true
                }, 1, 10000);
                // A null result adds nothing, so BranchList stays empty instead of throwing.
                BranchList.AddRange(list ?? new List<BranchLookupDto>());
            }
            catch
            {
            }
        }



        BranchLookupDto _selectedBranch;
        public BranchLookupDto SelectedBranch { get => _selectedBranch; set => SetProperty(ref _selectedBranch, value); }


        /// <summary>
        /// A new command object is created on every read of this property, and the same is true of
        /// OkCommand.
        /// </summary>
        public ICommand CancelCommand => new AsyncCommand(() => NavigationHelper.PopPopupAsync());

        public ICommand OkCommand => new AsyncCommand(OnOkCommandAsync);

        private async Task OnOkCommandAsync()
        {
            // Without a selection the user sees a toast and the popup stays open.
            if (SelectedBranch == null)
            {
                DialogService.Toast("请选择户头");
                return;
            }
            // NextAsync is not awaited, so popping the popup does not wait for the POI page to be
            // pushed.
            NextAsync(SelectedBranch.Id);
            await NavigationHelper.PopPopupAsync();
        }

        private static async Task NextAsync(long branchId)
        {

            // Handed to AmapPoiPickPage as its callback. It receives the picked POI together with
            // any customer linked to it.
            Func<AmapPoiAssociateDto, Task> nextAction = async args =>
            {
                try
                {
                    // A null, zero or negative linked id, or a link to another branch (relation
                    // status other than 3, a customer of the same branch), falls through to
                    // customer creation.
                    if (args.AmapPoiCustomer != null
                    && args.AmapPoiCustomer.BranchRelCustId != null
                    && args.AmapPoiCustomer.BranchRelCustId > 0
                    && args.AmapPoiCustomer.BranchRelStatus == 3)
                    {
                        // Opens the existing customer by its linked id instead of creating a
                        // duplicate.
                        await NavigationHelper.PushPageAsync(new CustomerDetailPage(args.AmapPoiCustomer.BranchRelCustId.Value, false),
                            true);
                        NavigationHelper.RemovePageToRoot(1);
                        return;
                    }

                    // Opens the new-customer page typed as an F&B customer, with the other
                    // arguments set to null and -1.
                    await NavigationHelper.PushPageAsync(
                           new AddCustomerPage(null, -1, null,
                                               Data.Models.Customer.BusinessCustomerType.FbCustomer,
                                               null),
                           true);
                    NavigationHelper.RemovePageToRoot(1);
                }
                catch (Exception ex)
                {
                    // Navigation failures are shown as a bottom toast through GetPromptMessage and
                    // are not rethrown.
                    UserDialogs.Instance.Toast(ex.GetPromptMessage(), ToastPosition.Bottom);
                }
            };

            // The page is passed as a factory, so NavigationHelper builds it. Each Errors key
            // names a relation status, and its function decides whether picking continues.
            await NavigationHelper.PushPageAsync(() => new AmapPoiPickPage(nextAction, branchId,
                                                                         true,
                                                                         true,
                                                        BusinessLineEnum.Fb)
            {
                Errors = new Dictionary<string, Func<AmapPoiCustomerDto,
                    AmapStatusChecker>>()
                {
                    {"branch_rel_status_3",(model)=>{
                        // Both listed statuses return GoOn = true. For status 3 the callback then
                        // opens the detail page when the linked id is positive.
                        return new AmapStatusChecker { GoOn = true };
                        }},
                    { "branch_rel_status_2", (model)=>{
                        return new AmapStatusChecker { GoOn = true };
                        }}
                }
            },
                true);
        }
    }
}
