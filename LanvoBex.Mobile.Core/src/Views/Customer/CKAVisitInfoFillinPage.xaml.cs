/*
 * Builds a customer visit-info page whose binding context is a CKAVisitInfoFillinViewModel holding
 * the customer's details and an optional callback.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKAVisitInfoFillinPage : ContentPage
    {
        public CKAVisitInfoFillinPage(long customerId, string customerName, string signinKey, BusinessCustomerType customerType, Action callback = null)
        {
            InitializeComponent();
            // The view model expects customerType second, so the arguments are reordered here. The
            // callback goes to SubmitCallback unchanged, which is null when none is passed.
            BindingContext = new CKAVisitInfoFillinViewModel(customerId, customerType, customerName, signinKey)
            {
                SubmitCallback = callback
            };
        }
    }
}
