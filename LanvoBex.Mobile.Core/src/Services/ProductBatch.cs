using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// Instances come only from the static Create methods, since the constructor is private.
    /// </summary>
    public class ProductBatch
    {
        public const string DEFAULT_BATCH_NO = "0";
        private ProductBatch(CartItem father)
        {
            Father = father;
            // The constructor reads father members directly, so a null father throws here even
            // though InitSpecialList allows for null.
            ProductId = father.ProductId;
            // This must run after Father is assigned, because the list is built from Father.Units.
            // Each unit gets one BatchSpecial that points back to this lot.
            InitSpecialList();
            MinUnitName = father.MinUnitName;
        }

        private void InitSpecialList()
        {
            SpecialList = Father?.Units.Select(u => new BatchSpecial(u, this)).ToList() ?? new List<BatchSpecial>();
        }
  
        public long ProductId { get; set; }

        /// <summary>
        /// cart item cua lo hang
        /// </summary>
        public CartItem Father { get; }

        /// <summary>
        /// ma lo chuyen hang
        /// </summary>
        public string ShipperCode { get; set; }
        /// <summary>
        /// danh sách giá đặc biệt
        /// </summary>
        public List<BatchSpecial> SpecialList { get; set; }

        /// <summary>
        /// ngày hết hạn
        /// </summary>
        public DateTime BatchDate { get; set; }

        /// <summary>
        /// số lo
        /// </summary>
        public string BatchNo { get; set;}

        /// <summary>
        /// hang ton theo don vi dang chon
        /// </summary>
        public decimal StockQty { get; set; }
        
        /// <summary>
        /// hang ton theo don vi nho nhat
        /// </summary>
        public decimal BaseStockQty { get; set; }

        /// <summary>
        /// don vị tính tồn theo đơn vị cơ bản
        /// </summary>
        public string BaseStockUnitName { get; set; }

        /// <summary>
        /// don vi cua batch
        /// </summary>
        public string StockUnitName { get; set; }
        /// <summary>
        /// don vi nho nhat cua mat hang
        /// </summary>
        public string MinUnitName { get; }

        /// <summary>
        /// A lot counts as the default only when BatchNo equals DEFAULT_BATCH_NO exactly, so a null
        /// or empty BatchNo is not the default.
        /// </summary>
        public bool IsDefault => BatchNo == DEFAULT_BATCH_NO;

        public static ProductBatch CreateDefault(CartItem cartItem)
        {
            return new ProductBatch(cartItem)
            {
                BatchNo = DEFAULT_BATCH_NO
            };
        }

        public static ProductBatch CreateWithBatch(CartItem cartItem, ProductBatchDto batchDto)
        {
            return new ProductBatch(cartItem)
            {
                BatchNo = batchDto.BatchNo,
                StockQty = batchDto.StockQty,
                BaseStockQty = batchDto.StockQty / cartItem.MinFactor,
                BaseStockUnitName = cartItem.BaseUnit,
                StockUnitName = batchDto.UnitName,
                ShipperCode = batchDto.ShipperCode,
            };
        }

        public static ProductBatch CreateWidthBachDetail(CartItem cartItem, BillDetailBatchDto batchDto)
        {
            return new ProductBatch(cartItem)
            {
                BatchNo = batchDto.BatchNo,
                StockQty = int.MaxValue,
                BaseStockQty = int.MaxValue,
                BaseStockUnitName = cartItem.BaseUnit,
                StockUnitName = cartItem.MinUnitName,
                ShipperCode = batchDto.ShipperCode,
            };
        }

    }
}
