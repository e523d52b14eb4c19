/*
 * Reads locally stored records and turns them into the DTOs that the upload calls send. The
 * records cover customers, visits, display checks, sale orders, returned payments, stock feedback,
 * delivery reconciliations, stock replenishment requests, member tasks and customer addresses.
 * Most methods follow one path: start a data-access query, narrow it with an optional
 * caller-supplied predicate through WhereIf, and await it. They then fetch related rows for the
 * whole batch in one query, index those rows by key, and map every entity to a DTO. The methods
 * share only the injected data-access fields, keep no state between calls, and differ on empty
 * results: some return null and others an empty list.
 */
using FluentValidation;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        #region 集中批量上传

        /// <summary>
        /// 客户批量新增或编辑数据
        /// </summary>
        /// <param name="customerIds"></param>
        /// <returns></returns>
        public async Task<List<CustomerCpCreateDto>> GetCustomerCpCreateOrUpdatesAsync(List<long> customerIds)
        {
            //客户基本信息
            var customers = await _customerDataAccess.QueryByIdsAsync(customerIds) ?? new List<CustomerEntity>();

            // Every stored customer becomes a DTO through the generic AsMapper. The lookups below
            // only add to these DTOs, so a requested id with no customer row yields no DTO even
            // when detail, photo or address rows exist for it.
            var result = customers?.Select(o => o.AsMapper<CustomerEntity, CustomerCpCreateDto>()).ToList() ?? new List<CustomerCpCreateDto>();

            //客户详细信息表
            var details = await _customerCpDetailDataAccess.GetCustomerCpCreateOrUpdatesAsync(customerIds);

            // Detail rows are keyed by CustId with ToDictionary, so each customer may have at most
            // one detail row; a second row for the same customer makes ToDictionary throw
            // ArgumentException. A null result leaves the dictionary null, which
            // SetCustomerCpUploadValue checks.
            var customerDetailDictionary = details?.ToDictionary(k => k.CustId, v => v);

            //客户负责人
            var customerRels = await _customerEmployeeDataAccess.GetCustomerCpCreateOrUpdatesAsync(customerIds);

            // A customer can have several responsible-employee rows, so they are grouped before
            // keying. For example, a customer with three rows maps to one list of three.
            var customerRelDictionary = customerRels?.GroupBy(g => g.CustId).ToDictionary(k => k.Key, v => v.ToList());

            //图片
            var photoes = await _customerPhotoDataAccess.GetCustomerCpCreateOrUpdatesAsync(customerIds);

            // Photos are grouped the same way, giving one list per customer id.
            var photoDictionary = photoes?.GroupBy(g => g.CustId).ToDictionary(k => k.Key, v => v.ToList());
            //经营品类
            var productLines = await _productLineDataAccess.GetCustomerCpCreateOrUpdatesAsync(customerIds);

            // Product lines are keyed one per customer like the details, so a duplicate CustId
            // throws here. The single row is later wrapped in a one-item list.
            var productLineDictionary = productLines?.ToDictionary(k => k.CustId, v => v);

            //客户送货地址
            var addressDictionary = await _customerAddressDataAccess.GetCustomerCpCreateOrUpdatesAsync(customerIds);

            // When no customer was found there is nothing to add to, and the empty list is
            // returned as it is.
            if (result?.Count > 0)
            {
                result.ForEach(o =>
                {
                    // Each DTO is filled in place from the dictionaries, so the list returned
                    // afterwards already carries all related data.
                    SetCustomerCpUploadValue(o, customerDetailDictionary, customerRelDictionary,
                        productLineDictionary, photoDictionary, addressDictionary);
                });
            }
            return result;
        }

        //设置上传数据
        private void SetCustomerCpUploadValue(CustomerCpCreateDto dto, Dictionary<long, CustomerCpDetailEntity> detailDictionary,
           Dictionary<long, List<CustomerEmployeeRelEntity>> relDictionary, Dictionary<long, ProductLineEntity> productLineDictionary,
           Dictionary<long, List<CustomerPhotoEntity>> photoDictionary, Dictionary<long, List<CustomerAddressEntity>> addressDictionary)
        {
            // Every lookup in this method guards against both a null dictionary and a missing key.
            // In either case the matching DTO field keeps whatever the first mapping gave it.
            if (detailDictionary != null && detailDictionary.TryGetValue(dto.Id, out var detail))
            {
                // The return value of this AsMapper call is discarded, so this two-argument form
                // acts on the existing dto rather than producing a separate object.
                detail.AsMapper(dto);
            }

            if (relDictionary != null && relDictionary.TryGetValue(dto.Id, out var rel))
            {
                // Related rows become DTO lists. For example, a customer with two employee rows
                // gets a CustEmpRels list of two.
                dto.CustEmpRels = rel?.Select(i => i.AsMapper<CustomerEmployeeRelEntity, CustomerEmpRelCreateDto>()).ToList();
            }

            if (photoDictionary != null && photoDictionary.TryGetValue(dto.Id, out var photoes))
            {
                dto.CustPhotos = photoes?.Select(i => i.AsMapper<CustomerPhotoEntity, CustomerPhotoCreateDto>()).ToList();
            }
            if (productLineDictionary != null && productLineDictionary.TryGetValue(dto.Id, out var productLine))
            {
                // The product line dictionary holds one row per customer, so when a row exists the
                // DTO list has exactly one element.
                dto.ProductLines = new List<ProductLineCreateDto>() { productLine.AsMapper<ProductLineEntity, ProductLineCreateDto>() };
            }
            if (addressDictionary != null && addressDictionary.TryGetValue(dto.Id, out var address))
            {
                // The address dictionary comes straight from the address data access and is looked
                // up by the customer's Id like the others.
                dto.CustAddrs = address?.Select(i => i.AsMapper<CustomerAddressEntity, CustomerAddrCreateOrUpdateDto>()).ToList();
            }


        }
        #endregion

        #region 拜访
        /// <summary>
        /// 获取员工签到数据
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<SignDto>> GetVisitSignInsAsync(List<EntityState> states, Expression<Func<VisitEntity, bool>> expression = null)
        {
            // Only visits whose State is in the given list are loaded, so an empty states list
            // matches no visit.
            var query = _visitDataAccess.QueryAsync(r => states.Contains(r.State));

            // WhereIf adds the predicate only when it is not null. With no expression, every visit
            // in the given states is returned.
            query = query.WhereIf(expression != null, expression);

            var list = await query;

            // When no visit matches, the method skips all mapping and returns null further down.
            // Otherwise customer ids are deduplicated so each customer's name is fetched once.
            if (list?.Count > 0)
            {
                //首先客户id去重
                var customerIds = list?.Select(o => o.CustId)?.ToList()?.Distinct()?.ToList();
                //查询客户名称
                var customers = await _customerDataAccess.QueryByIdsAsync(customerIds);
                //最后拿到id-客户名称字典
                var custInfoDictory = customers?.ToDictionary(x => x.Id, x => x.Name);

                // Each visit reads its customer name from the Id-to-name dictionary built from
                // that single customer query.
                return list?.Select(x =>
                {
                    // When a visit's customer is not stored, TryGetValue leaves custName null and
                    // the DTO carries no name.
                    custInfoDictory.TryGetValue(x.CustId, out var custName);
                    // IsSignInUploaded is true for both the Uploaded and NotComplete upload
                    // states, so a visit that was partly uploaded still counts as having its
                    // sign-in sent.
                    var signDto = new SignDto
                    {
                        Id = x.Id,
                        CustType = x.CustType,
                        BussLineId = x.BussLineId,
                        CustId = x.CustId,
                        CustName = custName,
                        EmpId = x.EmpId,
                        SignInAddr = x.SignInAddr,
                        SignInLatitude = x.SignInLatitude,
                        SignInLocation = x.SignInLocation,
                        SignInLongitude = x.SignInLongitude,
                        SignInRemark = x.SignInRemark,
                        SignInTime = x.SignInTime,
                        NextVisitInform = x.NextVisitInform,
                        SignOutAddr = x.SignOutAddr,
                        SignOutLatitude = x.SignOutLatitude,
                        SignOutLocation = x.SignOutLocation,
                        SignOutLongitude = x.SignOutLongitude,
                        SignOutRemark = x.SignOutRemark,
                        SignOutTime = x.SignOutTime,
                        IsSignInUploaded = x.UploadState == UploadedState.Uploaded || x.UploadState == UploadedState.NotComplete,
                        SignInKey = x.SignInKey,
                        Partner = x.Partner,
                        ErrorMsg = x.ErrorMsg
                    };

                    if (x.SignInPhotoes != null)
                    {
                        // Sign-in and sign-out photos are stored on the visit as JSON text and
                        // turned back into SignPhotoDto lists here. A null column leaves the DTO
                        // list unset, while malformed JSON makes JsonConvert throw and fails the
                        // whole call.
                        signDto.SignInPhotos = JsonConvert.DeserializeObject<List<SignPhotoDto>>(x.SignInPhotoes);
                    }
                    if (x.SignOutPhotoes != null)
                    {
                        signDto.SignOutPhotos = JsonConvert.DeserializeObject<List<SignPhotoDto>>(x.SignOutPhotoes);
                    }
                    return signDto;
                }).ToList();
            }

            // Reached only when the query returned no visits, so callers must expect null instead
            // of an empty list.
            return null;
        }

        //获取未签到完成的签到
        public async Task<IList<VisitEntity>> GetIsNoSignInVisitsAsync()
        {
            // Selects visits whose SignInTime has been set, meaning it is not DateTime.MinValue,
            // and whose State is Synced, New or Updated. Visits in any other state, or still
            // holding the default time, are not returned.
            var query = _visitDataAccess.QueryAsync(r => r.SignInTime != DateTime.MinValue && new List<EntityState>() { EntityState.Synced, EntityState.New, EntityState.Updated }.Contains(r.State));

            var list = await query;

            return list;
        }

        //获取未签退完成的签到
        public async Task<IList<VisitEntity>> GetIsNoSignOutVisitsAsync()
        {
            // Uses the same state filter as the sign-in query but tests SignOutTime, so a visit
            // with a sign-in time and no sign-out time is not returned here.
            var query = _visitDataAccess.QueryAsync(r => r.SignOutTime != DateTime.MinValue && new List<EntityState>() { EntityState.Synced, EntityState.New, EntityState.Updated }.Contains(r.State));

            var list = await query;

            return list;
        }

        #endregion

        #region 陈列检查
        /// <summary>
        /// 批量获取陈列检查数据
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<ActivityCheckCreateDto>> GetCreateCheckAsync(Expression<Func<ActivityCheckEntity, bool>> expression = null)
        {
            // Without a predicate every stored activity check is loaded.
            var query = _activityCheckDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            var models = await query;
            return models?.Select(c =>
            {
                // SkipVisitCheck is set to true on every DTO built here.
                var dto = new ActivityCheckCreateDto
                {
                    Id = c.Id,
                    SkipVisitCheck = true,
                    BranchId = c.BranchId,
                    CheckRemark = c.CheckRemark,
                    CheckStatus = c.CheckStatus,
                    CheckTime = c.CheckTime,
                    CheckType = c.CheckType,
                    CompanyId = c.CompanyId,
                    DistributorContractId = c.DistributorContractId,
                    DistributorId = c.DistributorId,
                    IsPostionNormal = c.IsPostionNormal,
                    PhotoAddress = c.PhotoAddress,
                    PhotoPostion = c.PhotoPostion
                };

                // Unlike the id-based overload below, this mapping sets no Photos, ShopID,
                // ShopName, StandardShopID or BillTypeID, so those fields keep their defaults.
                dto.ShopAddress = c.ShopAddress;
                dto.ShopCode = c.ShopCode;
                dto.ShopPostion = c.ShopPostion;
                // ShopType is cast to long for the DTO.
                dto.ShopType = (long)c.ShopType;
                dto.StandardShopCode = c.StandardShopCode;
                dto.StandardShopName = c.StandardShopCode;

                dto.TableBillID = c.TableBillId;
                dto.ErrorMsg = c.ErrorMsg;
                dto.SourceSysType = c.SourceSysType;

                // A null query result produces an empty list rather than null.
                return dto;
            }).ToList() ?? new List<ActivityCheckCreateDto>();
        }

        /// <summary>
        /// 获取一个未完成客户礼盘上传任务
        /// </summary>
        /// <returns></returns>
        public async Task<IList<ActivityCheckCreateDto>> GetCreateWait2GetCheckPhotoAsync() => await GetCreateCheckAsync(r => r.State == EntityState.ActivityCheckPhotoSucessed);

        /// <summary>
        /// 获取一个新的广告陈列陈列
        /// </summary>
        /// <returns></returns>
        public async Task<IList<ActivityCheckCreateDto>> GetCreateNewCheckAsync() => await GetCreateCheckAsync(r => r.State == EntityState.New || r.State == EntityState.ActivityCheckPhotoLocalized || r.State == EntityState.ActivityCheckPhotoFailured);

        /// <summary>
        /// 批量获取陈列检查数据
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public async Task<IList<ActivityCheckCreateDto>> GetCreateCheckAsync(List<long> ids)
        {
            // The checks, their valid photos and their shop customers are each fetched in one
            // query for the whole id list and joined in memory.
            var models = await _activityCheckDataAccess.QueryAsync(r => ids.Contains(r.Id));

            // Only photos with IsValid set are included.
            var query_all_photo = _activityCheckPhotoDataAccess.QueryAsync(q => q.IsValid && ids.Contains(q.ActivityCheckId));

            var photos = await query_all_photo;

            // Photos are grouped by check id. A check with no valid photo has no entry, so
            // photoList comes back null and dto.Photos stays null.
            var photosListG = photos.GroupBy(p => p.ActivityCheckId).ToDictionary(p => p.Key, p => p.ToList());

            // stdShopId is declared outside the lambda and shared by all rows, which is why it is
            // reset to null at the start of each row before it may be set.
            long? stdShopId = null;

            var shopIds = models.Select(c => c.ShopId).ToList();

            var customers = await _customerDataAccess.QueryByExpressionAsync(o => shopIds.Contains(o.Id));
            return models?.Select(c =>
            {
                photosListG.TryGetValue(c.Id, out var photoList);
                stdShopId = null;
                // A StandardShopId of zero or below is sent as null. For example, 0 gives null and
                // 15 gives 15.
                if (c.StandardShopId > 0)
                {
                    stdShopId = c.StandardShopId;
                }

                // The shop is found by scanning the customer list for the check's ShopId; with no
                // match, shop stays null.
                var shop = customers?.FirstOrDefault(o => o.Id == c.ShopId);

                var dto = new ActivityCheckCreateDto
                {
                    Id = c.Id,
                    SkipVisitCheck = true,
                    BillTypeID = c.BillTypeId,
                    BranchId = c.BranchId,
                    CheckRemark = c.CheckRemark,
                    CheckStatus = c.CheckStatus,
                    CheckTime = c.CheckTime,
                    CheckType = c.CheckType,
                    CompanyId = c.CompanyId,
                    DistributorContractId = c.DistributorContractId,
                    DistributorId = c.DistributorId,
                    IsPostionNormal = c.IsPostionNormal,
                    PhotoAddress = c.PhotoAddress,
                    PhotoPostion = c.PhotoPostion
                };

                dto.Photos = photoList?.Select(o => new ActivityCheckPhotoDto
                {
                    PhotoKey = o.PhotoKey,
                    PhotoUrl = o.PhotoUrl,
                    Type = o.Type
                })?.ToList();

                dto.ShopAddress = c.ShopAddress;
                dto.ShopCode = c.ShopCode;
                dto.ShopID = c.ShopId;
                // The name stored on the check wins. The customer's name is used only when the
                // check's ShopName is null, and when both are missing the DTO gets null.
                dto.ShopName = c.ShopName ?? shop?.Name;
                dto.ShopPostion = c.ShopPostion;
                dto.ShopType = (long)c.ShopType;
                dto.StandardShopCode = c.StandardShopCode;
                dto.StandardShopID = stdShopId;
                dto.StandardShopName = c.StandardShopCode;
                dto.TableBillID = c.TableBillId;
                dto.ErrorMsg = c.ErrorMsg;

                dto.SourceSysType = c.SourceSysType;
                return dto;
            }).ToList() ?? new List<ActivityCheckCreateDto>();
        }
        #endregion

        #region 销售订单
        /// <summary>
        /// 批量获取订单数据
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<SaleOrderCreateOrUpdateDto>> GetCreateSaleOrdersAsync(Expression<Func<SaleOrderEntity, bool>> expression = null)
        {
            // Without a predicate every stored sale order is loaded.
            var query = _orderDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            var models = await query;

            IList<SaleOrderDetailEntity> details;
            // The detail query has no filter, so all stored order detail rows are loaded and
            // matched to orders afterwards by SaleOrderId.
            var orderQuery = _saleOrderDetailDataAccess.QueryAsync();
            details = await orderQuery;
            var customerIds = models.Select(o => o.CustId).ToList();

            // Customers for all orders are fetched in one query.
            var custInfoQuery = _customerDataAccess.QueryByExpressionAsync(q => customerIds.Contains(q.Id));

            var custInfos = await custInfoQuery;

            // Grouping by Id before building the dictionary keeps one name per customer, taking
            // the first, even if the query returned the same id twice.
            var custInfoDictory = custInfos.GroupBy(g => g.Id).ToDictionary(g => g.Key, v => v.Select(n => $"{n.Name}").First());

            // Details are grouped per order. An order with no detail rows gets a null
            // SaleOrderDetls.
            var orderDetailListG = details?.GroupBy(x => x.SaleOrderId)?.ToDictionary(x => x.Key, v => v.ToList());

            // Orders without an AddressId add 0 to the id list used for the address query.
            var addressIds = models.Select(o => o.AddressId ?? 0).ToList();

            var addresses = await _customerAddressDataAccess.QueryByIdsAsync(addressIds);

            return models?.Select(
                                    entity =>
                                    {
                                        // When the order's address is stored, its Id is used,
                                        // which equals entity.AddressId. Otherwise the stored
                                        // AddressId is sent, or 0 when it is null.
                                        var address = addresses.FirstOrDefault(addr => addr.Id == entity.AddressId);
                                        var addressId = address == null ? entity.AddressId.GetValueOrDefault() : address.Id;

                                        orderDetailListG.TryGetValue(entity.Id, out var detailList);

                                        // A customer that is not found leaves custInfo null, so
                                        // CustName is null.
                                        custInfoDictory.TryGetValue(entity.CustId, out var custInfo);
                                        // Conversions in this mapping: a null CustBussLineId
                                        // becomes 0, and SourceSysTypeId is text that becomes 32
                                        // when null. Other SourceSysTypeId values go through
                                        // long.Parse, which throws on non-numeric text. StatusId
                                        // and each detail's ItemTypeId are cast to long.
                                        // AppExt.Action holds the name of the entity's State
                                        // value, and its local times copy CreateTime and
                                        // ModifyTime.
                                        return new SaleOrderCreateOrUpdateDto
                                        {
                                            ErrorMsg = entity.ErrorMsg,
                                            Id = entity.Id,
                                            AddressId = addressId,
                                            BillNo = entity.BillNo,
                                            PriceApprovalContent = entity.PriceApprovalContent,
                                            BillTypeSubId = entity.BillTypeSubId,
                                            BussLineId = entity.CustBussLineId.GetValueOrDefault(),
                                            CompanyId = entity.CompanyId,
                                            CompBranchId = entity.CompBranchId,
                                            CostDiscountAmount = entity.CostDiscountAmount,
                                            CostDiscountRemark = entity.CostDiscountRemark,
                                            CreateTime = entity.CreateTime,
                                            CustId = entity.CustId,
                                            CustName = custInfo,
                                            DelId = entity.DelId,
                                            DeliverAddr = entity.DeliverAddr,
                                            DeliverContact = entity.DeliverContact,
                                            DistributorContractId = entity.DistributorContractId,
                                            DistributorId = entity.DistributorId,
                                            DoBillDate = entity.DoBillDate,
                                            EmpId = entity.EmpId,
                                            ICBillDate = entity.ICBillDate,
                                            ModifyTime = entity.ModifyTime,
                                            Remark = entity.Remark,
                                            SaleTypeId = entity.SaleTypeId,
                                            SettleCustId = entity.SettleCustId,
                                            SourceSysTypeId = entity.SourceSysTypeId == null ? 32L : long.Parse(entity.SourceSysTypeId),
                                            StatusId = (long)entity.StatusId,
                                            TotalAmount = entity.TotalAmount,
                                            SaleOrderExt = entity.SaleOrderExt,
                                            SaleOrderDetls = detailList?.Select(item => new SaleOrderDetlCreateOrUpdateDto
                                            {
                                                ProdCode = item.ProdCode,
                                                Price = item.Price,
                                                PriceType = item.PriceType,
                                                ProdId = item.ProdId,
                                                Quantity = item.Quantity,
                                                UnitId = item.UnitId,
                                                WareHouseId = item.WareHouseId,
                                                WareHouseName = item.WareHouseName,
                                                ItemTypeId = (long)item.ItemTypeId,
                                                Amount = item.Amount,
                                                DiscountAmount = item.DiscountAmount,
                                                Remark = item.Remark,
                                                DetailExt = item.DetailExt,
                                                IsSelectedGift = item.IsSelectedGift,
                                                DetailPriceApproval = item.DetailPriceApproval
                                            })?.ToList(),
                                            AppExt = new OrderAppExtDto()
                                            {
                                                Action = entity.State.ToString(),
                                                UniqueId = entity.UniqueId,
                                                LocalCreateTime = entity.CreateTime,
                                                LocalModifyTime = entity.ModifyTime,
                                            }
                                        };
                                    }
                                  )?.ToList()
                    ?? new List<SaleOrderCreateOrUpdateDto>();
        }
        #endregion
        #region 回单返款
        /// <summary>
        /// 获取返款进行创建
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<ReturnedPaymentCreateDto>> GetCreateReturnedPaymentsAsync(Expression<Func<ReturnedPaymentEntity, bool>> expression = null)
        {
            // Without a predicate every stored returned payment is loaded.
            var query = _returnedPaymentDataAccess.QueryAsync();

            query = query.WhereIf(expression != null, expression);

            var models = await query;

            // Fields are copied one to one, and a null query result gives an empty list.
            var dtos = models?.Select(
                c => new ReturnedPaymentCreateDto
                {
                    ErrorMsg = c.ErrorMsg,
                    Id = c.Id,
                    Amount = c.Amount,
                    BranchId = c.BranchId,
                    Code = c.Code,
                    CompanyId = c.CompanyId,
                    CustomerId = c.CustomerId,
                    EmployeeId = c.EmployeeId,
                    OrderNo = c.OrderNo,
                    RefundType = c.RefundType,
                    ReturnedDate = c.ReturnedDate,
                    SourceSysType = c.SourceSysType

                }).ToList() ?? new List<ReturnedPaymentCreateDto>();

            return dtos;
        }

        /// <summary>
        /// 获取返款附件上传
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<ImageRetainRecordCreateDto>> GetCreateReturnedPaymentFilesAsync(Expression<Func<ImageRetainRecordEntity, bool>> expression)
        {
            // Every returned payment is loaded without a filter, only to collect its id.
            var returnedPaymentQuery = _returnedPaymentDataAccess.QueryAsync();

            var returnedPayment = await returnedPaymentQuery;
            var ids = returnedPayment.Select(r => r.Id).ToList();

            // Only image records whose ForeignKeyId matches a stored returned payment are
            // considered. A file whose payment is no longer stored is therefore never uploaded.
            var filesQuery = _imageRetainRecordDataAccess.QueryAsync(r => ids.Contains(r.ForeignKeyId));

            // The parameter has no default value, but a null predicate is still accepted because
            // WhereIf skips it.
            filesQuery = filesQuery.WhereIf(expression != null, expression);

            var models = await filesQuery;

            // A null query result gives an empty list.
            var dtos = models?.Select(
                c => new ImageRetainRecordCreateDto
                {
                    ErrorMsg = c.ErrorMsg,
                    Name = c.Name,
                    ForeignKeyId = c.ForeignKeyId,
                    Type = c.Type,
                    Path = c.Path,
                    AllowType = c.AllowType,
                }).ToList() ?? new List<ImageRetainRecordCreateDto>();

            return dtos;
        }
        #endregion
        #region 库存反馈
        /// <summary>
        /// 获取库存反馈图片
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<StockFeedbackDetailDto>> GetStockFeedbackAsync(Expression<Func<StockFeedbackDetailEntity, bool>> expression = null)
        {
            // Without a predicate every stock feedback detail row is loaded.
            var query = _stockFeedbackDetailDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            var models = await query;
            // Each detail produces exactly one attachment built from FileKey and FilePath, with
            // ForeignKeyId set to the detail's own Id. The attachment is created even when those
            // file fields are null.
            return models?.Select(
                c => new StockFeedbackDetailDto()
                {
                    BackAmount = c.BackAmount,
                    Id = c.Id,
                    ProdCode = c.ProdCode,
                    ProdId = c.ProdId,
                    Reason = c.Reason,
                    Remark = c.Remark,
                    StorageAmount = c.StorageAmount,
                    StorageType = c.StorageType,
                    StuckAmount = c.StuckAmount,
                    UnitId = c.UnitId,
                    Attachments = new List<StockPicAttachmentDto>() { new StockPicAttachmentDto() {
                    Name = c.FileKey,
                    ForeignKeyId=c.Id,
                    Path=c.FilePath
                    } }
                }).ToList() ?? new List<StockFeedbackDetailDto>();
        }
        #endregion

        #region 发货对账单
        /// <summary>
        /// 获取发货对账单数据
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<DeliveryReconciliationCreateDto>> GetDeliveryReconciliationAsync(Expression<Func<DeliveryReconciliationEntity, bool>> expression = null)
        {
            // Without a predicate every stored delivery reconciliation is loaded.
            var query = _deliveryReconciliationDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            var models = await query;

            // Outbound and delivery order ids are collected across all reconciliations, so each
            // kind of order is fetched in a single query.
            var outBoundIds = models.Select(o => o.OutBoundId).ToList();
            var deliveryIds = models.Select(o => o.DeliveryOrderId).ToList();
            var outBounds = await _outboundOrderDataAccess.QueryByIdsAsync(outBoundIds);
            var deliveries = await _deliveryOrderDataAccess.QueryByIdsAsync(deliveryIds);
            // Bill numbers are found by scanning the fetched orders for each row. When an order is
            // not stored locally, OutBoundOrderNo or DeliveryNo is null.
            return models?.Select(o => new DeliveryReconciliationCreateDto
            {
                DeliveryReceiveQty = o.DeliveryReceiveQty,
                DistributorContractId = o.DistributorContractId,
                OutBoundReceiveQty = o.OutBoundReceiveQty,
                DeliveryOrderId = o.DeliveryOrderId,
                OutBoundQty = o.OutBoundQty,
                DeliveryQty = o.DeliveryQty,
                DistributorId = o.DistributorId,
                OutBoundId = o.OutBoundId,
                Remark = o.Remark,
                SourceSysType = o.SourceSysType,
                ErrorMsg = o.ErrorMsg,
                OutBoundOrderNo = outBounds?.FirstOrDefault(ou => ou.Id == o.OutBoundId)?.BillNo,
                DeliveryNo = deliveries?.FirstOrDefault(ou => ou.Id == o.DeliveryOrderId)?.BillNo
            })?.ToList() ?? new List<DeliveryReconciliationCreateDto>();
        }
        #endregion

        #region 补货申请
        /// <summary>
        /// 批量获取补货申请数据
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public async Task<IList<StockReplApplyCreateDto>> GetCreateStockReplApplysAsync(Expression<Func<StockReplApplyEntity, bool>> expression = null)
        {
            // Without a predicate every stored replenishment request is loaded.
            var query = _stockReplApplyDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            var models = await query;

            // Detail rows are loaded without a filter and matched to requests afterwards by
            // StockReplApplyId.
            var details = await _stockReplApplyDetailDataAccess.QueryAsync();

            var customerIds = models.Select(o => o.CustomerId).ToList();

            var custInfos = await _customerDataAccess.QueryByExpressionAsync(q => customerIds.Contains(q.Id));

            var custInfoDictory = custInfos.GroupBy(g => g.Id).ToDictionary(g => g.Key, v => v.Select(n => $"{n.Name}").First());

            // Details are grouped per request. A request with no detail rows gets a null
            // DetailDtos.
            var orderDetailListG = details?.GroupBy(x => x.StockReplApplyId)?.ToDictionary(x => x.Key, v => v.ToList());

            return models?.Select(entity =>
            {
                orderDetailListG.TryGetValue(entity.Id, out var detailList);
                // StatusId is cast to long, and the other header fields are copied unchanged.
                return new StockReplApplyCreateDto
                {
                    ErrorMsg = entity.ErrorMsg,
                    Id = entity.Id,
                    ActualArrivalDate = entity.ActualArrivalDate,
                    ActualOutBoundAmount = entity.ActualOutBoundAmount,
                    ActualOutBoundDate = entity.ActualOutBoundDate,
                    ActualProcurementAmount = entity.ActualProcurementAmount,
                    ActualProcurementDate = entity.ActualProcurementDate,
                    ActualWarehousingAmount = entity.ActualWarehousingAmount,
                    ActualWarehousingDate = entity.ActualWarehousingDate,
                    CompanyId = entity.CompanyId,
                    CompBranchId = entity.CompBranchId,
                    CreateTime = entity.CreateTime,
                    CustomerId = entity.CustomerId,
                    DistributionCustomerId = entity.DistributionCustomerId,
                    DistributorId = entity.DistributorId,
                    EmployeeId = entity.EmployeeId,
                    ExpectedArrivalDate = entity.ExpectedArrivalDate,
                    ModifyTime = entity.ModifyTime,
                    Remark = entity.Remark,
                    SourceSysType = entity.SourceSysType,
                    StatusId = (long)entity.StatusId,
                    DetailDtos = detailList?.Select(item => new StockReplApplyDetailCreateDto
                    {
                        ProdCode = item.ProdCode,
                        IsMust = item.IsMust,
                        PriceType = item.PriceType,
                        ProdId = item.ProdId,
                        Qty = item.Qty,
                        Remark = item.Remark,
                        UnitId = item.UnitId
                    }).ToList()
                };
            }).ToList() ?? new List<StockReplApplyCreateDto>();
        }
        #endregion

        #region 会员
        /// <summary>
        ///  客户任务——更新任务
        /// </summary>
        /// <returns></returns>
        public async Task<List<MemberTaskUpdateDto>> GetMemberTaskUpdateDtosAsync(Expression<Func<MemberTaskEntity, bool>> expression)
        {
            // Without a predicate every stored member task is loaded.
            var taskQuery = _memberTaskDataAccess.QueryAsync();
            taskQuery = taskQuery.WhereIf(expression != null, expression);
            var models = await taskQuery;
            // An empty task list returns null rather than an empty list.
            if (models?.Count <= 0) return null;

            var ids = models.Select(x => x.ID).ToList();
            // The task ids drive one query for valid task items. An item with a null TaskId is
            // compared as 0.
            var itemQuery = _memberItemDataAccess.QueryAsync(r => ids.Contains(r.TaskId.GetValueOrDefault()) && r.IsValid);
            var items = await itemQuery;

            // Items are matched to each task by scanning the full item list, so the work grows
            // with the number of tasks times the number of items.
            var dtos = models.Select(x =>
            {

                // Two fields are renamed on the way: Code goes to BoxNO and FinishTimes to
                // FinishCount.
                var dto = new MemberTaskUpdateDto
                {
                    Id = x.ID,

                    ErrorMsg = x.ErrorMsg,

                    TaskType = x.TaskType,

                    BoxNO = x.Code,

                    FinishCount = x.FinishTimes,

                    ShopId = x.ShopId,

                    ManagerId = x.ManagerId,

                    GSPCret = x.GSPCret,

                    TaskRemark = x.TaskRemark,

                    TaskStatus = x.TaskStatus,

                    BindShopNo = x.BindShopNo,

                    DeviceReturnCode = x.DeviceReturnCode,

                    MacCode = x.MacCode,

                    MobileName = x.MobileName,

                    MobileNumber = x.MobileNumber,

                    MobileSystem = x.MobileSystem,

                    ShopCode = x.ShopCode,

                    ShopName = x.ShopName,

                    UserId = x.UserId,
                    MemberTaskItems = items.Where(i => i.TaskId == x.ID).Select(i => new MemberTaskItemCreateDto
                    {
                        ID = i.ID,
                        ActTime = i.ActTime,
                        ContactName = i.ContactName,
                        ContactPhone = i.ContactPhone,
                        MemberCode = i.MemberCode,
                        MemberName = i.MemberName,
                        ProductName = i.ProductName,
                        TaskId = i.TaskId
                    }).ToList()
                };
                return dto;
            }).ToList();
            return dtos;
        }

        /// <summary>
        ///  客户任务——更新【会员导入任务】
        /// </summary>
        /// <returns></returns>
        public async Task<List<MemberImportUpdateTaskDto>> GetMemberImportUpdateTaskDtosAsync(Expression<Func<MemberTaskEntity, bool>> expression)
        {
            var taskQuery = _memberTaskDataAccess.QueryAsync();
            taskQuery = taskQuery.WhereIf(expression != null, expression);
            var models = await taskQuery;
            // An empty task list returns null here as well.
            if (models?.Count <= 0) return null;

            var dtos = models.Select(x =>
            {

                // Carries the same task fields as the update DTO but without items, TaskType or
                // BoxNO. A null ShopId is sent as 0.
                MemberImportUpdateTaskDto dto = new MemberImportUpdateTaskDto
                {
                    Id = x.ID,

                    ErrorMsg = x.ErrorMsg,

                    FinishCount = x.FinishTimes,

                    ShopId = x.ShopId.GetValueOrDefault(),

                    ManagerId = x.ManagerId,

                    GSPCret = x.GSPCret,

                    TaskRemark = x.TaskRemark,

                    TaskStatus = x.TaskStatus,

                    BindShopNo = x.BindShopNo,

                    DeviceReturnCode = x.DeviceReturnCode,

                    MacCode = x.MacCode,

                    MobileName = x.MobileName,

                    MobileNumber = x.MobileNumber,

                    MobileSystem = x.MobileSystem,

                    ShopCode = x.ShopCode,

                    ShopName = x.ShopName,

                    UserId = x.UserId,
                };
                return dto;
            }).ToList();
            return dtos;
        }

        /// <summary>
        /// 客户任务——设备定位信息
        /// </summary>
        /// <returns></returns>
        public async Task<List<DevicePositionRecordDto>> GetDevicePositionRecordDtosAsync(List<long> taskIds)
        {
            // Only valid position records belonging to the given task ids are loaded, so an empty
            // id list matches none.
            var query = _datadomainDataAccess.QueryAsync(x => x.IsValid && taskIds.Contains(x.MemberTaskId));

            var models = await query;

            // A null query result gives an empty list.
            return models?.Select(c => new DevicePositionRecordDto
            {
                ID = c.ID,
                CoordinateSystem = c.CoordinateSystem,
                Latitude = c.Latitude,
                Longitude = c.Longitude,
                PlatformType = c.PlatformType,
                PositioningTime = c.PositioningTime,
                UploadTime = c.UploadTime,
                WorkingStatus = c.WorkingStatus,

                MemberTaskId = c.MemberTaskId,
                UserId = c.UserId,
                Name = c.Name,
            })?.ToList() ?? new List<DevicePositionRecordDto>();
        }

        /// <summary>
        /// 客户任务——图片
        /// </summary>
        /// <returns></returns>
        public async Task<List<MemberPhotoDto>> GetMemberPhotoDtosAsync(List<long> taskItemIds)
        {
            // Only valid photos belonging to the given task item ids are loaded.
            var query = _memberPhotoDataAccess.QueryAsync(r => r.IsValid && taskItemIds.Contains(r.TaskItemId));
            var models = await query;
            // A null query result gives an empty list.
            return models?.Select(c => new MemberPhotoDto
            {
                ID = c.ID,

                TaskItemId = c.TaskItemId,
                PhotoName = c.PhotoName,
                PhotoShowIndex = c.PhotoShowIndex,
                PhotoType = c.PhotoType,
                Url = c.Url
            })?.ToList() ?? new List<MemberPhotoDto>();
        }

        #endregion 会员

        #region 地址

        /// <summary>
        /// Builds bulk-update address DTOs for stored addresses that match the optional predicate,
        /// adding each address's customer name.
        /// </summary>
        public async Task<IList<BulkUpdateDataCustomerAddressDto>> GetCustomerAddressBulkUpdatesAsync(
            Expression<Func<CustomerAddressEntity, bool>> expression = null)
        {
            var query = _customerAddressDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            // The rows are turned into a list so the count check and the passes below work on the
            // same rows.
            var addrs = (await query)?.ToList();
            // An empty result returns default, which for this interface type is null.
            if (addrs?.Count <= 0)
                return default;

            var customerIds = addrs.Select(o => o.CustomerId).ToList();

            // Customers for all addresses are fetched in one query.
            var query_cust = _customerDataAccess.QueryByExpressionAsync(o => customerIds.Contains(o.Id));

            var customers = await query_cust;

            // A customer that is not found gives an empty CustomerName here. The create-or-update
            // method below leaves it null instead. FromSource and SourceSysType are cast to long.
            return addrs?.Select(c => new BulkUpdateDataCustomerAddressDto
            {
                Action = c.Action,
                Default = c.Default,
                GaoDeAddress = c.GaoDeAddress,
                UserGaoDeAddress = c.UserGaoDeAddress,
                Latitude = c.Latitude,
                Longitude = c.Longitude,
                Location = c.Location,
                Address = c.Address,
                Receiver = c.Receiver,
                Tel = c.Tel,
                FromSource = (long)c.FromSource,
                SourceSysType = (long)c.SourceSysType,
                ID = c.ID,
                CustomerId = c.CustomerId,
                ErrorMsg = c.ErrorMsg,
                CustomerName = customers?.FirstOrDefault(c1 => c1.Id == c.CustomerId)?.Name ?? ""
            })?.ToList()
            ?? default;
        }

        #endregion 地址

        /// <summary>
        /// Builds create-or-update address DTOs in the same way, adding both customer code and
        /// customer name.
        /// </summary>
        public async Task<IList<CustomerAddrCreateOrUpdateDto>> GetCustomerAddressCreateOrUpdatesAsync(
         Expression<Func<CustomerAddressEntity, bool>> expression = null)
        {
            var query = _customerAddressDataAccess.QueryAsync();
            query = query.WhereIf(expression != null, expression);
            var addrs = (await query)?.ToList();
            // An empty result returns null.
            if (addrs?.Count <= 0)
                return default;

            var customerIds = addrs.Select(o => o.CustomerId).ToList();

            var query_cust = _customerDataAccess.QueryByExpressionAsync(o => customerIds.Contains(o.Id));

            var customers = await query_cust;

            // Code and name each scan the customer list and stay null when the customer is
            // missing. State is cast to int, while FromSource and SourceSysType are copied without
            // conversion.
            return addrs?.Select(c => new CustomerAddrCreateOrUpdateDto
            {
                Action = c.Action,
                Address = c.Address,
                CreateBy = c.CreateBy,
                CreateByName = c.CreateByName,
                CreateTime = c.CreateTime,
                CustomerId = c.CustomerId,
                CustomerCode = customers?.FirstOrDefault(o => o.Id == c.CustomerId)?.Code,
                CustomerName = customers?.FirstOrDefault(o => o.Id == c.CustomerId)?.Name,
                Default = c.Default,
                FromSource = c.FromSource,
                GaoDeAddress = c.GaoDeAddress,
                UserGaoDeAddress = c.UserGaoDeAddress,
                ID = c.ID,
                Latitude = c.Latitude,
                Longitude = c.Longitude,
                Location = c.Location,
                Receiver = c.Receiver,
                SourceSysType = c.SourceSysType,
                State = (int)c.State,
                Tel = c.Tel,
                UpdateBy = c.UpdateBy,
                UpdateByName = c.UpdateByName,
                UpdateTime = c.UpdateTime
            })?.ToList()
            ?? default;
        }
    }
}
