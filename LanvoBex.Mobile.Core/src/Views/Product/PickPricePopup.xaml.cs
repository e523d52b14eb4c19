/*
 * Shows a caller-supplied list of price choices, each pairing display text with a PriceType, and
 * closes with the picked choice as its result.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickPricePopup : Popup
    {
        public class PriceItem
        {
            public PriceItem(string text, PriceType priceType)
            {
                Text = text;
                PriceType = priceType;
            }

            public string Text { get; }

            public PriceType PriceType { get; }
        }

        public PickPricePopup(List<PriceItem> unitPriceItems)
        {
            InitializeComponent();

            // End alignment without expansion places the popup at the bottom of the screen.
            VerticalOptions = new LayoutOptions(LayoutAlignment.End, false);

            // Whatever item the view model passes to this callback becomes the popup's result when
            // it is dismissed.
            ViewModel.OnItemPicked = item => Dismiss(item);
            ViewModel.UnitPriceItems = unitPriceItems;
        }
    }
}
