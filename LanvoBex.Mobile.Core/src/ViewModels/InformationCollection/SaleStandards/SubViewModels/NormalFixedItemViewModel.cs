/*
 * Holds one product line's display answers for a sale standard form: whether own, competitor, new
 * and custom products are shown, plus the new and custom names. Whether the line needs these
 * answers depends on the host's standard type and collect type together with the product line ID.
 * CheckValid enforces the names only when that holds. The detail flag is read from the host on
 * each access.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class NormalFixedItemViewModel : ViewModelBase, ISaleStandardChecker
    {
        private FillSalesStandardMainViewModel _host;

        public NormalFixedItemViewModel(FillSalesStandardMainViewModel host)
        {
            this._host = host;
        }

        public bool IsShowDetail => this._host.IsShowDetail;

        public long Id { get; set; }

        private long _productLineId;
        public long ProductLineId
        {
            get => _productLineId;
            set
            {
                SetProperty(ref _productLineId, value);
                // IsShowCompetition is computed from ProductLineId, so its change is raised here
                // for bindings to refresh.
                RaisePropertyChanged(nameof(IsShowCompetition));
            }
        }

        private string _productLineName;
        public string ProductLineName
        {
            get => _productLineName;
            set => SetProperty(ref _productLineName, value);
        }

        /// <summary>
        /// True only for the four listed IDs. For 1002, IsNeed can be true while this stays false.
        /// </summary>
        public bool IsShowCompetition => new List<long>() { 1004, 100000217, 100000233, 1003 }.Contains(ProductLineId);

        /// <summary>
        /// Reads the host's StandarDto on every access, so it follows the host's current standard.
        /// A line outside the five listed IDs is never required.
        /// </summary>
        public bool IsNeed =>
            this._host.StandarDto.StandardType == SaleStandardType.Original
            && this._host.StandarDto.CollectType == SaleStandardCollectType.ProdShowStand
            && new List<long>() { 1002, 100000217, 1004, 100000233, 1003 }.Contains(ProductLineId);

        private bool _isHasNewProduct;
        public bool IsHasNewProduct
        {
            get => _isHasNewProduct;
            set => SetProperty(ref _isHasNewProduct, value);
        }

        private string _newProductName;
        public string NewProductName
        {
            get => _newProductName;
            set => SetProperty(ref _newProductName, value);
        }

        private bool _isHasCustomProduct;
        public bool IsHasCustomProduct
        {
            get => _isHasCustomProduct;
            set => SetProperty(ref _isHasCustomProduct, value);
        }

        private string _customProductName;
        public string CustomProductName
        {
            get => _customProductName;
            set => SetProperty(ref _customProductName, value);
        }

        /// <summary>
        /// Own and competitor presence default to true, while new and custom products start as
        /// false.
        /// </summary>
        private bool _isHasOurProduct = true;
        public bool IsHasOurProduct
        {
            get => _isHasOurProduct;
            set => SetProperty(ref _isHasOurProduct, value);
        }

        private bool _isHasCompetitionProduct = true;
        public bool IsHasCompetitionProduct
        {
            get => _isHasCompetitionProduct;
            set => SetProperty(ref _isHasCompetitionProduct, value);
        }

        public bool CheckValid(out string message)
        {
            // A line that is not required passes without any name checks. Otherwise the new
            // product name is checked before the custom name, so only the first missing one is
            // reported.
            if (!IsNeed)
            {
                message = null;
                return true;
            }

            if (IsHasNewProduct && string.IsNullOrWhiteSpace(NewProductName))
            {
                message = "请填写新品名称";
                return false;
            }

            if (IsHasCustomProduct && string.IsNullOrWhiteSpace(CustomProductName))
            {
                message = "请填写定制品名称";
                return false;
            }

            message = null;
            return true;
        }
    }
}
