/*
 * Hosts a printer list whose view model closes the page once a printer connects, and disposes that
 * view model when the page unloads.
 */
using System;

using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Printer;
using LanvoBex.Mobile.Printer.Shared;

using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Printer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrinterListPage : ToolbarPage
    {
        public PrinterListPage()
        {
            InitializeComponent();
            // Set after InitializeComponent; the connected BLEPointer argument is ignored and the
            // page simply pops back.
            ViewModel.PrinterConnected = new Action<BLEPointer>(async pointer => { await NavigationHelper.PopPageAsync(); });
        }

        private void LifecycleEffect_Unloaded(object sender, EventArgs e)
        {
            this.ViewModel.Dispose();
        }
    }
}
