/*
 * Shows a customer form page in add, edit or review mode, backed by an AddCoustomerViewModel built
 * from the constructor arguments. The constructor picks the title, creates the view model before
 * InitializeComponent, and relays the view model's create and edit callbacks as CustomerChanged
 * events. Review builds the page in review mode, attaches lifecycle handlers and pushes it through
 * NavigationHelper.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [EventTrack("EditFbCustomerPage")]
    public partial class AddCustomerPage : ContentPage
    {
        /// <summary>
        /// Raised with ChangeType.ADD or ChangeType.EDIT when the view model calls its create or
        /// edit callback; with no subscriber the null-conditional invoke does nothing.
        /// </summary>
        public EventHandler<CustomerChangeArgs> CustomerChanged;
        public AddCustomerPage(CustomerDetailDto select = null, long customerId = -1,Action backCallback = null, BusinessCustomerType customerType = default, ReviewCustomerArg reviewCustomerArg = null)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // A positive id or a passed customer means an existing record, so the title is the
            // review or edit one; the defaults of -1 and null mean a new customer.
            if (customerId > 0 || select is not null)
            {
                if (reviewCustomerArg is not null)
                {
                    this.Title = "客户审核";
                }
                else
                {
                    this.Title = "编辑客户";
                }
                
            }
            else
            {
                this.Title = "新增客户";
            }
            
            // Assigned before InitializeComponent so the XAML bindings resolve against this view
            // model.
            BindingContext = new AddCoustomerViewModel(select,customerId,customerType:customerType, reviewCustomerArg: reviewCustomerArg);
            InitializeComponent();
            var vm = BindingContext as AddCoustomerViewModel;
            vm.CreateCallback = arg =>
            {
                CustomerChanged?.Invoke(this, new CustomerChangeArgs(ChangeType.ADD, arg));
            };
            vm.EditCallback = arg =>
            {
                CustomerChanged?.Invoke(this,new CustomerChangeArgs(ChangeType.EDIT, arg));
            };

            // Hooked only when a callback is given; it then runs each time the view model raises
            // DetailPagePoped.
            if(backCallback is not null)
            {
                vm.DetailPagePoped += (sender, arg) =>
                {
                    backCallback.Invoke();
                };
            }
            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Resize lets the layout shrink above the soft keyboard while this page shows;
            // OnDisappearing sets the app back to Pan.
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
        }

        public static Task Review(long id, ReviewCustomerArg arg, Action successCallback)
        {
            var page = new AddCustomerPage(null, id, reviewCustomerArg: arg);
            var effects = new LifecycleEffect();
            // successCallback runs when the page raises Loaded, not when the returned push task
            // completes.
            effects.Loaded += (sender, e) =>
            {
                successCallback();
            };

            // Unloading the page also closes it through NavigationHelper.
            effects.Unloaded += async (sender, e) => await NavigationHelper.CloseCustomView<AddCustomerPage>();

            page.Effects.Add(effects);
            return NavigationHelper.PushPageAsync(page);
        }
    }
}
