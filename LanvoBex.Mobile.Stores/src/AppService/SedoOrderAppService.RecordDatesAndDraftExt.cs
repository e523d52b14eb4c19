/*
 * Reads order data for one store or a set of customers through the order, detail, product and
 * draft services. Order dates come from an entity query over a date window. Business items are
 * built by loading orders, then their detail rows, then the products those rows refer to, and
 * joining them in memory. Draft existence is checked with a parameterized SQL count against the
 * draft tables, and draft extension updates are passed straight to the draft service.
 */
using SQLite;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {

        /// <summary>
        /// 获取订货单发单日期
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<DateTime>> GetOrderRecorderDateAsync(OrderRecordsDateQueryCondition condition)
        {
            DateTime current = DateTime.Now;
            // Moves back to day 1 of the current month but keeps the time of day, so on the 15th
            // at 10:30 the default window runs from the 1st at 10:30 to the 1st of next month at
            // 10:30.
            DateTime currentMonth = DateTime.Now.AddDays(-current.Day + 1);
            DateTime dtStart = currentMonth;
            DateTime dtEnd = dtStart.AddMonths(1);
            if (!string.IsNullOrWhiteSpace(condition.DoBillDateFrom))
            {
                // A date that cannot be parsed falls back to the default bound instead of failing.
                dtStart = DateTime.TryParse(condition.DoBillDateFrom, out DateTime start) ? start : dtStart;

            }
            if (!string.IsNullOrWhiteSpace(condition.DoBillDateTo))
            {
                dtEnd = DateTime.TryParse(condition.DoBillDateTo, out DateTime end) ? end : dtEnd;
            }
            List<int> statusIds = new List<int> { 3, 2, 7 };
            // An order matches when either its DoBillDate or its ReBillDate lies in the half-open
            // window from dtStart up to but not including dtEnd.
            var sedos = await _sedoOrderService.GetEntitiesAsync((query) => 
                query.Where(x => statusIds.Contains(x.BillStatus) && x.DoerstoreId == condition.DoerstoreId
                && ((x.DoBillDate >= dtStart && x.DoBillDate < dtEnd)
                || (x.ReBillDate >= dtStart && x.ReBillDate < dtEnd))));
            // DoBillDate is returned even for orders matched only by ReBillDate, so a date outside
            // the window can appear, and Distinct compares full date-times, so two times on one
            // day stay separate.
            return sedos.Select(x => x.DoBillDate).Distinct().ToList();
        }



        private async Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(List<long> custIds)
        {
            CustomerBusinessItemCollectionDto result = new CustomerBusinessItemCollectionDto();
            var sedos = await _sedoOrderService.GetEntitiesAsync((query) =>
                  query.Where(x => x.SaleOperateMode != null && x.Status == 1
                  && x.BillStatus != 1 && custIds.Contains(x.CustomerId) && SqlJsonUtility.Contains(x.SaleOperateMode, x.SaleOperateMode)
                  ));
            // With no matching orders the newly created DTO is returned without any items being
            // set.
            if (sedos.Count == 0)
            {
                return result;
            }
            var billIds = sedos.Select(x => x.Id);
            var sedoDetls = await _sedoOrderDetailService.GetEntitiesAsync((query) =>
            query.Where(x => x.Status == 1 && billIds.Contains(x.BillId)));

            List<ProductEntity> products = await ProductService.GetEntitiesByIdsAsync(sedoDetls.Select(x => x.ProdId).ToList());
            // Each detail row becomes one item, with SaleModeEnum starting at -1, and the product
            // fields are filled only when a product with the same Id was loaded.
            var items = sedoDetls.Select(x =>
            {
                CustomerBusinessItemDto cs = new CustomerBusinessItemDto
                {
                    BillId = x.BillId,
                    DocType = x.DocType,
                    IsLock = x.IsLock,
                    ProdId = x.ProdId,
                    Price = (double)x.Price,
                    Qty = x.Qty,
                    SaleModeEnum = -1,
                    IsShBusinessHairItem = false,
                    SaleMode = new List<int?> { x.SaleMode }
                };

                if (products.Count > 0)
                {
                    ProductEntity product = products.FirstOrDefault(cx => cx.Id == cs.ProdId);
                    if (product != null)
                    {
                        cs.Sku = product.Sku;
                        cs.ProdName = product.Name.ToUnConvert();
                        cs.LicenseType = (product.LicenseType?.Split(',')).ToList();
                        cs.LicenseNoPre = (product.LicenseNoPre?.Split(',')).ToList();
                        cs.Unit = product.Unit;
                    }
                }
                return cs;
            }).OrderByDescending(r => r.BillId).ToList();
            // The first list holds the items of the first order in query order, while the second
            // is filled from the last order only when exactly two orders were found and is empty
            // otherwise.
            result.FirstTradeItemList = items.FindAll(x => x.BillId == sedos.FirstOrDefault().Id);
            result.SecondTradeItemList = sedos.Count == 2 ? items.FindAll(x => x.BillId == sedos.LastOrDefault().Id) : new List<CustomerBusinessItemDto>();
            return result;
        }

        /// <summary>
        /// 更新订单草稿Ext
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="sedoExt"></param>
        /// <returns></returns>
        public Task<bool> UpdateSedoDraftExtAsync(BillDraftQueryDto condition, SedoExtDto sedoExt)
        {
            // Passes through to the draft service without any checks of its own.
            return _sedoOrderDraftService.UpdateSedoDraftExtAsync(condition, sedoExt);
        }

        /// <summary>
        /// 订单草稿是否存在
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public Task<bool> IsDraftExistsAsync(BillDraftQueryDto condition)
        {
            // The inner join means a draft with no valid detail row is not counted, so it is
            // reported as not existing.
            StringBuilder sbSql = new StringBuilder("select count(1) from sedo_order_draft as draft");
            sbSql.Append(" inner join sedo_order_draft_detail as detail on detail.BillId = draft.Id and  detail.IsValid = 1 ");
            sbSql.Append("where draft.CustId = ? and draft.CustBussLineId = ? and draft.DistributorId = ? and draft.IsValid = 1");

            // Parameter order must follow the placeholders: customer, business line, distributor,
            // then the optional source type.
            List<object> param = new List<object>
            {
                condition.CustId,
                condition.BussLineId,
                condition.DistributionId
            };
            if (condition.SourceType != null)
            {
                sbSql.Append(" and SourceSysTypeId = ?");
                // The source type is compared as the text of its numeric value.
                param.Add(((int)condition.SourceType.Value).ToString());
            }
            else
            {
                // Without a source type only drafts whose SourceSysTypeId is null or empty match.
                sbSql.Append(" and (SourceSysTypeId is null or SourceSysTypeId = '')");
            }


            // Any positive count yields true, and reading Result in the continuation rethrows a
            // failed query wrapped in an AggregateException.
            return _sedoOrderDraftService.ExecuteScalarAsync<int>(sbSql.ToString(), param.ToArray())
                .ContinueWith(r => r.Result > 0, TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}
