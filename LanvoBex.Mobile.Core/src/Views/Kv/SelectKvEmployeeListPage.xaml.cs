/*
 * Builds a page for choosing an employee, where the constructor gives the view model the
 * preselected id, the allowed employee types and the optional callback, then loads the XAML
 * layout.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectKvEmployeeListPage : BasePage
    {
        public SelectKvEmployeeListPage(long alreadySelect, List<EmployeeCustomerType> employType, Action<KaSalesmanDto> callback = null)
        {
            // The binding context is assigned before InitializeComponent, so the XAML bindings see
            // this view model as soon as they are created.
            BindingContext = new SelectKaEmployeeListViewModel(alreadySelect)
            {
                SelectCallback = callback,
                EmployType = employType
            };

            InitializeComponent();
        }
    }
}
