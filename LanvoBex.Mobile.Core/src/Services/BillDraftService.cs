/*
 * Keeps per-customer order drafts on the server for two bill kinds, sedo orders and sale orders,
 * and moves them between the server and the app's cart. Each operation reads the current draft
 * through the order services and builds a create-or-update payload from a BillConfig, from cart
 * items or from the draft itself. It then writes that payload back as a whole draft. The read
 * methods return an empty skeleton when nothing comes back, so the update paths always have
 * something to merge onto. Service references come from the Xamarin DependencyService at
 * construction and again after every login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Services
{
    public class BillDraftService
    {
        /// <summary>
        /// Lazy&lt;T&gt; with the default constructor is thread-safe, so the first access to
        /// Current creates exactly one shared instance even if several threads race on it.
        /// </summary>
        private static readonly Lazy<BillDraftService> Service = new Lazy<BillDraftService>(() => new BillDraftService());

        /// <summary>
        /// Single shared instance used by callers; it is built lazily on first read.
        /// </summary>
        public static BillDraftService Current => Service.Value;

        /// <summary>
        /// The order, product and base-data service references are filled by ResetService and
        /// replaced after each successful login, so code must not cache them elsewhere across
        /// logins.
        /// </summary>
        private ISaleOrderService _saleOrderService;
        private ISedoOrderService _sedoOrderService;
        private IProductService _productService;
        private IBaseDataService _baseDataService;

        public decimal DeliveryCost { get; set; }
        
        /// <summary>
        /// Static, so it is shared by every instance; a count of 1 lets one caller at a time
        /// through. Only the BillConfig overload of UpdateSedoOrderDraftAsync waits on it.
        /// </summary>
        private static  readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        public BillDraftService()
        {
            // Subscribing before ResetService means later logins refresh the services, while the
            // immediate ResetService call lets the instance work before any login event fires.
            EventBus.Current.LoginSucceed += OnLoginSucceed;
            ResetService();
        }

        /// <summary>
        /// Runs when LogStatusOut fires and re-arms the login handler for the next session.
        /// </summary>
        private void OnLogout(object sender, EventArgs e)
        {
            // Removing before adding keeps this instance from holding a second copy of the handler
            // if it was already attached.
            EventBus.Current.LoginSucceed -= OnLoginSucceed;
            EventBus.Current.LoginSucceed += OnLoginSucceed;
        }

        /// <summary>
        /// Runs after a login and re-resolves the services, so calls made after it use the services
        /// registered for the new session.
        /// </summary>
        private void OnLoginSucceed(object sender, EventArgs e)
        {
            ResetService();
            // OnLogout is attached only after the services have been re-resolved.
            EventBus.Current.LogStatusOut += OnLogout;
        }

        private void ResetService()
        {
            // Each DependencyService.Get call fetches the current registration for its interface;
            // the result is stored and used until the next reset.
            _saleOrderService = DependencyService.Get<ISaleOrderService>();
            _sedoOrderService = DependencyService.Get<ISedoOrderService>();
            _productService = DependencyService.Get<IProductService>();
            _baseDataService = DependencyService.Get<IBaseDataService>();
        }

        /// <summary>
        /// Every sedo draft save goes through here, wrapped in IgnoreExceptionAsync(true), so
        /// callers share one save path.
        /// </summary>
        private async Task SaveSedoOrderAsync(SeDoCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            await _sedoOrderService.SaveSeDoDraftAsync(dto, cancellationToken).IgnoreExceptionAsync(true);
        }

        /// <summary>
        /// Builds a draft filter from customer, channel type, distributor and business line, adding
        /// a SourceType derived from orderType. When the server returns nothing and newIfEmpty is
        /// true, it returns a skeleton holding only the customer, business line and distributor
        /// ids. With newIfEmpty false, null comes back instead.
        /// </summary>
        public async Task<SeDoEditRetDto> GetSedoOrderDraftAsync(long customId, long? channelType, long distributionId,
            long businessLineId, OrderTypeEnum orderType, bool newIfEmpty = true)
        {
            var filter = new BillDraftQueryDto()
            {
                CustId = customId,
                BussLineId = businessLineId,
                SourceType = orderType.ToSourceType(),
                DistributionId = distributionId,
                ChannelTypeId = channelType,
            };

            // The call result passes through IgnoreExceptionAsync(false) before the null check
            // below.
            var response = await _sedoOrderService.GetSeDoDraftInfo(filter).IgnoreExceptionAsync(false);

            if (response == null && newIfEmpty)
            {
                response = new SeDoEditRetDto()
                {
                    CustId = customId,
                    CustBussLineId = businessLineId,
                    DistributorId = distributionId
                };
            }

            return response;
        }

        /// <summary>
        /// Any exception from the sale draft save is caught and dropped, so callers such as
        /// DropSaleOrderDraftAsync and the update methods carry on without learning whether the
        /// save worked.
        /// </summary>
        public async Task SaveSaleOrderAsync(SaleOrderCreateOrUpdateDto dto,CancellationToken cancellationToken = default)
        {
            try
            {
                await _saleOrderService.SaveSaleOrderDraftAsync(dto,cancellationToken);
            
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Same pattern as the sedo read, but the filter has no SourceType. A missing draft becomes
        /// a skeleton holding the customer, business line and distributor ids unless newIfEmpty is
        /// false.
        /// </summary>
        public async Task<SaleOrderEditRetDto> GetSaleOrderDraftInfoAsync(long customId, long? channelTypeId,
            long distributorId, long businessLineId, bool newIfEmpty = true)
        {
            var filter = new BillDraftQueryDto()
            {
                CustId = customId,
                ChannelTypeId = channelTypeId,
                BussLineId = businessLineId,
                DistributionId = distributorId
                
            };

            var response = await _saleOrderService.GetSaleOrderDraftInfo(filter).IgnoreExceptionAsync(false);

            if (response == null && newIfEmpty)
            {
                response = new SaleOrderEditRetDto()
                {
                    CustId = customId,
                    CustBussLineId = businessLineId,
                    DistributorId = distributorId
                };
            }

            return response;
        }

        public async Task DropSedoOrderDraftAsync(long customerId, long distributionId,OrderTypeEnum orderType,BusinessLineEnum businessLine)
        {
            // The delete call receives only the customer and distributor ids; the work is routed
            // through Proxy.GuardAsync.
            await Proxy.GuardAsync(()=>_sedoOrderService.DeleteSedoDraftAsync(customerId,distributionId));
        }

        /// <summary>
        /// A sale draft is cleared by saving a draft for the same customer, business line and
        /// distributor with an empty detail list, rather than by a delete call.
        /// </summary>
        public async Task DropSaleOrderDraftAsync(long customerId, long distributionId,BusinessLineEnum businessLine)
        {
            try
            {
                var dto = new SaleOrderCreateOrUpdateDto()
                {
                    CustId = customerId,
                    BussLineId = (int)businessLine,
                    DistributorId = distributionId,
                    SaleOrderDetls = new List<SaleOrderDetlCreateOrUpdateDto>()
                };

                await SaveSaleOrderAsync(dto);
            }
            catch (Exception){}
        }
        
        /// <summary>
        /// Reads the sedo draft, or a skeleton if none exists, and pushes it into the current cart
        /// through UpdateCurrentCartAsync.
        /// </summary>
        public async Task LoadSedoOrderToCartAsync(long customerId, long? channelTypeId, long distributorId, OrderTypeEnum orderType, BusinessLineEnum businessLine)
        {
            // The int cast of businessLine widens implicitly to the long businessLineId parameter.
            var sedo = await GetSedoOrderDraftAsync(customerId, channelTypeId, distributorId, (int)businessLine, orderType);

            if (sedo == null)
            {
                CartService.Current.Reset();
                return;
            }
            // A draft with channel type 0 takes the caller's channel type instead, or stays 0 when
            // that is null. For example, with channelTypeId 12 the draft gets 12.
            if (sedo.CustChannelTypeId == 0) sedo.CustChannelTypeId = channelTypeId ?? 0;
            await sedo.UpdateCurrentCartAsync(false, true, false, false);
        }

        /// <summary>
        /// Sale-order counterpart of LoadSedoOrderToCartAsync; it has no order type and passes two
        /// flags to UpdateCurrentCartAsync instead of four.
        /// </summary>
        public async Task LoadSaleOrderToCartAsync(long customerId, long? channelTypeId, long distributorId, BusinessLineEnum businessLine)
        {
            var response = await GetSaleOrderDraftInfoAsync(customerId, channelTypeId, distributorId, (int)businessLine);

            if (response == null) return;
            
            if (response.CustChannelTypeId == 0) response.CustChannelTypeId = channelTypeId ?? 0;
            
            await response.UpdateCurrentCartAsync(false, true);
        }
        
        /// <summary>
        /// Rewrites the sedo draft header from a BillConfig while keeping the detail rows already
        /// stored on the server, so header edits do not drop cart lines. Calls are serialised by
        /// the static semaphore, and the release in finally runs even when building or saving
        /// throws.
        /// </summary>
        public async Task UpdateSedoOrderDraftAsync(BillConfig billConfig)

        {
            await _semaphoreSlim.WaitAsync();

            try
            {
                // A positive PickOrderId wins over SedoBillId. For example, PickOrderId 0 and
                // SedoBillId 17 give 17, while PickOrderId 5 gives 5.
                var orderId = billConfig.PickOrderId > 0 ? billConfig.PickOrderId : billConfig.SedoBillId;
                // A null or empty PickerOrderNo falls back to SedoBillNo.
                var orderNo = !string.IsNullOrEmpty(billConfig.PickerOrderNo) ? billConfig.PickerOrderNo : billConfig.SedoBillNo;

                // The header starts with an empty detail list, which stays in place when the
                // stored draft has no details.
                var dto = new SeDoCreateOrUpdateDto()
                {
                    OrderNo = orderNo,
                    OrderId = orderId,
                    CompBranchId = billConfig.CompanyBranchId,
                    CustId = billConfig.CustomerId,
                    EmpId = billConfig.EmpId ?? 0,
                    DoBillDate = billConfig.PurchaseDate,
                    DeliverAddr = billConfig.Address,
                    DeliverContact = DeliveryContactHelper.Combine(billConfig.Contact, billConfig.PhoneNumber),
                    DelId = billConfig.DeliveryType,
                    SaleTypeId = billConfig.SaleType,
                    IsSubsidiaryCust = billConfig.IsSubsidiaryCustomer,
                    BussLineId = (long)billConfig.BusinessLine,
                    SettleCustId = billConfig.SettleCustId,
                    SeDoDetls = new List<SeDoDetlCreateOrUpdateDto>(),
                    DistributorId = billConfig.DistributorId,
                    BillTypeSubId = await LovHelper.Instance.FindByCode(OrderTypeEnum.Sedo, billConfig.BillType).ContinueWith(task => task.Result.Id),
                    SourceSysTypeId = (long)billConfig.OrderType.ToSourceType(),
                    Priority = billConfig.Priority,
                };

                // newIfEmpty is left at true, so dto2 is either the stored draft or a fresh
                // skeleton.
                var dto2 = await GetSedoOrderDraftAsync(billConfig.CustomerId, billConfig.ChannelTypeId, billConfig.DistributorId,
                    (int)billConfig.BusinessLine, billConfig.OrderType);
                var dBodyDetl = dto.SeDoDetls;
                if (dto2.SeDoDetls != null)
                {
                    // Each stored detail is copied field by field into a save DTO. A null
                    // UsableQty becomes 0, and batch details are carried over by reference.
                    dBodyDetl = dto2.SeDoDetls.Select(rDetail => new SeDoDetlCreateOrUpdateDto
                    {
                        Id = rDetail.Id,
                        BillId = rDetail.BillId,
                        Amount = rDetail.Amount,
                        Price = rDetail.Price,
                        Quantity = rDetail.Quantity,
                        DiscountAmount = rDetail.DiscountAmount,
                        UnitId = rDetail.UnitId,
                        PriceType = rDetail.PriceType,
                        ItemTypeId = rDetail.ItemTypeId,
                        WareHouseId = rDetail.WareHouseId,
                        WareHouseName = rDetail.WareHouseName,
                        UsableQty = rDetail.UsableQty ?? 0,
                        ProdId = rDetail.ProdId,
                        ProdCode = rDetail.ProdCode,
                        Remark = rDetail.Remark,
                        BindType = rDetail.BindType,
                        RuleCode = rDetail.RuleCode,
                        RuleType = rDetail.RuleType,
                        BatchDetails = rDetail.BatchDetails
                    }).ToList();
                }
                dto.SeDoDetls = dBodyDetl;
                await SaveSedoOrderAsync(dto);
            }
            finally
            {
                // Released in finally so an exception during the lookup or save cannot leave later
                // callers waiting forever.
                _semaphoreSlim.Release();
            }
        }
        
        /// <summary>
        /// Converts an already loaded draft straight to a save payload; unlike the BillConfig
        /// overload, it does not wait on the semaphore.
        /// </summary>
        public async Task UpdateSedoOrderDraftAsync(SeDoEditRetDto dto)
        {
            await SaveSedoOrderAsync(dto.ToSaveDto());
        }
        
        /// <summary>
        /// Sale-order version of the BillConfig header rewrite. EmpId comes from the empId
        /// argument, where null becomes 0, and the payload's DistributorId comes from the
        /// distributorId argument.
        /// </summary>
        public async Task UpdateSaleOrderDraftAsync(BillConfig billConfig, long distributorId, long? empId)
        {
            var dto = new SaleOrderCreateOrUpdateDto()
            {
                CompBranchId = billConfig.CompanyBranchId,
                CustId = billConfig.CustomerId,
                EmpId = empId ?? 0,
                DoBillDate = billConfig.PurchaseDate,
                DeliverAddr = billConfig.Address,
                DeliverContact = DeliveryContactHelper.Combine(billConfig.Contact, billConfig.PhoneNumber),
                DelId = billConfig.DeliveryType,
                SaleTypeId = billConfig.SaleType,
                IsSubsidiaryCust = billConfig.IsSubsidiaryCustomer,
                BussLineId = (long)billConfig.BusinessLine,
                SettleCustId = billConfig.SettleCustId,
                SaleOrderDetls = new List<SaleOrderDetlCreateOrUpdateDto>(),
                DistributorId = distributorId,
                BillTypeSubId = await LovHelper.Instance.FindByCode(OrderTypeEnum.Sedo, billConfig.BillType).ContinueWith(task => task.Result.Id),
                CompanyId = billConfig.CompanyId
            };

            // The stored draft is looked up with billConfig.DistributorId, and its details are
            // copied over as in the sedo version. The UsableQty, bind, rule and batch fields are
            // not part of the sale detail copy.
            var dto2 = await GetSaleOrderDraftInfoAsync(billConfig.CustomerId, billConfig.ChannelTypeId,
                billConfig.DistributorId, (int)billConfig.BusinessLine);
            var DBodyDetl = dto.SaleOrderDetls;
            if (dto2.SaleOrderDetls != null)
            {
                DBodyDetl = dto2.SaleOrderDetls.Select(rDetail => new SaleOrderDetlCreateOrUpdateDto
                {
                    Id = rDetail.Id,
                    BillId = rDetail.BillId,
                    Amount = rDetail.Amount,
                    Price = rDetail.Price,
                    Quantity = rDetail.Quantity,
                    DiscountAmount = rDetail.DiscountAmount,
                    UnitId = rDetail.UnitId,
                    PriceType = rDetail.PriceType,
                    ItemTypeId = rDetail.ItemTypeId,
                    WareHouseId = rDetail.WareHouseId,
                    WareHouseName = rDetail.WareHouseName,
                    ProdId = rDetail.ProdId,
                    ProdCode = rDetail.ProdCode,
                    Remark = rDetail.Remark
                }).ToList();
            }
            dto.SaleOrderDetls = DBodyDetl;
            await SaveSaleOrderAsync(dto);
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        public async Task DeleteSedoCartItemAsync(long customerId, long distributorId,long productId, OrderTypeEnum orderType, BusinessLineEnum businessLine, OrderItemType orderItemType, CancellationToken cancellationToken = default)
        {
            var sedoResponse = await GetSedoOrderDraftAsync(customerId, null, distributorId, (int)businessLine,orderType);
            if (sedoResponse != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // A row is dropped only when both the product id and the item type match. For
                // example, with productId 7 and type 2, row (7,2) goes but (7,1) stays. A null
                // detail list stays null.
                sedoResponse.SeDoDetls = sedoResponse.SeDoDetls?.Where(item => item.ProdId != productId || item.ItemTypeId != (long)orderItemType).ToList();
                await SaveSedoOrderAsync(sedoResponse.ToSaveDto(), cancellationToken);
            }
        }

        /// <summary>
        /// Sale-order counterpart of DeleteSedoCartItemAsync, with the same matching rule for
        /// removing a row.
        /// </summary>
        public async Task DeleteSalesOrderCartItemAsync(long customerId, long distributorId,
            BusinessLineEnum businessLine, long productId, OrderItemType orderItemType,
            CancellationToken cancellationToken = default)
        {
            var salesResponse = await GetSaleOrderDraftInfoAsync(customerId, null, distributorId, (int)businessLine);
            if (salesResponse != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                salesResponse.SaleOrderDetls = salesResponse.SaleOrderDetls?.Where(item => item.ProdId != productId || item.ItemTypeId != (long)orderItemType).ToList();
                await SaveSaleOrderAsync(salesResponse.ToSaveDto(), cancellationToken);
            }
        }
        

        /// <summary>
        /// Merges cart items into the stored sedo draft and saves it. Header fields come from the
        /// draft, with saleType and billType used only to fill blanks. New detail rows come from
        /// the items, and the stored rows that no item replaces are appended unless clearItems is
        /// set. The whole body runs inside Task.Run, and its result passes through
        /// IgnoreExceptionAsync(true).
        /// </summary>
        public async Task UpdateSedoOrderDraftAsync(IEnumerable<CartItem> items, long customerId, long distributorId,long companyId,OrderTypeEnum orderType, BusinessLineEnum businessLine, string saleType, string billType, bool clearItems = false, CancellationToken cancellationToken = default)
        {
            if (items == null) return;
            // Items whose ItemType equals (OrderItemType)int.MaxValue are dropped. ToList fixes
            // the sequence, so the repeated Any checks below enumerate one list instead of
            // re-running the filter.
            items = items.Where(item => item.ItemType != (OrderItemType)int.MaxValue).ToList();
            
            // Passing the token to Task.Run means a token that is already cancelled keeps the body
            // from starting. Inside the body, each ThrowIfCancellationRequested check stops it
            // before the save.
            await Task.Run(async ()=>
            {
                var reqponse = await GetSedoOrderDraftAsync(customerId, null, distributorId, (int)businessLine, orderType).IgnoreExceptionAsync(true);

                if (reqponse == null) return;

                cancellationToken.ThrowIfCancellationRequested();
                
                var dto = new SeDoCreateOrUpdateDto()
                {
                    CompBranchId = reqponse.CompBranchId,
                    CustId = customerId,
                    EmpId = reqponse.EmpId,
                    DoBillDate = reqponse.DoBillDate,
                    DeliverAddr = reqponse.DeliverAddr,
                    DeliverContact = reqponse.DeliverContact,
                    DelId = reqponse.DelId,
                    SaleTypeId = reqponse.SaleTypeId,
                    AddressId = reqponse.AddressId,
                    CollectionAmount = reqponse.CollectionAmount,
                    IsSubsidiaryCust = reqponse.IsSubsidiaryCust,
                    BussLineId = (long)businessLine,
                    SettleCustId = reqponse.SettleCustId,
                    DistributorId = reqponse.DistributorId,
                    BillTypeSubId = reqponse.BillTypeSubId,
                    CompanyId = companyId,
                    SourceSysTypeId = (long)orderType.ToSourceType(),
                    Priority = reqponse.Priority,
                };

                // The draft's own sale type is kept unless it is blank, in which case the caller's
                // non-blank saleType is used.
                if (string.IsNullOrWhiteSpace(dto.SaleTypeId) && !string.IsNullOrWhiteSpace(saleType))
                {
                    dto.SaleTypeId = saleType;
                }

                if (dto.BillTypeSubId == 0 && !string.IsNullOrWhiteSpace(billType))
                {
                    // A BillTypeSubId of 0 with a non-blank billType triggers a lookup by code.
                    // Reading t.Result rethrows if the lookup faulted, and that result passes
                    // through IgnoreExceptionAsync(true).
                    dto.BillTypeSubId = await LovHelper.Instance.FindByCode(orderType, billType).ContinueWith(t => t.Result.Id, cancellationToken).IgnoreExceptionAsync(true);
                }
                
                cancellationToken.ThrowIfCancellationRequested();
                var dBodyDetl = new List<SeDoDetlCreateOrUpdateDto>();
                // SelectMany lets one cart item produce several detail rows. The draft id is
                // passed so the new rows are tied to the existing bill.
                dBodyDetl.AddRange(items.SelectMany(item=>item.ToSedoDetail(reqponse.Id)));

                cancellationToken.ThrowIfCancellationRequested();
                
                // With clearItems true, the stored rows are discarded and the draft ends up
                // holding only the current cart items.
                if (!clearItems && reqponse.SeDoDetls != null)
                {
                    foreach (var rDetail in reqponse.SeDoDetls)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        // A stored row is skipped when any cart item matches its product and item
                        // type, so the cart version wins. For example, a draft with rows A and B
                        // merged with items B' and C gives B', C, A.
                        if (items.Any(item => item.IsSame(rDetail.ProdId, (OrderItemType)rDetail.ItemTypeId))) continue;
                        dBodyDetl.Add(new SeDoDetlCreateOrUpdateDto
                        {
                            Id = rDetail.Id,
                            BillId = rDetail.BillId,
                            Amount = rDetail.Amount,
                            Price = rDetail.Price,
                            Quantity = rDetail.Quantity,
                            DiscountAmount = rDetail.DiscountAmount,
                            UnitId = rDetail.UnitId,
                            PriceType = rDetail.PriceType,
                            ItemTypeId = rDetail.ItemTypeId,
                            WareHouseId = rDetail.WareHouseId,
                            WareHouseName = rDetail.WareHouseName,
                            UsableQty = rDetail.UsableQty ?? 0,
                            ProdId = rDetail.ProdId,
                            ProdCode = rDetail.ProdCode,
                            Remark = rDetail.Remark,
                            BindType = rDetail.BindType,
                            RuleCode = rDetail.RuleCode,
                            RuleType = rDetail.RuleType,
                            BatchDetails = rDetail.BatchDetails
                        });
                    }    
                }

                // The merged list replaces the whole detail set, so any stored row missing from it
                // is gone after the save.
                dto.SeDoDetls = dBodyDetl;
                cancellationToken.ThrowIfCancellationRequested();
                
                // The save is wrapped by IgnoreExceptionAsync(true) here as well as inside
                // SaveSedoOrderAsync.
                await SaveSedoOrderAsync(dto, cancellationToken).IgnoreExceptionAsync(true);
            }, cancellationToken).IgnoreExceptionAsync(true);
        }

        /// <summary>
        /// Sale-order counterpart of the cart merge. It has no int.MaxValue filter, no sale or bill
        /// type fallback and no SourceSysTypeId or CompanyId on the header. Here items is
        /// enumerated once per stored row by the Any check.
        /// </summary>
        public async Task UpdateSaleOrderDraftAsync(IEnumerable<CartItem> items, long customerId, long distributorId, BusinessLineEnum businessLine, bool clearItems = false, CancellationToken cancellationToken = default)
        {
            if (items == null) return;
            await Task.Run(async () =>
            {
                // The draft read is not wrapped here; with newIfEmpty at its default, a missing
                // draft becomes a skeleton with no details.
                var response = await GetSaleOrderDraftInfoAsync(customerId, null, distributorId, (int)businessLine);

                if (response == null) return;

                cancellationToken.ThrowIfCancellationRequested();
                var dto = new SaleOrderCreateOrUpdateDto()
                {
                    CompBranchId = response.CompBranchId,
                    CustId = customerId,
                    EmpId = response.EmpId,
                    DoBillDate = response.DoBillDate,
                    DeliverAddr = response.DeliverAddr,
                    DeliverContact = response.DeliverContact,
                    DelId = response.DelId,
                    SaleTypeId = response.SaleTypeId,
                    AddressId = response.AddressId,
                    IsSubsidiaryCust = response.IsSubsidiaryCust,
                    BussLineId = (long)businessLine,
                    SettleCustId = response.SettleCustId,
                    DistributorId = response.DistributorId,
                    BillTypeSubId = response.BillTypeSubId
                };
                
                cancellationToken.ThrowIfCancellationRequested();
                var dBodyDetl = new List<SaleOrderDetlCreateOrUpdateDto>();
                // ToSaleOrderDetail takes no draft id, unlike the sedo conversion, and SelectMany
                // still allows several rows per item.
                dBodyDetl.AddRange(items.SelectMany(item=>item.ToSaleOrderDetail()));

                cancellationToken.ThrowIfCancellationRequested();
                
                if (!clearItems && response.SaleOrderDetls != null)
                {
                    foreach (var rDetail in response.SaleOrderDetls)
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        // Same rule as the sedo merge: a stored row survives only when no cart
                        // item has the same product and item type.
                        if (items.Any(item => item.IsSame(rDetail.ProdId, (OrderItemType)rDetail.ItemTypeId))) continue;
                        dBodyDetl.Add(new SaleOrderDetlCreateOrUpdateDto
                        {
                            Id = rDetail.Id,
                            BillId = rDetail.BillId,
                            Amount = rDetail.Amount,
                            Price = rDetail.Price,
                            Quantity = rDetail.Quantity,
                            DiscountAmount = rDetail.DiscountAmount,
                            UnitId = rDetail.UnitId,
                            PriceType = rDetail.PriceType,
                            ItemTypeId = rDetail.ItemTypeId,
                            WareHouseId = rDetail.WareHouseId,
                            WareHouseName = rDetail.WareHouseName,
                            ProdId = rDetail.ProdId,
                            ProdCode = rDetail.ProdCode,
                            Remark = rDetail.Remark
                        });
                    }    
                }

                dto.SaleOrderDetls = dBodyDetl;
                cancellationToken.ThrowIfCancellationRequested();
                
                // SaveSaleOrderAsync already catches every exception, and the outer
                // IgnoreExceptionAsync(true) wraps the whole Task.Run body as well.
                await SaveSaleOrderAsync(dto,cancellationToken).IgnoreExceptionAsync(true);

            }, cancellationToken).IgnoreExceptionAsync(true);
        }
    }
}
