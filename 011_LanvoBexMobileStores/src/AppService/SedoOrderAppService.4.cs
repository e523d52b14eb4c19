using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Auth;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Category;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Employee;
using LanvoBex.Mobile.Data.Models.PageFromModels;
using LanvoBex.Mobile.Data.Models.Print;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Upload;
using LanvoBex.Mobile.Stores.AppService.Base;
using LanvoBex.Mobile.Stores.AppService.Impl;
using LanvoBex.Mobile.Stores.AppService.V2;
using LanvoBex.Mobile.Stores.DbContext;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enum;
using LanvoBex.Mobile.Stores.Events;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Formatter;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Printer;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        private async Task ValidateAsync(SeDoCreateOrUpdateDto dto)
        {
            #region 基础业务参数校验

            if (dto.SeDoDetls == null || dto.SeDoDetls.Count == 0)
            {
                throw new CaltaRo1Exception("请至少选择一个产品");
            }

            if (string.IsNullOrEmpty(dto.SaleTypeId))
            {
                throw new CaltaRo1Exception("请选择销售方式");
            }

            // For the two gift sale types every line must be non-normal. For any other sale type,
            // only a new order (OrderId null or 0) needs at least one normal line; an existing
            // order skips that check.
            if (dto.SaleTypeId == SaleTypeCodeEnum.SalesGifts
                || dto.SaleTypeId == SaleTypeCodeEnum.WelfareGifts)
            {
                if (dto.SeDoDetls.Any(d => ((OrderItemType)(int)d.ItemTypeId).IsNormalType()))
                {
                    throw new CaltaRo1Exception("销售方式为赠送，明细类型必须为赠送！");
                }
            }
            else if ((dto.OrderId == null || dto.OrderId == 0)
                     && dto.SeDoDetls.All(d => !((OrderItemType)(int)d.ItemTypeId).IsNormalType()))
            {
                throw new CaltaRo1Exception("明细行类型必须有一条正常！");
            }

            #endregion

            #region 产品校验

            // Each product is fetched once, and if any product is banned the whole save is
            // refused, listing every banned name.
            var productIds = dto.SeDoDetls.Select(d => d.ProdId).Distinct().ToList(); //产品Id
            var products = await ProductService.GetEntitiesAsync(productIds); //产品实体
            var forbiddenProducts = products.Where(p => p.IsForbidSale).ToList();
            if (forbiddenProducts.Any())
            {
                throw new CaltaRo1Exception($"以下产品已被禁止销售：{string.Join(",", forbiddenProducts.Select(p => p.Name))}");
            }

            #endregion
        }

        private static int GetMinUnitQty(decimal? quantity, UnitTypeEnum unitType, string desc)
        {
            #region 校验接近零头

            if (!quantity.HasValue)
            {
                throw new CaltaRo1Exception($"产品({desc})数量不能为空");
            }

            // Decimal % 1 keeps only the fractional part, with the dividend's sign, so Abs catches
            // negatives: 2.5 gives 0.5 and is rejected, while -3 gives 0 and passes.
            if (Math.Abs(quantity.Value % 1M) > 0M)
            {
                if (unitType == UnitTypeEnum.MaxUnit)
                    throw new CaltaRo1Exception($"产品({desc})外包装单位的数量不能转换为整型的最小单位数量");
                if (unitType == UnitTypeEnum.AuxUnit)
                    throw new CaltaRo1Exception($"产品({desc})辅助单位的数量不能转换为整型的最小单位数量");
                if (unitType == UnitTypeEnum.MinUnit)
                    throw new CaltaRo1Exception($"产品({desc})最小单位的数量必须为整型");
            }

            // The value is whole at this point, so it converts exactly. Anything outside the int
            // range throws OverflowException.
            return Convert.ToInt32(quantity);

            #endregion
        }

        private static (string UnitName, int UnitQty) GetUnitName(ProductEntity product,
            SeDoDetlCreateOrUpdateDto item)
        {
            var unitId = item.UnitId;
            var minFactory = product.MinFactor;
            var productName = product.SimpleName.IsNull() ? product.Name : product.SimpleName;

            // Unit ids are matched in the order base, minimum, auxiliary, so if two ids are equal
            // the earlier branch wins.
            if (product.BaseUnitId == unitId) //外包装单位
            {
                var unitName = product.BaseUnit;
                // This converts to minimum units. For example, 2 outer packs with MinFactor 12
                // gives 24, and 1.5 packs with MinFactor 3 gives 4.5, which is rejected. A null
                // Quantity gives null and raises the "cannot be empty" error.
                int unitQty = GetMinUnitQty(item.Quantity * minFactory, UnitTypeEnum.MaxUnit,
                    $"{productName}-{unitName}");
                return (unitName, unitQty);
            }

            if (product.MinUnitId == unitId) //最小单位
            {
                var unitName = product.MinUnitName;
                int unitQty =
                    GetMinUnitQty(item.Quantity, UnitTypeEnum.MinUnit, $"{productName}-{unitName}");
                return (unitName, unitQty);
            }

            if (product.AuxUnitId == unitId) //产品辅助单位
            {
                var unitName = product.AuxUnitName;
                var auxFactory = product.AuxFactor;
                string msg = $"{item.Quantity * minFactory}/{auxFactory}";
                // For example, MinFactor 12 and AuxFactor 4 with quantity 3 give 12 / 4 * 3 = 9
                // minimum units.
                int unitQty =
                    GetMinUnitQty(minFactory / auxFactory * item.Quantity, UnitTypeEnum.AuxUnit,
                        productName + "-(" + msg + ")" + unitName);
                return (unitName, unitQty);
            }

            // A unit matching none of the product's units gives an empty name and 0 instead of an
            // error.
            return (string.Empty, 0);
        }

        public async Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            var result = new PrintBillDto();
            // Every read below uses the id returned here rather than the one passed in.
            var latestId = await _idAppService.GetLatestIdAsync(billId, OfflineModule.SedoOrder);
            billId = latestId;

            // All reads share one transaction, so the bill and its lines come from the same
            // database state.
            await _context.RunInTransactionAsync(conn =>
            {
                var bill = conn.GetEntity<SedoOrderEntity>(billId);
                // Only a missing bill is an error. A missing company, customer, employee or branch
                // just leaves its fields null.
                if (bill == null)
                    throw new CaltaRo1Exception("数据不存在");

                var company = conn.GetEntity<CompanyEntity>(bill.CompanyId);
                var cust = conn.GetEntity<CustomerEntity>(bill.CustId);
                var emp = conn.GetEntity<EmployeeEntity>(bill.EmpId);
                var branch = conn.GetEntity<BranchEntity>(bill.CompBranchId);
                var details =
                    conn.GetEntities<SedoOrderDetailEntity>(r => r.Where(p => p.BillId == billId));
                // An empty SourceSysTypeId falls back to 32. A non-numeric value makes
                // Convert.ToInt64 throw FormatException.
                result = new PrintBillDto
                {
                    BillDate = bill.DoBillDate.ToString("yyyy-MM-dd"),
                    CompanyName = company?.Name,
                    CompanyAddress = branch?.Address,
                    CreatorPhone = emp?.MobilePhone,
                    CreatorName = bill.CreateUserName,
                    CustomerAddress = bill.DeliverAddr,
                    CustomerName = cust?.Name,
                    Phone = branch?.Telephone,
                    Remark = bill.Remark,
                    BillTypeSubName = bill?.BillTypeSubName,
                    SaleTypeName = bill.SaleTypeName,
                    TotalMoeny = bill.TotalAmount.ToString(),
                    SourceSysTypeId = !string.IsNullOrEmpty(bill.SourceSysTypeId) ? Convert.ToInt64(bill.SourceSysTypeId) : 32,
                    Products = details != null ? details.Select(r => new PrintProductDto
                    {
                        BarCode = r.ProdMinBarCode,
                        Name = r.ProdName,
                        Quantity = r.Quantity.ToString(),
                        SubtotalMoney = (r.Quantity * r.Price).ToString(),
                        UnitName = r.UnitName,
                        UnitPrice = r.Price.ToString(),
                        OrderItemType = (OrderItemType)(int)r.ItemTypeId
                    }).ToList() : null
                };
            });

            return result;
        }


        private async Task<long> GetSettleCustIdAsync(long businessLineId, CustomerEntity customer)
        {
            if (businessLineId == 100000042L) //离线版本暂时不区分集中商城业务，现设为0
            {
                return 0L;
            }

            // A customer added offline settles its own bill. Otherwise the settle customer comes
            // from the detail table, or 0 when no row exists.
            if (customer.State == EntityState.Added)
            {
                return customer.Id;
            }

            var cust = await _context.Table<CustomerCpDetailEntity>()
                .FirstOrDefaultAsync(t => t.Id == customer.Id);
            return cust?.SettleCustId ?? 0L;
        }
    }
}
