using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Offline;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EntityState = LanvoBex.Mobile.Data.Enums.EntityState;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService 
    {
        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="dto"></param>
        /// <exception cref="CaltaRo1Exception"></exception>
        async Task ValidateAsync(SeDoCreateOrUpdateDto dto)
        {
            if (dto.SeDoDetls == null || dto.SeDoDetls.Count == 0)
            {
                throw new CaltaRo1Exception("请至少选择一个产品");
            }
            if (string.IsNullOrEmpty(dto.SaleTypeId))
            {
                throw new CaltaRo1Exception("请选择销售方式");
            }
            // Gift sale types need every line to be non-normal. All other sale types need at least
            // one normal line.
            if (dto.SaleTypeId == SaleTypeCodeEnum.SalesGifts || dto.SaleTypeId == SaleTypeCodeEnum.WelfareGifts)
            {
                if (dto.SeDoDetls.Any(d => ((Data.Models.Sedo.OrderItemType)d.ItemTypeId).IsNormalType()))
                {
                    throw new CaltaRo1Exception("销售方式为赠送，明细类型必须为赠送！");
                }
            }
            else
            {
                if (dto.SeDoDetls.All(d => !((Data.Models.Sedo.OrderItemType)d.ItemTypeId).IsNormalType()))
                {
                    throw new CaltaRo1Exception("明细行类型必须有一条正常！");
                }
            }

            // Distinct fetches each product once, so a banned product is named only once in the
            // message even if it sits on several lines.
            List<long> prodIds = dto.SeDoDetls.Select(d => d.ProdId).Distinct().ToList();
            var prods = (await ProductService.GetEntitiesAsync(prodIds)).Where(p => p.IsForbidSale).ToList();
            if (prods.Any())
            {
                throw new CaltaRo1Exception("以下产品已被禁止销售：" + string.Join(",", prods.Select(p => p.Name)));
            }
        }

        static int GetMinUnitQty(decimal? quantity, UnitTypeEnum unitType, string desc)
        {
            if (quantity == null)
                throw new CaltaRo1Exception($"产品({desc})数量不能为空");
            else if (Math.Abs(quantity.Value % 1) > 0)
            {
                if (unitType == UnitTypeEnum.OuterPack)
                    throw new CaltaRo1Exception($"产品({desc})外包装单位的数量不能转换为整型的最小单位数量");
                else if (unitType == UnitTypeEnum.AssistUnit)
                    throw new CaltaRo1Exception($"产品({desc})辅助单位的数量不能转换为整型的最小单位数量");
                else if (unitType == UnitTypeEnum.MiniUnit)
                    throw new CaltaRo1Exception($"产品({desc})最小单位的数量必须为整型");
            }
            // Quantity is non-null here. A value outside the int range throws an OverflowException
            // instead of wrapping.
            return Convert.ToInt32(quantity);
        }

        static (string UnitName, int unitQty) GetUnitName(ProductEntity product, SeDoDetlCreateOrUpdateDto item)
        {
            var unitId = item.UnitId;
            var minFactor = product.MinFactor;
            var prodName = product.SimpleName.IsNull() ? product.Name : product.SimpleName;
            if (product.BaseUnitId == unitId)
            {
                var unitName = product.BaseUnit;
                // A base-unit quantity is scaled by MinFactor into smallest units. For example,
                // 2.5 at factor 12 gives 30, which is accepted. 2.5 at factor 5 gives 12.5, which
                // is rejected.
                var unitQty = GetMinUnitQty(item.Quantity * minFactor, UnitTypeEnum.OuterPack, $"{prodName}-{unitName}");
                return (unitName, unitQty);
            }
            else if (product.MinUnitId == unitId)
            {
                var unitName = product.MinUnitName;
                var unitQty = GetMinUnitQty(item.Quantity, UnitTypeEnum.MiniUnit, $"{prodName}-{unitName}");
                return (unitName, unitQty);
            }
            else if (product.AuxUnitId == unitId)
            {
                var unitName = product.AuxUnitName;
                var auxFactor = product.AuxFactor;
                string desc = $"{item.Quantity * minFactor}/{auxFactor}";
                // The minFactor / auxFactor division runs before the multiply, so the product's
                // units must fit evenly. For example, minFactor 12, auxFactor 4 and quantity 2
                // give 6 smallest units. An auxFactor of 0 throws on the division.
                var unitQty = GetMinUnitQty(minFactor / auxFactor * item.Quantity, UnitTypeEnum.AssistUnit, $"{prodName}-({desc}){unitName}");
                return (unitName, unitQty);
            }
            // If the unit id matches none of the product's three units, the result is an empty
            // name and 0 rather than an error.
            return (string.Empty, 0);
        }

        public async Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            var dto = new PrintBillDto();
            // The lookup below uses the id returned for the SEDO module, not the billId passed in.
            billId = await _idAppService.GetLatestIdAsync(billId, OfflineModule.SEDO);
             
            // All reads share one transaction, so the header and detail lines come from the same
            // state.
            await _context.RunInTransactionAsync(conn =>
            {
                var sedoOrder = conn.GetEntity<SedoOrderEntity>(billId);
                if (sedoOrder == null)
                    throw new CaltaRo1Exception("数据不存在");

                var company = conn.GetEntity<CompanyEntity>(sedoOrder.CompanyId);
                var customer = conn.GetEntity<CustomerEntity>(sedoOrder.CustId);
                var employee = conn.GetEntity<EmployeeEntity>(sedoOrder.EmpId);
                var branch = conn.GetEntity<BranchEntity>(sedoOrder.CompBranchId);
                var sedoOrderDetails = conn.GetEntities<SedoOrderDetailEntity>(r => r.Where(p => p.BillId == billId));
                // Missing company, customer, employee or branch rows leave their fields null
                // instead of failing. Only a missing order throws.
                dto = new PrintBillDto
                {
                    BillDate = sedoOrder.DoBillDate.ToString("yyyy-MM-dd"),
                    CompanyName = company?.Name,
                    CompanyAddress = branch?.Address,
                    CreatorPhone = employee?.MobilePhone,
                    CreatorName = sedoOrder.CreateUserName,
                    CustomerAddress = sedoOrder.DeliverAddr,
                    CustomerName = customer?.Name,
                    Phone = branch?.Telephone,
                    Remark = sedoOrder.Remark,
                    BillTypeSubName = sedoOrder?.BillTypeSubName,
                    SaleTypeName = sedoOrder.SaleTypeName,
                    TotalMoeny = sedoOrder.TotalAmount.ToString(),
                    Products = sedoOrderDetails != null ? sedoOrderDetails.Select(r => new PrintProductDto
                    {
                        BarCode = r.ProdMinBarCode,
                        Name = r.ProdName,
                        Quantity = r.Quantity.ToString(),
                        SubtotalMoney = (r.Quantity * r.Price).ToString(),
                        UnitName = r.UnitName,
                        UnitPrice = r.Price.ToString(),
                        OrderItemType = (Data.Models.Sedo.OrderItemType)r.ItemTypeId
                    }).ToList() : null
                };
 
            });

            return dto;

        }

        private async Task<long> GetSettleCustIdAsync(long businessLineId, CustomerEntity customer)
        {
            // This business line never has a settlement customer.
            if (businessLineId == 100000042L)
            {
                return 0;
            }
            if (customer.State == EntityState.Added)
            {
                return customer.Id; //客户为新增客户的默认为自己
            }
            // If the customer has no detail row, the result is 0, the same as no settlement
            // customer.
            var customerCpDetail = await _context.Table<CustomerCpDetailEntity>().FirstOrDefaultAsync(t => t.Id == customer.Id);
            return customerCpDetail?.SettleCustId ?? 0;
        }
    }
}
