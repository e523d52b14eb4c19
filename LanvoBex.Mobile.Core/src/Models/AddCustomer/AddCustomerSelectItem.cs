/*
 * Base for picker-style form rows. Tapping the row or its arrow calls OnSelect, which subclasses
 * override to open a chooser and store the chosen id in SelectId and its label in Content.
 * SelectId of -1 means nothing is chosen, and Reset returns the row to that state. Text colour,
 * placeholder and arrow visibility raise change notifications when set.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public abstract class AddCustomerSelectItem : AddCustomerItem
    {
        Color _contentTextColor = Color.FromHex("#333333");

        protected long SelectId { get; set; } = -1;

        public override AddCustomerItemType ItemType => AddCustomerItemType.Select;

        public Color ContentTextColor
        {
            get => _contentTextColor;
            set => SetProperty(ref _contentTextColor, value);
        }

        string _placeholder = Resource.PlaceHolder_Please_Select;
        public string Placeholder
        {
            get => _placeholder;
            set => SetProperty(ref _placeholder, value);
        }

        /// <summary>
        /// A new Command is built on each read; it forwards to the virtual method, so subclass
        /// overrides take effect.
        /// </summary>
        public ICommand SelectCommand => new Command(() => OnSelect());

        public ICommand RightAngelSelectCommand => new Command(() => OnRightSelect());

        public virtual bool IsVisible { get; set; } = true;

        public virtual void OnSelect()
        {

        }

        /// <summary>
        /// By default the arrow tap does the same as a tap on the row.
        /// </summary>
        public virtual void OnRightSelect()
        {
            OnSelect();
        }

        public virtual string NextIcon => "ICON_NEXT";

        bool _showSelectArrow = true;
        public virtual bool ShowSelectIcon
        {
            get => _showSelectArrow;
            set => SetProperty(ref _showSelectArrow, value);
        }

        /// <summary>
        /// Content is set without raising a change, so a caller that needs the view refreshed must
        /// raise it.
        /// </summary>
        public virtual void Reset()
        {
            Content = null;
            SelectId = -1;
        }
    }
}
