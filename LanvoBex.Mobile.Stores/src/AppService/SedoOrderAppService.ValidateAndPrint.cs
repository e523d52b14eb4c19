/*
 * Checks a sale-order DTO before it is saved, builds print data for a stored order, and finds the
 * customer an order settles against. Validation runs its checks in a fixed order and stops at the
 * first failure by throwing CaltaRo1Exception: detail lines, sale type, item-type rules, then the
 * product lookup. The print query first maps the requested id to its latest id, then reads the
 * order, its related records and its detail lines inside one transaction on the shared context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.DbContext;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// Returns normally only when every rule passes; the cheap in-memory checks come before the
        /// product lookup.
        /// </summary>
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

            // Gift sale types may not contain any normal line. Other sale types need at least one
            // normal line, but only for new orders.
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

            // Distinct stops the same product from being fetched twice, so three lines for two
            // products give two ids.
            var productIds = dto.SeDoDetls.Select(d => d.ProdId).Distinct().ToList(); //产品Id
            var products = await ProductService.GetEntitiesAsync(productIds); //产品实体
            var forbiddenProducts = products.Where(p => p.IsForbidSale).ToList();
            if (forbiddenProducts.Any())
            {
                // Names every forbidden product in one message, joined with commas.
                throw new CaltaRo1Exception($"以下产品已被禁止销售：{string.Join(",", forbiddenProducts.Select(p => p.Name))}");
            }

            #endregion
        }
            #region 校验接近零头
            #endregion

        public async Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            var result = new PrintBillDto();
            // All later reads use the id returned here, not the id the caller passed in.
            var latestId = await _idAppService.GetLatestIdAsync(billId, OfflineModule.SedoOrder);
            billId = latestId;

            // Reading the order and its details in one transaction keeps the header and its lines
            // consistent with each other.
            await _context.RunInTransactionAsync(conn =>
            {
                var bill = conn.GetEntity<SedoOrderEntity>(billId);
                if (bill == null)
                    throw new CaltaRo1Exception("数据不存在");

                // These related rows may be missing; the ?. operators below then print null
                // instead of throwing.
                var company = conn.GetEntity<CompanyEntity>(bill.CompanyId);
                var cust = conn.GetEntity<CustomerEntity>(bill.CustId);
                var emp = conn.GetEntity<EmployeeEntity>(bill.EmpId);
                var branch = conn.GetEntity<BranchEntity>(bill.CompBranchId);
                var details =
                    conn.GetEntities<SedoOrderDetailEntity>(r => r.Where(p => p.BillId == billId));
                // SourceSysTypeId falls back to 32 when empty. Each line's subtotal is Quantity
                // times Price, so 3 at 2.5 gives 7.5.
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

            // The result is the object built inside the transaction; if the order is missing, the
            // exception reaches the caller instead.
            return result;
        }


        private async Task<long> GetSettleCustIdAsync(long businessLineId, CustomerEntity customer)
        {
            if (businessLineId == (long)BusinessLineEnum.Fb) //离线版本暂时不区分集中商城业务，现设为0
            {
                return 0L;
            }

            // A customer in the Added state settles against itself.
            if (customer.State == EntityState.Added)
            {
                return customer.Id;
            }

            // Otherwise the settlement id comes from the detail row with the same Id, or 0 when
            // there is no such row.
            var cust = await _context.Table<CustomerCpDetailEntity>()
                .FirstOrDefaultAsync(t => t.Id == customer.Id);
            return cust?.SettleCustId ?? 0L;
        }
    }
}
