/*
 * Holds the data for a warning alert. The constructor sets a fixed icon name and title, and only
 * the message body comes from the caller.
 */
using LanvoBex.Mobile.Core.Interface;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Stores.Service;
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    public class DonotServeWarningsAlertViewModel : ViewModelBase
    {
        private string _imageSource;
        /// <summary>
        /// This property, Title and ContentDesc are all written through the base class SetProperty,
        /// not straight to their fields.
        /// </summary>
        public string ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _contentDesc;
        public string ContentDesc
        {
            get { return _contentDesc; }
            set { SetProperty(ref _contentDesc, value); }
        }

        /// <summary>
        /// A plain auto-property: assigning it does not go through SetProperty.
        /// </summary>
        public Action ParticipateMotivationCenterAction { get; set; }

        public DonotServeWarningsAlertViewModel(string content)
        {
            ImageSource = "icon_bindcard_alert";
            Title = "禁用提示";
            // The caller's text is stored as given, with no check for null or empty.
            ContentDesc = content;
        }
    }
}
