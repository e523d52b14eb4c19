/*
 * Popup picker that lists the distributor's warehouses, filtered by the van sale flag, and marks
 * the one matching SelectedId. When ProductId is positive, it also asks for the product's stock in
 * each warehouse. That stock is shown divided by MinFactor with BaseUnit appended. The caller sets
 * the context properties, such as ids, factor and unit, before Initialize, because the load reads
 * them. Loading runs off the UI thread, and the results are added to Items in one range.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class WarehousePickViewModel : DataPickBaseViewModel<WarehousePickItemModel>
    {
        private readonly IProductService _productService;
        private long _productId;
        public WarehousePickViewModel()
        {
            _productService= GetService<IProductService>();
        }

        /// <summary>
        /// async void. Any failure is tracked and leaves Items empty. IsBusy is reset in every
        /// case.
        /// </summary>
        public override async void Initialize()
        {
            Items.Clear();
            IsBusy = true;
            try
            {
                var models = await Task.Run(async () =>
                {
                    var lookupDtos = await _productService.GetWarehousesAsync(DistributorId, IsVanSale);
                    List<WarehousePickItemModel> models = new List<WarehousePickItemModel>();
                    foreach (var item in lookupDtos)
                    {
                        // A null IsValid is treated as valid. StockName stays "--" when no product
                        // is given.
                        var model = new WarehousePickItemModel(item.Id,item.Name,item.Code,item.IsValid??true)
                        {
                            StockName = "--",
                            Selected = item.Id == SelectedId,
                            Type = item.TypeCode
                        };
                        models.Add(model);
                        if (ProductId > 0)
                        {
                           // Stock is fetched one warehouse at a time. A null IsVanSale is passed
                           // as false.
                           var stock = await _productService.GetProductStockAsync(DistributorId,CompanyId,BranchId,ProductId,item.Id,IsVanSale??false);
                           // The original warehouse gets ExtraMinStock added before the division.
                           // For example, a stock of 90 plus 10, with MinFactor 20, gives 100 / 20
                           // = 5, shown as "5" followed by BaseUnit.
                           if (OriginalId == item.Id)
                           {
                               stock += ExtraMinStock;
                           }
                            // A MinFactor of zero throws DivideByZeroException here. The outer
                            // catch handles it, so no items are shown.
                            model.StockName =(stock / MinFactor).ToString("#0.####");
                            model.StockName += BaseUnit;
                        }
                    }
                    return models;
                });
                Items.AddRange(models, NotifyCollectionChangedAction.Add);
            }
            catch (Exception e)
            {
                e.Track();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public long BranchId { get; set; }
        public long DistributorId { get; set; }
        public long CompanyId { get; set; }
        public bool? IsVanSale { get; set; }
        /// <summary>
        /// The setter also raises ShowStock, because ShowStock is derived from ProductId. It raises
        /// both even when the value does not change.
        /// </summary>
        public long ProductId
        {
            get =>_productId;
            set
            {
                _productId = value;
                RaisePropertyChanged(nameof(ProductId));
                RaisePropertyChanged(nameof(ShowStock));
            }
        }

        public long OriginalId { get; set; }
        public decimal MinFactor { get; set; }
        public string BaseUnit { get; set; }
        public decimal ExtraMinStock{ get; set; }

        public bool ShowStock => ProductId>0;

        public ICommand CloseCommand
        {
            get
            {
                return new AsyncCommand(() => NavigationHelper.PopPopupAsync());
            }
        }
    }
    /// <summary>
    /// Warehouse entry for the picker. It adds a bindable stock text and the warehouse type code.
    /// </summary>
    public class WarehousePickItemModel : DataPickItemModel
    {
        private string _stockName;
        public WarehousePickItemModel()
        {

        }
        public WarehousePickItemModel(long id, string name,string code, bool isValid)
            : base(id, name,code, isValid)
        {

        }

        public WarehousePickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {

        }
        //<summary>
        //库存数
        //</summary>
        public string StockName
        {
            get => _stockName;
            set => SetProperty(ref _stockName, value);
        }
        public string Type { get; set; }
    }
}
