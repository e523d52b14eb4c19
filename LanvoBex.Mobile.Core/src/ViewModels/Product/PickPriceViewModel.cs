/*
 * Holds the unit price rows for a price picking popup and exposes a command that hands the tapped
 * price item to OnItemPicked.
 */
using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;
using System.Windows.Input;
using PriceItem = LanvoBex.Mobile.Core.Views.Product.PickPricePopup.PriceItem;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Product
{
    public class PickPriceViewModel : ViewModelBase
    {
        private List<PriceItem> _unitPriceItems;

        public PickPriceViewModel()
        {
        }

        public List<PriceItem> UnitPriceItems
        {
            get => _unitPriceItems;
            set => SetProperty(ref _unitPriceItems, value);
        }

        public System.Action<UnitPriceItem> OnItemPicked { get; set; }

        public ICommand ItemPickCommand
        {
            get
            {
                // Every read builds a new command around the current OnItemPicked, so the callback
                // must be set before the view reads the command.
                return new Command<UnitPriceItem>(OnItemPicked);
            }
        }
    }
}
