/*
 * Base for customer-list tabs built on the map view model: it keeps the presenter and a fixed
 * title, leaves Tab to subclasses, and raises a change notice when IsChecked changes.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer.Map;
namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    public abstract class TabViewModel : CustomerAMapViewModel
    {
        protected ICustomerListPresenter sro;
        public TabViewModel(ICustomerListPresenter presenter, string title)
        {
            sro = presenter;
            Title = title;
        }

        public string Title { get; }
        public abstract CustomerListTab Tab { get; }
        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }
}
