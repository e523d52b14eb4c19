/*
 * Creates the view model from a local flag and an order id, binds the page to it, and can relay
 * the view model's DetailPagePoped event to a callback the caller supplies.
 */
using LanvoBex.Mobile.Core.ViewModels.PersonOrder;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo
{
    [EventTrack("SedoDetailPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ContentPage("提单明细")]
    public partial class SedoDetailPage : ContentPage
    {
        public SedoDetailViewModel ViewModel { get; set; }

        public SedoDetailPage(bool isLocal, long orderId, Action backCallback = null)
        {
            InitializeComponent();
            ViewModel = new SedoDetailViewModel(isLocal, (ID)orderId);
            BindingContext = ViewModel;

            // With no callback, no handler is attached, so the DetailPagePoped event notifies
            // nothing here.
            if (backCallback != null)
            {
                ViewModel.DetailPagePoped += (object sender, EventArgs arg) =>
                {
                    backCallback();
                };
            }
        }
    }
}
