/*
 * Shows the customer screen, compiled from XAML. When it is given the app's main view model as
 * binding context, it binds itself to that model's customer view model instead, so its bindings
 * resolve against customer data.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Component.Widget;
using Xamarin.CommunityToolkit.Behaviors;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerPage : ContentView
    {
        DateTime _progressTime;
        IProgressDialog _progressDialog;

        public CustomerPage()
        {
            InitializeComponent();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context is left as it was given.
            if(BindingContext is MainViewModel vm)
            {
                // Setting BindingContext runs this override again, and the type check is made on
                // the new value.
                BindingContext = vm.CustomerViewModel;
            }    
        }
    }
}
