/*
 * Holds a title and two description and tip pairs for display, raising change notifications
 * through SetProperty on every setter. ShowSecondContent is worked out on each read from
 * SecondContentDesc and is true only when that text is non-empty.
 */
namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class ShowMultiInfoItem: NotificationObject
    {
        private string _title;
        private string _firstContentDesc;
        private string _secondContentDes;
        private string _firstContentTip;
        private string _secondContentTip;

        public string FirstContentDesc
        {
            get => _secondContentDes; set => SetProperty(ref _secondContentDes, value);
        }

        public string SecondContentDesc
        {
            get=>_firstContentDesc;set => SetProperty(ref _firstContentDesc, value);
        }

        public string FirstContentTip
        {
            get=>_firstContentTip;set => SetProperty(ref _firstContentTip, value);
        }

        public string SecondContentTip
        {
            get=>_secondContentTip;set => SetProperty(ref _secondContentTip, value);
        }

        public bool ShowSecondContent
        {
            // Not backed by a field, so it has no notification of its own; a view refreshes it
            // only when it re-reads the property.
            get => !string.IsNullOrEmpty(SecondContentDesc);
        }

        public string Title
        {
            get => _title;set => SetProperty(ref _title, value);
        }
    }
}
