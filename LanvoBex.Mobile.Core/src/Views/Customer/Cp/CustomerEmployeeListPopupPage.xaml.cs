/*
 * Shows a customer's employees in a popup, loading them through the view model with the customer
 * id and closing via a button. When the list grows taller than 80% of the screen, the resize
 * handler caps it and re-lays out the frame and close button by hand.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerEmployeeListPopupPage : PopupPage
    {
        public CustomerEmployeeListPopupPage(long customerId)
        {
            InitializeComponent();
            ViewModel.Init(customerId);
        }

        private void CloseButtonClicked(object sender, EventArgs e)
        {
            NavigationHelper.PopPopupAsync(this, true);
        }

        /// <summary>
        /// Pixel height divided by density gives layout units, e.g. 2400 px at density 3 is 800,
        /// capped at 640.
        /// </summary>
        private double MaxListHeight => DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density * 0.8;

        private void ListSizeChanged(object sender, EventArgs e)
        {
            var v = sender as View;
            if (v != null)
            {
                if (v.Height > MaxListHeight)
                {
                    // Half the overflow moves the top down, keeping the capped list centred, e.g.
                    // 700 over 640 shifts it 30.
                    var margin = (v.Height - MaxListHeight) / 2;
                    v.Layout(new Rectangle(v.Bounds.Left, v.Bounds.Top + margin, v.Bounds.Width, MaxListHeight));
                    var frameRec = new Rectangle(frame.Bounds.Left, frame.Bounds.Top, frame.Bounds.Width, MaxListHeight - 72);
                    frame.Layout(frameRec);
                    closeButton.Layout(new Rectangle(closeButton.Bounds.Left, frameRec.Bottom + 36, closeButton.Bounds.Width, closeButton.Bounds.Height));
                }
            }
        }
    }
}
