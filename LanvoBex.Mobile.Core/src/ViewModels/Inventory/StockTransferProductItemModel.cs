/*
 * Display model for one product line in a van transfer. It derives the text summary, total weight
 * and base-unit and minimum-unit quantities from its selected Units. It forwards its remove and
 * modify commands to callbacks set by its owner. Refresh raises a change notice only for
 * Description, so the other derived values are not announced by it.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Product;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// 车销移库前端展示模型
    /// </summary>
    public class StockTransferProductItemModel : NotificationObject
    {
        /// <summary>
        /// Sku主键Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        /// 商品图片Url
        /// </summary>
        public string PhotoUrl { get; set; }
        /// <summary>
        /// 商品文本描述
        /// </summary>
        public string Description
        {
            get
            {
                if (Units == null || Units.Count == 0)
                {
                    return string.Empty;
                }
                // Leaves out units with zero or negative quantity, sorts the rest by Type and
                // joins them as quantity plus name. Units of 2 Box, 0 Pack and 3 Bottle give "2Box
                // 3Bottle".
                return Units.Where(t => t.Quantity > decimal.Zero).OrderBy(t => t.Type).Select(t => $"{t.Quantity}{t.Name}").Splice(" ");
            }
        }
        /// <summary>
        /// 选中的单位集合
        /// </summary>
        public List<StockTransferProductUnitModel> Units { get; set; }
        /// <summary>
        /// 合计重量
        /// </summary>
        public decimal TotalWeight
        {
            get
            {
                if (Units == null || Units.Count == 0)
                {
                    return decimal.Zero;
                }
                // Sums each unit's Weight, and an empty or null list gives zero.
                return Units.Sum(t => t.Weight);
            }
        }
        /// <summary>
        /// 基础单位数量
        /// </summary>
        public decimal BaseUnitQuantity
        {
            get
            {
                if (Units == null || Units.Count == 0)
                {
                    return decimal.Zero;
                }
                // Each unit's quantity is divided by its UnitFactor, and the sum is rounded to 4
                // places. For example, 2 Box with factor 1 plus 6 Bottle with factor 12 gives 2.5.
                // MinUnitQuantity then multiplies this by MinUnitFactor, so with a factor of 12 it
                // gives 30, rounded to a whole number.
                return Units.Sum(t => t.Quantity / t.UnitFactor).Round(4);
            }
        }
        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQuantity => Math.Round(BaseUnitQuantity * MinUnitFactor, 0);
        /// <summary>
        /// 最小单位系数
        /// </summary>
        public decimal MinUnitFactor { get; set; }
        /// <summary>
        /// 可用库存数量
        /// </summary>
        public decimal? AvailableStockQuantity { get; set; }
        
        /// <summary>
        /// 移除回调
        /// </summary>
        public Action<StockTransferProductItemModel> RemoveAction { get; set; }
        /// <summary>
        /// 移除命令
        /// </summary>
        public ICommand RemoveCommand => new Command(() => RemoveAction?.Invoke(this));

        /// <summary>
        /// 修改回调
        /// </summary>
        public Action<StockTransferProductItemModel> ModifyAction { get; set; }

        /// <summary>
        /// 修改命令
        /// </summary>
        public ICommand ModifyCommand => new Command(() => ModifyAction?.Invoke(this));

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh() => RaisePropertyChanged(nameof(Description));
    }
}
