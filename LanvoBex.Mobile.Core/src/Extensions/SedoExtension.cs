/*
 * Builds ESC/POS receipt bytes for a bill and copies SeDo and sale order edit DTOs into their
 * create-or-update DTOs for saving. The print method lays out a header, sale lines, gift lines and
 * a footer into one byte array on a background task. The two ToSaveDto methods copy fields one by
 * one and always return a non-null detail list. The LoadStockAsync overloads group detail lines by
 * product and warehouse, and the two prefix checks classify a SeDo by its order number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Utilities;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class SedoExtension
    {
        /// <summary>
        /// The whole layout runs on the thread pool. The token passed to Task.Run only matters if
        /// it is cancelled before the task starts, because the body never checks it. The title is
        /// printed bold and centred with BillTypeSubName in parentheses, so title X and sub name Y
        /// give "X(Y)".
        /// </summary>
        public static Task<byte[]> GeneratePrintDataAsync(this PrintBillDto data, string title, CancellationToken cancellationToken = default)
        {
            return Task.Run(() =>
            {
                // SetMenu items are split out as gifts. When Products is null, both subs and sales
                // end up null, so only the header and footer are printed.
                var subs = data.Products?.Where(p => p.OrderItemType == OrderItemType.SetMenu)
                    .ToList();
                // Except removes the gift items using default equality, and like any Except it
                // yields distinct elements, so the same product object listed twice prints once.
                var sales = subs == null ? data.Products : data.Products.Except(subs).ToList();
                
                // Commands are appended in order, and a style or alignment stays set until it is
                // changed, which is why Bold is switched back to None after each heading.
                EPSON command = EPSON.Instance;
                ByteArrayBuilder builder = new ByteArrayBuilder()
                    .Append(command.Initialize())
                    .Append(command.CenterAlign())
                    .Append(command.SetStyles(PrintStyle.Bold))
                    .Append(command.PrintGBKLine(title+"("+data.BillTypeSubName+")"))
                    .Append(command.SetStyles(PrintStyle.None))
                    .Append(command.FeedOneLine())
                    .Append(command.LeftAlign())
                    .Append(command.PrintGBKLine("公司名称： " + data.CompanyName))
                    .Append(command.PrintGBKLine("公司地址： " + data.CompanyAddress))
                    .Append(command.PrintGBKLine("公司电话： " + data.Phone))
                    .Append(command.PrintGBKLine("客户名称 ：" + data.CustomerName))
                    .Append(command.PrintGBKLine("客户地址： " + data.CustomerAddress))
                    .Append(command.PrintGBKLine("销售方式： " + data.SaleTypeName))
                    .Append(DashLine(command))
                    .Append(command.PrintGBKLine("序号 条码 产品 数量 单价 小计"))
                    .Append(DashLine(command))
                    .Append(command.SetStyles(PrintStyle.Bold))
                    .Append(command.CenterAlign())
                    .Append(command.PrintGBKLine("【销售明细】"))
                    .Append(command.SetStyles(PrintStyle.None))
                    .Append(command.LeftAlign())
                    .Append(DashLine(command));

                // Each sale uses three printed lines: the running number with the barcode, then
                // the name (empty if null), then quantity with unit, unit price and subtotal on
                // one line closed by the explicit newline. For example, i=1, Quantity 2, UnitName
                // box, UnitPrice 5 and SubtotalMoney 10 print "1   <barcode>", the name, then "
                // 2box  ￥5元  ￥10元".
                if (sales != null)
                {
                    var i = 1;
                    foreach (var product in sales)
                    {
                        builder
                            .Append(command.PrintGBKLine($"{i}   {product.BarCode}"))
                            .Append(command.PrintGBKLine(product.Name??""))
                            .Append(command.PrintGBK("    " + product.Quantity + product.UnitName))
                            .Append(command.PrintGBK("  ￥" + product.UnitPrice + "元"))
                            .Append(command.PrintGBK("  ￥" + product.SubtotalMoney + "元"))
                            .Append(command.PrintGBK("\n")
                            );
                        i++;
                    }
                }

                // Gifts get their own bold centred banner, and numbering restarts at 1. The unit
                // price is shown, but the subtotal is always printed as 0. The barcode line here
                // carries an extra newline that the sales section does not.
                if(subs!=null && subs.Any())
                {
                    builder
                        .Append(command.FeedOneLine())
                        .Append(command.CenterAlign())
                        .Append(command.SetStyles(PrintStyle.Bold))
                        .Append(command.PrintGBKLine("【赠品】"))
                        .Append(command.SetStyles(PrintStyle.None))
                        .Append(command.LeftAlign())
                        .Append(command.FeedOneLine());
                    
                    var i = 1;
                    foreach (var product in subs)
                    {
                        builder
                            .Append(command.PrintGBKLine($"{i}   {product.BarCode}\n"))
                            .Append(command.PrintGBKLine(product.Name??""))
                            .Append(command.PrintGBK("    " + product.Quantity + product.UnitName))
                            .Append(command.PrintGBK("  ￥" + product.UnitPrice + "元"))
                            .Append(command.PrintGBK("  ￥" + "0" + "元"))
                            .Append(command.PrintGBK("\n")
                            );
                        i++;
                    }
                }

                // The footer prints the total from TotalMoeny, the creator details, the bill date
                // as stored and the print date from the device clock as yyyy-MM-dd. Two line feeds
                // then precede FullCut, which ends the receipt.
                builder
                    .Append(DashLine(command))
                    .Append(command.PrintGBKLine("合计：￥" + data.TotalMoeny + "元"))
                    .Append(DashLine(command))
                    .Append(command.PrintGBKLine("开单人：" + data.CreatorName))
                    .Append(command.PrintGBKLine("开单人电话：" + data.CreatorPhone))
                    .Append(command.PrintGBKLine("单据日期：" + data.BillDate))
                    .Append(command.PrintGBKLine("打印日期：" + DateTime.Today.ToString("yyyy-MM-dd")))
                    .Append(command.PrintGBKLine("签收人：")) //这里是空值
                    .Append(command.FeedOneLine())
                    .Append(command.PrintGBKLine("备注：" + data.Remark))
                    .Append(command.FeedOneLine())
                    .Append(command.FeedOneLine())
                    .Append(command.FullCut());

                return builder.ToArray();
            }, cancellationToken);
        }

        /// <summary>
        /// Prints a fixed run of dashes as a separator. The string carries its own trailing newline
        /// in addition to whatever PrintGBKLine adds.
        /// </summary>
        static byte[] DashLine(EPSON command) => command.PrintGBKLine("-----------------------------\n");



        /// <summary>
        /// Only the fields named below are carried into the save DTO, so a field added to either
        /// type is not saved until it is mapped here.
        /// </summary>
        public static SeDoCreateOrUpdateDto ToSaveDto(this SeDoEditRetDto dto)
        {
           
            // TryParse leaves 0 when SourceSysTypeId is null, empty or not a whole number: "12"
            // gives 12 and "abc" gives 0. Its return value is ignored, so a failed parse is not
            // reported.
            long.TryParse(dto.SourceSysTypeId, out var sourceSysTypeId);
            // A null CustBussLineId becomes the default value of BussLineId's type rather than
            // failing.
            var dtoSave = new SeDoCreateOrUpdateDto()
            {
                CompBranchId = dto.CompBranchId,
                CustId = dto.CustId,
                EmpId = dto.EmpId,
                DoBillDate = dto.DoBillDate,
                DeliverAddr = dto.DeliverAddr,
                DeliverContact = dto.DeliverContact,
                DelId = dto.DelId,
                SaleTypeId = dto.SaleTypeId,

                AddressId = dto.AddressId,
                IsSubsidiaryCust = dto.IsSubsidiaryCust,
                BussLineId = dto.CustBussLineId ?? default,
                SettleCustId = dto.SettleCustId,
                CollectionAmount = dto.CollectionAmount,
                DistributorId = dto.DistributorId,
                BillTypeSubId = dto.BillTypeSubId,
                CompanyId = dto.CompanyId,
                OrderId = dto.OrderId,
                OrderNo = dto.OrderNo,
                SourceSysTypeId = sourceSysTypeId,
                Priority = dto.Priority
            };

            // The list is always created, so the save DTO gets an empty list, never null, when
            // SeDoDetls is null. A null UsableQty is likewise replaced by its type's default.
            var list = new List<SeDoDetlCreateOrUpdateDto>();

            if (dto.SeDoDetls != null)
            {
                foreach (var seDoDetl in dto.SeDoDetls)
                {
                    list.Add(new SeDoDetlCreateOrUpdateDto()
                    {
                        Id = seDoDetl.Id,
                        BillId = seDoDetl.BillId,
                        Amount = seDoDetl.Amount,
                        Price = seDoDetl.Price,
                        Quantity = seDoDetl.Quantity,
                        DiscountAmount = seDoDetl.DiscountAmount,
                        UnitId = seDoDetl.UnitId,
                        PriceType = seDoDetl.PriceType,
                        ItemTypeId = seDoDetl.ItemTypeId,
                        WareHouseId = seDoDetl.WareHouseId,
                        WareHouseName = seDoDetl.WareHouseName,
                        UsableQty = seDoDetl.UsableQty ?? default,
                        ProdId = seDoDetl.ProdId,
                        ProdCode = seDoDetl.ProdCode,
                        Remark = seDoDetl.Remark,
                        BindType = seDoDetl.BindType,
                        RuleCode = seDoDetl.RuleCode,
                        RuleType = seDoDetl.RuleType,
                    });
                }
            }

            dtoSave.SeDoDetls = list;

            return dtoSave;
        }

        /// <summary>
        /// Returns at once when there are no detail lines. Otherwise it resolves IProductService
        /// from the Xamarin.Forms DependencyService and, on the thread pool, builds a query that
        /// groups lines by product and warehouse. Anonymous-type keys compare both properties by
        /// value, so two lines with the same ProdId and WareHouseId fall into one group, and both
        /// appear in Detail.
        /// </summary>
        public static async Task LoadStockAsync(this SeDoEditRetDto self)
        {
            if (self.SeDoDetls is null)
                return;

            var productService = DependencyService.Get<IProductService>();
            await Task.Run(async () =>
            {
                var details =
                    self.SeDoDetls.GroupBy(detail => new
                    {
                        ProdId = detail.ProdId,
                        WareHouseId = detail.WareHouseId
                    })
                    .Select(g => new
                    {
                        g.Key.ProdId,
                        g.Key.WareHouseId,
                        Detail = g.ToList()
                    });
            });
        }

        /// <summary>
        /// Same null check and the same product-and-warehouse grouping as the SeDo overload,
        /// applied to sale order lines.
        /// </summary>
        public static async Task LoadStockAsync(this SaleOrderEditRetDto self)
        {
            if (self.SaleOrderDetls is null)
                return;

            var productService = DependencyService.Get<IProductService>();
            await Task.Run(async () =>
            {
                var details =
                    self.SaleOrderDetls.GroupBy(detail => new
                        {
                            ProdId = detail.ProdId,
                            WareHouseId = detail.WareHouseId
                        })
                        .Select(g => new
                        {
                            g.Key.ProdId,
                            g.Key.WareHouseId,
                            Detail = g.ToList()
                        });
            });
        }
        
        
        
        /// <summary>
        /// This is a field-by-field copy like the SeDo version but with fewer fields. It sets no
        /// SourceSysTypeId, CollectionAmount, CompanyId, OrderId, OrderNo or Priority, and it
        /// assigns CustBussLineId directly with no default fallback.
        /// </summary>
        public static SaleOrderCreateOrUpdateDto ToSaveDto(this SaleOrderEditRetDto dto)
        {
      
            var dtoSave = new SaleOrderCreateOrUpdateDto()
            {
                CompBranchId = dto.CompBranchId,
                CustId = dto.CustId,
                EmpId = dto.EmpId,
                DoBillDate = dto.DoBillDate,
                DeliverAddr = dto.DeliverAddr,
                DeliverContact = dto.DeliverContact,
                DelId = dto.DelId,
                SaleTypeId = dto.SaleTypeId,

                AddressId = dto.AddressId,
                IsSubsidiaryCust = dto.IsSubsidiaryCust,
                BussLineId = dto.CustBussLineId,
                SettleCustId = dto.SettleCustId,
                DistributorId = dto.DistributorId,
                BillTypeSubId = dto.BillTypeSubId,
            };

            // As with SeDo, a null SaleOrderDetls yields an empty list. Each copied line leaves
            // out UsableQty, BindType, RuleCode and RuleType.
            var list = new List<SaleOrderDetlCreateOrUpdateDto>();

            if (dto.SaleOrderDetls != null)
            {
                foreach (var detl in dto.SaleOrderDetls)
                {
                    list.Add(new SaleOrderDetlCreateOrUpdateDto()
                    {
                        Id = detl.Id,
                        BillId = detl.BillId,
                        Amount = detl.Amount,
                        Price = detl.Price,
                        Quantity = detl.Quantity,
                        DiscountAmount = detl.DiscountAmount,
                        UnitId = detl.UnitId,
                        PriceType = detl.PriceType,
                        ItemTypeId = detl.ItemTypeId,
                        WareHouseId = detl.WareHouseId,
                        WareHouseName = detl.WareHouseName,
                        ProdId = detl.ProdId,
                        ProdCode = detl.ProdCode,
                        Remark = detl.Remark,
                    });
                }
            }

            dtoSave.SaleOrderDetls = list;

            return dtoSave;
        }

        /// <summary>
        /// True only when OrderNo starts with SE in any letter case, so "se0012" gives true; a null
        /// or empty OrderNo gives false.
        /// </summary>
        public static bool IsPickFromSaleOrder(this SeDoEditRetDto sedo)
        {
            return !string.IsNullOrEmpty(sedo.OrderNo) && sedo.OrderNo.StartsWith("SE", StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Same test with the SD prefix. Because the two prefixes differ, at most one of the two
        /// checks is true for a given order number.
        /// </summary>
        public static bool IsPickFromSedoOrder(this SeDoEditRetDto sedo)
        {
            return !string.IsNullOrEmpty(sedo.OrderNo) && sedo.OrderNo.StartsWith("SD", StringComparison.OrdinalIgnoreCase);
        }
    }
}
