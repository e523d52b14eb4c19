/*
 * Shows a terminal selection screen that starts with the given ids selected, passes the committed
 * items to an optional caller callback, and then closes itself.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.DalviTorTerminal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDalviTorTerminalPage
    {
        public SelectDalviTorTerminalPage(List<long> selectIds = null, Action<IEnumerable<DalviTorTerminalInfoDto>> resultCallback = null)
        {
            InitializeComponent();
            viewModel.Init(selectIds);
            viewModel.ItemCommited = new Action<IEnumerable<DalviTorTerminalInfoDto>>(async items =>
            {
                // A null callback skips the notification, but the page still pops.
                resultCallback?.Invoke(items);
                await NavigationHelper.PopPageAsync();
            });
        }
    }
}
