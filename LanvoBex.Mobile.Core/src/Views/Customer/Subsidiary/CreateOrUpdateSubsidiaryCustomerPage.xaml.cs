/*
 * Backs a subsidiary customer form whose view model comes from the XAML binding context, and,
 * after a successful commit, runs the caller's optional callback before popping the page.
 */
namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary;

using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CreateOrUpdateSubsidiaryCustomerPage : ToolbarPage
{
    private readonly CreateOrUpdateSubsidiaryViewModel _viewmodel;

    public CreateOrUpdateSubsidiaryCustomerPage(SubsidiaryCustomerDto? updateCustomer = null, Action? commitCallback = null)
    {
        InitializeComponent();
        // InitializeComponent must run first so BindingContext is set; the cast throws if the XAML
        // supplies another type.
        this._viewmodel = (CreateOrUpdateSubsidiaryViewModel)BindingContext;
        this._viewmodel.Init(updateCustomer);
        this._viewmodel.CommitSucceedAction += async () =>
        {
            commitCallback?.Invoke();
            await NavigationHelper.PopPageAsync();
        };
    }
}
