/*
 * A product row in a van stock transfer list. It copies the warehouse, customer, distributor,
 * branch and company context from the parent list, then starts the base InitAsync with the
 * product. After the base class has loaded the cart line, AfterInit loads the stock and routes
 * each unit's change events here. Every quantity edit then updates the cart and refreshes the
 * total and the summary text.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class VanTransferItemViewModel : ProductItemViewModel
    {

        internal VanTransferItemViewModel() : base() { }

        public VanTransferItemViewModel(StockTransferProductListViewModel parent, ProductDto dto)
            : base(parent.OrderType, parent.ItemType)
        {
            WarehouseId = parent.WarehouseId;
            WarehouseName = parent.WarehouseName;
            _customerId = parent.CustomerId;
            _distributorId = parent.DistributorId;
            _branchId = parent.BranchId;
            _companyId = parent.CompanyId;
            // True only when the parent has a BillId that is neither null nor zero.
            IsFromBill = parent.BillId is not null and not 0;

            InitAsync(dto.Id, dto);
        }

        /// <summary>
        /// Falls back to zero while there is no cart line.
        /// </summary>
        public decimal TotalTon => CartItem?.TotalTon ?? decimal.Zero;

        protected override void AfterInit(CartItem cartItem)
        {
            HandleStock();
            Units.ForEach(unit =>
            {
                // Replaces each unit's ChangeAction so that quantity edits reach the override
                // below.
                unit.ChangeAction = OnUnitItemChanged;
            });
        }

        protected override void OnUnitItemChanged(ProductUnitViewModel unit, ChangeType changeType)
        {
            UpdateCart();
            RaisePropertyChanged(nameof(TotalQuantity));
            RaisePropertyChanged(nameof(PickEachQuantities));
        }

        /// <summary>
        /// Joins the quantity and name of every unit with a positive quantity. For example, units
        /// of 2 Box and 0.5 Bag give "2Box0.5Bag". The format keeps up to four decimals, so 1.50000
        /// is shown as "1.5".
        /// </summary>
        public string PickEachQuantities
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var unitItemModel in Units)
                {
                    if (unitItemModel.Quantity > decimal.Zero)
                    {
                        sb.Append(unitItemModel.Quantity.ToString("#0.####"))
                            .Append(unitItemModel.Name);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Loads the product stock first and then copies Stock into SumAStock.
        /// </summary>
        private async Task HandleStock()
        {
            await SetProductStock();
            SumAStock = Stock;
        }
    }
}
