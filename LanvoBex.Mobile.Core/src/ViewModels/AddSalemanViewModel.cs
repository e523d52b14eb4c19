/*
 * Backs a form that attaches one salesman to a customer account. The salesman is picked on a
 * separate selection page, and its details are copied into SalesmanItem. The view can switch a
 * validity flag. Commit requires a salesman name, then passes the item to the callback and pops
 * the page.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class AddSalemanViewModel : ViewModelBase
    {
        public CustomerEmployeeRelDto SalesmanItem { get; set; }

        public Action<CustomerEmployeeRelDto> Callback { get; set; }

        /// <summary>
        /// Only passed on to SelectSalesmanPage.
        /// </summary>
        long AccountHeaderId { get; set; }

        IUserDialogs userDialogs = UserDialogs.Instance;

        public AddSalemanViewModel(long accountHeaderId, CustomerEmployeeRelDto salesmanItem = null, Action<CustomerEmployeeRelDto> callback = null)
        {
            AccountHeaderId = accountHeaderId;
            SalesmanItem = salesmanItem == null ? new CustomerEmployeeRelDto() : salesmanItem;
            Callback = callback;
        }

        protected async override void OnCommitClick()
        {
            if (!CheckInput())
                return;

            Callback?.Invoke(SalesmanItem);
            await NavigationHelper.PopPageAsync();
        }

        private bool CheckInput()
        {
            if (string.IsNullOrEmpty(SalesmanItem.EmpName))
            {
                userDialogs.Toast(new ToastConfig(Resource.AddSalesman_Check_Message));
                return false;
            }
            return true;
        }

        public ICommand OpenCheckCommand
        {
            get
            {
                return new Command(wantCheck =>
                {
                    // The parameter is a string parsed as a bool, such as "True". When it matches
                    // the current flag nothing happens: with IsValid false, "True" switches it on
                    // and "False" does nothing.
                    if (bool.Parse(wantCheck as string) == SalesmanItem.IsValid)
                        return;
                    SalesmanItem.IsValid = !SalesmanItem.IsValid;
                    RaisePropertyChanged(nameof(SalesmanItem));
                });
            }
        }

        public ICommand SelectSalesmanCommand
        {
            get
            {
                // The selection page gets the current EmpId, or -1 when there is none. Its
                // callback copies the chosen salesman's name, code, validity and id into
                // SalesmanItem.
                return new Command(async () => await NavigationHelper.PushPageAsync(new SelectSalesmanPage(AccountHeaderId, SalesmanItem?.EmpId ?? -1, new Action<SalesmanDto>(salesman =>
                 {
                     SalesmanItem.EmpName = salesman.Name;
                     SalesmanItem.EmpCode = salesman.Code;
                     SalesmanItem.IsValid = salesman.IsValid;
                     SalesmanItem.EmpId = salesman.Id;
                     // Raising change for the whole item makes bindings on its members re-read all
                     // four copied values.
                     RaisePropertyChanged(nameof(SalesmanItem));
                 }))));
            }
        }
    }
}
