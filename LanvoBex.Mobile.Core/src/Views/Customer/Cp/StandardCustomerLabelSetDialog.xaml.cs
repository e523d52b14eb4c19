/*
 * Popup page that shows a title and passes a customer id and label type to the view model that its
 * XAML supplies.
 */
using Rg.Plugins.Popup.Pages;

using Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StandardCustomerLabelSetDialog : PopupPage
    {
        public StandardCustomerLabelSetDialog(string title, long custId,
            StandardCustomerLabelType type)
        {
            InitializeComponent();
            this.Title = title;
            // Relies on InitializeComponent having already set BindingContext to this view model
            // type.
            var vm = (StandardCustomerLabelSetDialogViewModel)this.BindingContext;
            vm.CustId = custId;
            vm.Initialize(type);
        }
    }
}
