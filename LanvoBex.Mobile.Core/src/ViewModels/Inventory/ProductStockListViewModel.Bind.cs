/*
 * Holds the bindable state of the product stock list screen: the four collections the filter
 * panels bind to, the keyword being typed, the distributor picked by a group user and the
 * warehouse in use. The query part fills these collections through the product service resolved in
 * the constructor. It reads the selected warehouse and distributor fields when it builds each
 * stock request.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// 属性绑定的处理逻辑
    /// </summary>
    public partial class ProductStockListViewModel
    {
        public ProductStockListViewModel()
        {
            // The product service loads the warehouses, product lines and brands that fill the
            // source collections below.
            _productService = GetService<IProductService>();
        }
        public ObservableRangeCollection<WarehouseFilterModel> WarehouseSource { get; } = new ObservableRangeCollection<WarehouseFilterModel>();
        public ObservableRangeCollection<FilterButtonModel<ProductLineDto>> ProductLinesSource { get; } =
            new ObservableRangeCollection<FilterButtonModel<ProductLineDto>>();
        public ObservableRangeCollection<FilterButtonModel<ProductCategoryDto>> CategoiresSource { get; } =
            new ObservableRangeCollection<FilterButtonModel<ProductCategoryDto>>();
        public ObservableRangeCollection<BrandFilterModel> BrandsSource { get; } = new ObservableRangeCollection<BrandFilterModel>();
        
        
        /// <summary>
        /// 顶部搜索
        /// </summary>
        private string _keyword;
        /// <summary>
        /// Typing only updates this value; SearchCommand copies it into SubmittedKeyword, so
        /// results and paging keep the keyword of the last search.
        /// </summary>
        public string Keyword{
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        /// <summary>
        /// 分销商Id
        /// </summary>
        private long DistributorId { get; set; }
        
        /// <summary>
        /// Taken from the picked distributor's result. It is sent with the product line and brand
        /// queries, and with the stock condition for group users.
        /// </summary>
        private long  CompanyId { get; set; } 

        private string _distributorName;

        public string DistributorName
        {
            get=> _distributorName;
            set => SetProperty(ref _distributorName, value);
        }
        private readonly IProductService _productService;
        private bool _showWarehouseFilter;
        private bool _showProductLineFilter;
        private bool _showBrandFilter;
        private WarehouseFilterModel _selectWarehouse;
        public WarehouseFilterModel SelectWarehouse
        {
            get => _selectWarehouse;
            set
            {
                // Only the derived name is announced, so a view bound to SelectedWarehouseName
                // refreshes whenever the selection is replaced.
                _selectWarehouse = value;
                RaisePropertyChanged(nameof(SelectedWarehouseName));
            }
        }
        /// <summary>
        /// 已激活的产品线
        /// </summary>
        private FilterButtonModel<ProductLineDto> CurrentProductLine{ get; set; }

        /// <summary>
        /// Replaced on every brand reload, which cancels the previous one, so only the newest
        /// reload may fill BrandsSource.
        /// </summary>
        private CancellationTokenSource _brandTokenSource = new CancellationTokenSource();

        public string SelectedWarehouseName => SelectWarehouse?.Data?.Name;
        
    }
}
