/*
 * Backs a popup listing contact entries: tapping one passes it to Callback and closes the popup,
 * and cancelling closes it without calling back.
 */
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectDeliveryInfoViewModel: ViewModelBase
    {
        public Action<Custcontact> Callback { get; set; }
        public ObservableRangeCollection<Custcontact> DeliveryInfos { get; set;} = new ObservableRangeCollection<Custcontact>();

        public SelectDeliveryInfoViewModel()
        {
        }

        public ICommand CancelCommand => new Command(() => { PopMe(); });
        public ICommand SelectItemCommand => new Command((param) =>
        {
            // A parameter that is not a Custcontact reaches the callback as null.
            Callback?.Invoke(param as Custcontact);
            PopMe();
        });
        public void PopMe()
        {
            // The pop task is not awaited, so PopMe returns before the popup is gone.
            NavigationHelper.PopPopupAsync(true);
        }
    }
}
