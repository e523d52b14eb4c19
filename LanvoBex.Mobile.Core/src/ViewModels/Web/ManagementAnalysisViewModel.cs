/*
 * Drives a web page that switches between five analysis URLs. Each entry pairs a button title with
 * a URL and the script call that opens that page's filter. SwitchUrl keeps exactly one entry
 * selected, then passes its URL to the view through UrlChanged. OpenFilterCommand sends the
 * selected entry's script through the inherited JsFunc. Caching is turned off for this page, and
 * the switcher and filter panels are tracked with two open flags.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Newtonsoft.Json;
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.Web
{
    public class ManagementAnalysisViewModel:WebContentViewModel
    {
        public Action<string> UrlChanged { get; set ; }

        /// <summary>
        /// Null until an entry is selected. The constructor selects the first one.
        /// </summary>
        public string CurrentTitle => _currentButtonModel?.Text;
        /// <summary>
        /// Overrides the base default of true.
        /// </summary>
        public override bool UseCache => false;

        public ObservableRangeCollection<FilterButtonModel<ManagementUrlItem>> FunctionUrls { get; } = new ObservableRangeCollection<FilterButtonModel<ManagementUrlItem>>();

        public ManagementAnalysisViewModel()
        {
           
            FunctionUrls.Add(new FilterButtonModel<ManagementUrlItem>("生意大屏",new ManagementUrlItem
            {
                Url=ApiConstants.BusinessScreenUrl,
                OpenFilterFunction="window:openQueryCondition4CompanyOperationAnalysis()"
            }));
            FunctionUrls.Add(new FilterButtonModel<ManagementUrlItem>("经营回顾",new ManagementUrlItem
            {
                Url=ApiConstants.ManagementReviewUrl,
                OpenFilterFunction="window:openFilterView4BusinessReview()"
            }));
            FunctionUrls.Add(new FilterButtonModel<ManagementUrlItem>("客户销量",new ManagementUrlItem
            {
                Url=ApiConstants.CustomerSalesVolume,
                OpenFilterFunction="window:openFilterView4CustomerSale()"
            }));
            FunctionUrls.Add(new FilterButtonModel<ManagementUrlItem>("产品销量",new ManagementUrlItem
            {
                Url=ApiConstants.ProductSalesVolume,
                OpenFilterFunction="window:openQueryCondition4ProductSalesAnalysis()"
            }));
            FunctionUrls.Add(new FilterButtonModel<ManagementUrlItem>("人员销量",new ManagementUrlItem
            {
                Url=ApiConstants.PersonalSalesVolume,
                OpenFilterFunction="window:openQueryCondition4SalesManSalesAnalysis()"
            }));
            // _currentButtonModel is still null here, so this call always selects the first entry
            // and sends its URL.
            SwitchUrl(FunctionUrls[0]);


        }

        /// <summary>
        /// A new command instance is built each time the property is read. The view binds whichever
        /// instance it gets.
        /// </summary>
        public ICommand SwitchUrlCommand => new Command<FilterButtonModel<ManagementUrlItem>>(SwitchUrl);

        public ICommand OpenSwitcherCommand =>new Command(() =>
        {
            IsSwitchUrlOpen = !IsSwitchUrlOpen;
        });


        public ICommand OpenFilterCommand => new Command(() =>
        {
            // Does nothing if no entry is selected or JsFunc was never assigned.
            JsFunc?.Invoke(_currentButtonModel?.Data.OpenFilterFunction);
        });

        FilterButtonModel<ManagementUrlItem>  _currentButtonModel;
        void SwitchUrl(FilterButtonModel<ManagementUrlItem > buttonModel)
        {
    
            // Tapping the entry that is already selected only closes the switcher. No URL is sent
            // again.
            if (_currentButtonModel == buttonModel )
            {
                IsSwitchUrlOpen = false;
                return;
            }

            if (_currentButtonModel != null)
            {
                _currentButtonModel.IsSelected = false;
            }
            buttonModel.IsSelected = true;
            _currentButtonModel = buttonModel;
            // Raised by hand because CurrentTitle is computed from _currentButtonModel and has no
            // setter of its own.
            RaisePropertyChanged(nameof(CurrentTitle));
            // The URL goes to the view through the main-thread dispatcher, because the handler
            // changes the page's web view.
            Device.BeginInvokeOnMainThread(() =>
            {
                UrlChanged?.Invoke(buttonModel.Data.Url);
            });
          
           
            IsSwitchUrlOpen = false;
        }

        bool  _isFilterOpen;


        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        bool _isSwitchUrlOpen;

        public bool IsSwitchUrlOpen
        {
            get => _isSwitchUrlOpen;
            set => SetProperty(ref _isSwitchUrlOpen, value);
        }

        public void CloseFilter()
        {
            IsFilterOpen = false;
        }

    }


    /// <summary>
    /// OpenFilterFunction holds script text that is executed in the page through JsFunc.
    /// </summary>
    public class ManagementUrlItem
    {
        public string Url { get; set; }
        public string OpenFilterFunction { get; set; }
    }
}
