/*
 * Holds one not-serving reason option; only IsCheck raises change notification through
 * SetProperty, so changes to Type and Reason do not update bindings.
 */
using LanvoBex.Mobile.Data.Enums;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class NotServingReasonModel:ObservableObject
    {
        public NotServingType Type { get; set; }
        public string? Reason { get; set; }

        private bool _isCheck;
        public bool IsCheck { get => _isCheck; set => SetProperty(ref _isCheck, value); }
    }
}
