/*
 * Pages through customer search results for a customer-picking screen. The selected SearchType
 * decides which field of the shared query condition receives SearchText. LoadDataAsync fills that
 * condition for the requested page and passes it to the current customer service. Tapping a result
 * hands it to CpCallback and then navigates back.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CpSelectCustomerViewModel : BaseListPagingViewModel<CustomerQueryRetDto>
    {
        private const string TypeCodeOrName = "CodeOrName";
        private const string TypeSimpleName = "SimpleName";
        private const string TypeCustomerAddress = "CustomerAddress";

        private ICustomerService _customerSerivce;

        /// <summary>
        /// 搜索框搜索分类选择
        /// </summary>
        public List<SearchType> SearchTypes { get; set; } = new List<SearchType>
        {
            new SearchType{Name = "客户名称",Type = TypeCodeOrName,IsSelected = true},
            new SearchType{Name = "客户简称",Type = TypeSimpleName},
            new SearchType{Name = "详细地址",Type = TypeCustomerAddress}
        };

        public CpSelectCustomerViewModel()
        {
            _customerSerivce = GetService<ICustomerService>();
        }

        /// <summary>
        /// 在C版的新建拜访计划界面，选择客户只显示已经选择了CP的客户，所以需要单独查询本地客户的接口
        /// </summary>
        public bool IsLocal
        {
            // Write-only switch: true queries the local customer store and false the remote
            // service. Set it before the first load, since LoadDataAsync uses whichever service is
            // current. If it is never set, the service resolved in the constructor is used.
            set => _customerSerivce = value ? new Service.Implements.Local.LocalCustomerService() : (ICustomerService)new Service.Implements.Remote.CustomerService();
        }

        /// <summary>
        /// 搜索回调
        /// </summary>
        public Action<CustomerQueryRetDto> CpCallback { get; set; }

        private string _searchText;

        /// <summary>
        /// 搜索文字
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        private int _pageIndex = 1;

        public ICommand ItemClickCommand => new Command(arg =>
        {
            // Expects ItemTappedEventArgs, and any other argument throws on .Item. If the tapped
            // item is not a CustomerQueryRetDto, the callback receives null. The page goes back
            // after the callback either way.
            var data = (arg as ItemTappedEventArgs).Item as CustomerQueryRetDto;
            CpCallback?.Invoke(data);

            OnBackClick();
        });

        /// <summary>
        /// One instance reused by every page load. LoadDataAsync rewrites its text fields and page
        /// number each time.
        /// </summary>
        private readonly CpCustomerQueryCondition _queryCondition = new CpCustomerQueryCondition
        {
            IsValid = true,
            IsDisable = false,
            IsResetSelect = true
        };

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ICommand CancelSearchCommand => new Command(() =>
        {
        });

        public ICommand TextClearCommand => new Command(obj =>
        {
            // Selection goes back to the default type; with the text cleared, the refresh lists
            // customers without a text filter.
            SearchTypes.ForEach(s => s.IsSelected = s.Type == TypeCodeOrName);
            RefreshAsync();
        });

        private void RestSearch()
        {
            _queryCondition.CodeOrName = null;
            _queryCondition.SimpleName = null;
            _queryCondition.CustomerAddress = null;
        }

        #region override


        protected override Task<List<CustomerQueryRetDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Clears all three text filters first so only the one for the selected type is sent.
            // Without this, text from a previously selected type would stay in the query.
            RestSearch();
            // The first selected type wins, and if none is selected no text filter is set. Unknown
            // type codes fall through to CodeOrName.
            var type = SearchTypes.Find(type => type.IsSelected);
            if (type != null)
                switch (type.Type)
                {
                    case TypeSimpleName:
                        _queryCondition.SimpleName = SearchText;
                        break;
                    case TypeCustomerAddress:
                        _queryCondition.CustomerAddress = SearchText;
                        break;
                    case TypeCodeOrName:
                    default:
                        _queryCondition.CodeOrName = SearchText;
                        break;
                }
            _queryCondition.PageNum = pageNumber;
            // Set on every request, regardless of search type or page.
            _queryCondition.IsDetailDownloaded = true;
            EndRefreshing();
            return _customerSerivce.CpCustomerSearchAsync(_queryCondition, cancellationToken);
        }
        #endregion
    }
}
