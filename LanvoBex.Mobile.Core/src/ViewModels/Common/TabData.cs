/*
 * Bindable tab entry with a plain Text label, a color and a selection flag that raise change
 * notifications, and an optional Data payload that only the constructor can set.
 */
using Xamarin.Forms;

using LanvoBex.Mobile.Core.ViewModels;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class TabData : ViewModelBase
    {
        /// <summary>
        /// Has no change notification, so it should be set before binding.
        /// </summary>
        public string Text { get; set; }

        private Color _tabColor;
        public Color TabColor
        {
            get => _tabColor;
            set => SetProperty(ref _tabColor, value);
        }

        private bool _selected;
        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public object Data { get; }

        public TabData()
        {

        }

        public TabData(object data) : this()
        {
            this.Data = data;
        }
    }
}
