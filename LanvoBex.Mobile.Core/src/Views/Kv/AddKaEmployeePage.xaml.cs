using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// Picks a salesman of the employee types given for a key account; the callback gets him on
    /// commit. With hasMoranAlready the main-contact choice stays locked.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddKaEmployeePage : ToolbarPage
    {
        public AddKaEmployeePage(Action<KAEmployeeDto> selectCallback, List<EmployeeCustomerType> employType, bool hasMoranAlready)
        {
            InitializeComponent();
            BindingContext = new AddKaEmployeeViewModel
            {
                SelectCallback = selectCallback,
                EmployType = employType,
                HasMoranAlready = hasMoranAlready
            };
        }
    }
}
