using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    /// <summary>
    /// Row of a list form showing several options; tapping one runs OnItemClicked, which decides
    /// what gets selected. A required row needs at least one selected option.
    /// </summary>
    public abstract class MultiSectionsItem<T> : NotificationObject, IListItemControl where T : MultiOptionsItem
    {
        private bool _mustInput;
        private List<T> _itemsSource;

        protected MultiSectionsItem(string tip)
        {
            Tip = tip;
        }

        public string Tip { get; }

        public bool MustInput
        {
            get => _mustInput;
            set => SetProperty(ref _mustInput, value);
        }

        public List<T> ItemsSource
        {
            get => _itemsSource;
            set => SetProperty(ref _itemsSource, value);
        }

        public ICommand ItemClickCommand => new Command<T>(OnItemClicked);

        protected abstract void OnItemClicked(T item);

        public ItemControlType ItemType => ItemControlType.MultiSections;

        public virtual bool CheckFilled()
        {
            return !MustInput || (ItemsSource != null && ItemsSource.Any(item => item.IsSelected));
        }

        public virtual string MustInputMessage => Resource.PleaseInputMustInput;
    }
}
