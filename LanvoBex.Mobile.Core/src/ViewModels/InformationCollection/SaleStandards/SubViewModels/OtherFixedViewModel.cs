/*
 * Extends the sale standard photo view model with answers about high inventory products, high age
 * products and an excellent competitor product. It uses the host for photos and for the detail
 * flag. Each yes flag makes its own follow-up fields required, and CheckValid walks them in a
 * fixed order, returning the first failure's message. Values stay stored when a flag is turned
 * off; they are just not checked.
 */
using System;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class OtherFixedViewModel : SaleStandardPhotoViewModel, ISaleStandardChecker
    {
        /// <summary>
        /// The same host is also passed to the base class; it is kept here to read IsShowDetail.
        /// </summary>
        private readonly FillSalesStandardMainViewModel _host;

        public OtherFixedViewModel(FillSalesStandardMainViewModel host)
            : base(host)
        {
            this._host = host;
        }

        public bool IsShowDetail => this._host.IsShowDetail;

        private bool _isHasHighInventoryProduct;
        public bool IsHasHighInventoryProduct
        {
            get => _isHasHighInventoryProduct;
            set => SetProperty(ref _isHasHighInventoryProduct, value);
        }

        private string _highInventoryProductName;
        public string HighInventoryProductName
        {
            get => _highInventoryProductName;
            set => SetProperty(ref _highInventoryProductName, value);
        }

        /// <summary>
        /// Nullable, so an unfilled amount stays null until entered; CheckValid rejects it through
        /// IsNullOrLessZero.
        /// </summary>
        private decimal? _highInventoryProductInventory;
        public decimal? HighInventoryProductInventory
        {
            get => _highInventoryProductInventory;
            set => SetProperty(ref _highInventoryProductInventory, value);
        }

        /// <summary>
        /// Only null is checked for the date, so any set date passes.
        /// </summary>
        private DateTime? _highInventoryProductDate;
        public DateTime? HighInventoryProductDate
        {
            get => _highInventoryProductDate;
            set => SetProperty(ref _highInventoryProductDate, value);
        }

        private bool _isHasHighAgeProduct;
        public bool IsHasHighAgeProduct
        {
            get => _isHasHighAgeProduct;
            set => SetProperty(ref _isHasHighAgeProduct, value);
        }

        private string _highAgeProductName;
        public string HighAgeProductName
        {
            get => _highAgeProductName;
            set => SetProperty(ref _highAgeProductName, value);
        }

        private decimal? _highAgeProductInventory;
        public decimal? HighAgeProductInventory
        {
            get => _highAgeProductInventory;
            set => SetProperty(ref _highAgeProductInventory, value);
        }

        private DateTime? _highAgeProductDate;
        public DateTime? HighAgeProductDate
        {
            get => _highAgeProductDate;
            set => SetProperty(ref _highAgeProductDate, value);
        }

        private bool _isHasCompetitorExcellentProduct;
        public bool IsHasCompetitorExcellentProduct
        {
            get => _isHasCompetitorExcellentProduct;
            set => SetProperty(ref _isHasCompetitorExcellentProduct, value);
        }

        private string _recommendReason;
        public string RecommendReason
        {
            get => _recommendReason;
            set => SetProperty(ref _recommendReason, value);
        }

        public bool CheckValid(out string message)
        {
            // High inventory checks run first, in the order name, inventory, date. Example: a
            // filled name with a null inventory reports the inventory message and never reaches
            // the date check.
            if (IsHasHighInventoryProduct)
            {
                if (string.IsNullOrWhiteSpace(HighInventoryProductName))
                {
                    message = "请填写高库存商品名称";
                    return false;
                }

                if (HighInventoryProductInventory.IsNullOrLessZero())
                {
                    message = "请填写高库存商品库存";
                    return false;
                }

                if (HighInventoryProductDate == null)
                {
                    message = "请填写高库存商品日期";
                    return false;
                }
            }

            // High age checks follow the same name, inventory, date order. They run only after the
            // high inventory group has passed or was not selected.
            if (IsHasHighAgeProduct)
            {
                if (string.IsNullOrWhiteSpace(HighAgeProductName))
                {
                    message = "请填写高货龄商品名称";
                    return false;
                }

                if (HighAgeProductInventory.IsNullOrLessZero())
                {
                    message = "请填写高货龄商品库存";
                    return false;
                }

                if (HighAgeProductDate == null)
                {
                    message = "请填写高货龄商品日期";
                    return false;
                }
            }

            // The competitor product needs only a reason, and a whitespace-only reason counts as
            // missing.
            if (IsHasCompetitorExcellentProduct && string.IsNullOrWhiteSpace(RecommendReason))
            {
                message = "请填写推荐理由";
                return false;
            }

            // Reached only when every selected group is complete, including when no flag is set.
            message = null;
            return true;
        }
    }
}
