using System;
using System.Collections.ObjectModel;
using System.Linq;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.Filter
{
    /// <summary>
    /// Bottom sheet picking the customer system (所属系统) for the customer list's more-filter; it
    /// closes with the picked BaseLookUpDto as its result.
    /// </summary>
    public class PickBelongSystemPopup : BottomSheetListPopup
    {
        private readonly ObservableCollection<SheetItemObj> _items = new ObservableCollection<SheetItemObj>();

        public PickBelongSystemPopup()
        {
            Title = "选择所属系统";
            PlaceHolder = "请输入所属系统名称或代码";
            IsSearchEnabled = true;
            ItemsSource = _items;
            SearchCommand = new Command(LoadAsync);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadAsync();
        }

        private async void LoadAsync()
        {
            try
            {
                var condition = new CustomerSystemQueryDto();
                // A blank keyword is left out so the query is not narrowed.
                if (!string.IsNullOrWhiteSpace(SearchText))
                {
                    condition.NameOrCode = SearchText;
                }
                var systems = await DependencyService.Resolve<IBaseDataService>().LookupCustomerSystemAsync(condition);
                _items.Clear();
                foreach (var system in systems ?? Enumerable.Empty<Data.Models.BaseLookUpDto>())
                {
                    _items.Add(new SheetItemObj(system, system.Name));
                }
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }
    }
}
