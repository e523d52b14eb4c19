/*
 * Code-behind for a Xamarin.Forms page that builds its view model from the constructor arguments,
 * then loads its compiled XAML layout.
 */
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddSalesmanPage : BasePage
    {
        /// <summary>
        /// All three arguments are optional and go to the view model unchanged.
        /// </summary>
        public AddSalesmanPage(long accountHeaderId = 0, CustomerEmployeeRelDto salesmanItem = null,Action<CustomerEmployeeRelDto> callback = null)
        {
            // The binding context is set before the layout loads, so the XAML bindings resolve
            // against this view model as soon as they are created.
            BindingContext = new AddSalemanViewModel(accountHeaderId, salesmanItem, callback);
            InitializeComponent();
        }
    }
}
