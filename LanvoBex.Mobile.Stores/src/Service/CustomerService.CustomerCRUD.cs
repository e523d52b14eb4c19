/*
 * Creates and updates a Cp-line customer in the local SQLite store, keeping the customer row and
 * its customer_cp_detail row in step under one shared id. CreateAsync and UpdateAsync each
 * validate the name and code, then do every lookup and write inside one
 * DbContext.RunInTransactionAsync callback. In the create path every check that throws
 * CaltaRo1Exception runs before the first insert. The create path draws its id from GenerateId,
 * and both paths can call CheckRegion to test the chosen region against the branch's business
 * scope. Child rows for the price set, employees, photos and addresses are tied to the customer
 * id; the update path replaces or reconciles them against the DTO lists.
 */
using EzPinyin;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerService
    {
        /// <summary>
        /// Creates one customer offline. The customer row and its cp detail row share one new id,
        /// and the price group link, employee links, photos and addresses are written with it.
        /// Every check throws CaltaRo1Exception, and all reads and writes run inside one transaction
        /// callback.
        /// </summary>
        public async Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto)
        {
            // The name must consist only of characters from the class in this pattern, which
            // covers the 一-龥 range, ASCII letters, digits, whitespace and a few punctuation marks;
            // "Store#1" fails because # is not in the class. A null Name makes Regex.IsMatch throw
            // ArgumentNullException instead of the business exception.
            if (!System.Text.RegularExpressions.Regex.IsMatch(dto.Name, "^[一-龥A-Za-z0-9-_*().（）\\s+]+$"))
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            // These two values are stamped on the customer, detail, employee, photo and address
            // rows created below, so all rows of one creation carry the same times.
            var createTime = DateTime.Now;
			var modifyTime = DateTime.Now;
            // Any group id sent by the caller is overwritten, so every customer created here is
            // stored with group 1 on both the customer and detail rows.
            dto.CustGroupId = 1;
            // Assigned inside the transaction callback and read after it completes to build the
            // result.
            long createCustId = 0;
            await DbContext.RunInTransactionAsync(context =>
            {
                // The branch must exist and be enabled; its CompanyId, DistributorId and
                // DistributorContractId are copied onto both new rows.
                var branch = context.GetEntity<BranchEntity>(dto.BranchId);
                if (null == branch)
                {
                    throw new CaltaRo1Exception($"户头{dto.BranchId}不存在");
                }
                else
                {
                    if (!branch.IsValid)
                        throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
                }
                // The contract is needed only for its OrgId, which goes onto the customer row; a
                // missing contract stops the creation.
                var distributorContract = context.GetEntity<DistributorContractEntity>(branch.DistributorContractId);
                if (null == distributorContract)
                {
                    throw new CaltaRo1Exception($"签约经销商{branch.DistributorContractId}不存在");
                }

                // 代码不是可输入项，手机端生成代码, 由于存在删除情况（生成旧的id），所以只能重试。 25.3.21 移到backTask 掉不再生成代码（联系方案），只做格式校验
                if (!dto.Code.IsNull())
                {
                    // Code is optional. When present it is trimmed first and must then be at least
                    // three characters drawn from letters, digits, dot, hyphen and underscore, so
                    // "AB" and "AB#1" are rejected and "AB-1" is accepted.
                    dto.Code = dto.Code.Trims();
                    if (!System.Text.RegularExpressions.Regex.IsMatch(dto.Code, "^[.\\-_A-Za-z0-9]{3,}$"))
                        throw new CaltaRo1Exception("代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！");
                }

                // A region id that is not in the local table is allowed only when the DTO carries
                // its own RegionFullName; the full path and name then come from the DTO instead of
                // the region row.
                var region = context.GetEntity<RegionEntity>(dto.RegionId);
                if (null == region && string.IsNullOrEmpty(dto.RegionFullName))
                    throw new CaltaRo1Exception($"行政区域{dto.RegionId}不存在");

                // The scope check runs only for a non-special branch with a positive SrcMdpId, no
                // special channel distributor and no free-text region name. In that case region
                // cannot be null, because a missing region with an empty RegionFullName already
                // threw above.
                if (!branch.IsSpecialDistributor && branch.SrcMdpId > 0 && dto.SpecChannelDistributorId <= 0 && string.IsNullOrEmpty(dto.RegionFullName))
                {
                    CheckRegion(context, branch.SrcMdpId, region.FullPath);
                }

                // The first photo of type 1 supplies the customer's PhotoUrl, PhotoKey and
                // PhotoId. With no such photo, or no photo list at all, those columns stay null.
                var customerPhoto = dto.CustomerPhotos?.FirstOrDefault(p => p.PhotoTypeId == 1);

                // Called inside the same transaction as the insert, so the maximum id read by
                // GenerateId and the new row written here belong to one unit of work.
                createCustId = GenerateId(context);

                // Type is set to 1, which is the filter GenerateId uses when it falls back to the
                // highest Id. The pinyin columns are filled from the name so that pinyin searches
                // on these columns can match the new customer.
                var customer = new CustomerEntity


                {
                    Id = createCustId,
                    Type = 1,
                    BussLineId = (long)BusinessLineEnum.Cp,
                    Name = dto.Name,
                    Code = dto.Code, // 后台会重新检查，并可能会生成 
                    StdCustId = dto.StdCustId,
                    Address = dto.Address,
                    Longitude = dto.Longitude,
                    Latitude = dto.Latitude,
                    IsWelnoto = dto.IsWelnoto,
                    BranchId = dto.BranchId,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    CustTypeId = dto.CustTypeId,
                    SourceSysType = dto.SourceSysType,
                    Contactor = dto.Contactor,
                    TelePhone = dto.Telephone,
                    RegionId = dto.RegionId,
                    CreateTime = createTime,
                    ModifyTime = modifyTime,
                    CustGroupId = dto.CustGroupId,
                    CompanyId = branch.CompanyId,
                    DistributorId = branch.DistributorId,
                    DistributorContractId = branch.DistributorContractId,
                    OrgId = distributorContract.OrgId,
                    IsValid = true,
                    State = EntityState.Added,
                    RegionFullPath = region?.FullPath ?? dto.RegionFullPath,
                    RegionFullName = region?.FullName ?? dto.RegionFullName,
                    PhotoUrl = customerPhoto?.PhotoPathUrl,
                    PhotoKey = customerPhoto?.PhotoKey,
                    PhotoId = customerPhoto?.Id,
                    PinyinFull = PinyinHelper.GetPinyin(dto.Name, string.Empty),
                    PinyinAbbr = PinyinHelper.GetInitial(dto.Name),
                    SaleLineId = dto.SaleLineId,
                    SaleLineName = dto.SaleLineName,
                };
                //新增客户时如果为永续客户 则设置为产品类客户
                if (customer.CustChannelTypeId == 1)
                {
                    // For channel type 1, IsTryAss is true when UnAssReason has non-blank text and
                    // false otherwise; other channel types leave IsTryAss at its default.
                    customer.IsTryAss = !string.IsNullOrWhiteSpace(dto.UnAssReason);
                }
                customer.SetLocalCreateState(true);

                //新增信息
                if (dto.PriceSetId > 0)
                {
                    // A price set link is written only for a positive PriceSetId, and it takes its
                    // company from appScaffold rather than from the branch. The detail row stores
                    // PriceSetId whatever its value.
                    context.Insert(new PriceSetCustomerRelEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = createCustId,
                        CompanyId = appScaffold.CompanyId,
                        PriceSetId = dto.PriceSetId,
                        IsValid = true,
                    });
                }
                // The detail row reuses createCustId as its own Id, which is what lets UpdateAsync
                // load both rows with the same key.
                var customerDetal = new CustomerCpDetailEntity
                {
                    Id = createCustId,
                    Name = dto.Name,
                    Code = dto.Code,
                    Contactor = dto.Contactor,
                    Telephone = dto.Telephone,
                    Address = dto.Address,
                    CustGroupId = dto.CustGroupId,
                    CustDefinedTypeId = dto.CustDefinedTypeId,
                    YdsCustId = dto.YdsCustId,
                    RefBranchId = dto.RefBranchId,
                    Remark = dto.Remark,
                    PriceSetId = dto.PriceSetId,
                    TakeArea = dto.TakeArea,
                    ParentCustId = dto.ParentCustId,
                    OilShelfNum = dto.OilShelfNum, // 油品货架数 
                    OilGroundPromotion = dto.OilGroundPromotion, // 油品地堆促销 
                    IndependentCheckstand = dto.IndependentCheckstand,
                    SaleLineId = dto.SaleLineId.GetValueOrDefault(), // 销售条线 
                    CustomerSystemId = dto.CustomerSystemId, // 客户系统 
                    DeliveryAddress = dto.DeliveryAddress, // 送货地址 
                    DeliveryContactor = dto.DeliveryContactor, // 送货联系人 
                    DeliveryTelephone = dto.DeliveryTelephone, // 送货联系电话 
                    OpenBankName = dto.OpenBankName, // 开户行 
                    BankNo = dto.BankNo, // 银行卡号 
                    TaxNo = dto.TaxNo, // 税号 
                    LicenseNo = dto.LicenseNo, // 营业执照号 
                    IsValetDelivery = dto.IsValetDelivery, // 是否代送商 
                    ProxyDeliveryCustomerId = dto.ProxyDeliveryCustomerId, // 代送对手客户 
                    CustIndustryId = dto.CustIndustryId, // 客户行业 
                    SpecChannelDistributorId = dto.SpecChannelDistributorId, // 渠道经销商 
                    AmapId = dto.AmapId,

                    Latitude = dto.Latitude,
                    Longitude = dto.Longitude,
                    IsWelnoto = dto.IsWelnoto,
                    RegionId = dto.RegionId,
                    BussLineId = dto.BussLineId,
                    CustTypeId = dto.CustTypeId,
                    StdCustId = dto.StdCustId,
                    SourceSysType = dto.SourceSysType,

                    BranchId = dto.BranchId,
                    CompanyId = branch.CompanyId,
                    DistributorId = branch.DistributorId,
                    DistributorContractId = branch.DistributorContractId,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    RegionFullPath = region?.FullPath ?? dto.RegionFullPath,
                    RegionFullName = region?.FullName ?? dto.RegionFullName,
                    StoreType = dto.StoreType,

                    UnAssReason = dto.UnAssReason,
                    UnAssRemark = dto.UnAssRemark,
                    StdCustInvestType = dto.StdCustInvestType,
                    StdCustFarmersMarketAttr = dto.StdCustFarmersMarketAttr,
                    CreateTime = createTime,
                    ModifyTime = modifyTime,
                    IsValid = true,
                    State = EntityState.Added,
                    Attribute1Code = dto.Attribute1,
                    Attribute2Code = dto.Attribute2,
                    UniqueId = Guid.NewGuid().ToString(),
                };
                //高德信息
                if (null != dto.AmapPoiCustomer)
                {
                    // The AMap POI fields are copied only when a POI object is supplied; a missing
                    // POI region id or status is stored as 0.
                    customerDetal.AmapPoiId = dto.AmapPoiCustomer.AmapId;
                    customerDetal.AmapPoiName = dto.AmapPoiCustomer.Name;
                    customerDetal.AmapPoiAddress = dto.AmapPoiCustomer.Address;
                    customerDetal.AmapPoiType = dto.AmapPoiCustomer.Type;
                    customerDetal.AmapPoiTypeCode = dto.AmapPoiCustomer.TypeCode;
                    customerDetal.AmapPoiRegionId = dto.AmapPoiCustomer.RegionId.GetValueOrDefault();
                    customerDetal.AmapPoiRegionFullName = dto.AmapPoiCustomer.RegionFullName;
                    customerDetal.AmapPoiRegionFullPath = dto.AmapPoiCustomer.RegionFullPath;
                    customerDetal.AmapPoiGeoHashCode = dto.AmapPoiCustomer.GeoHashCode;
                    customerDetal.AmapOperateType = dto.AmapOperateType;
                    customerDetal.AmapOriginStatus = dto.AmapPoiCustomer.Status.GetValueOrDefault();
                }
                customerDetal.SetLocalCreateState(true);
                //客户授信信息
                if (null != dto.CustomerCredit)
                {
                    // Credit settings are copied only when CustomerCredit is present; otherwise
                    // the detail row keeps the entity defaults for these columns.
                    customerDetal.CreditControlType = dto.CustomerCredit?.CreditControlType;// 授信控制类型
                    customerDetal.CreditControlTypeName = dto.CustomerCredit?.CreditControlTypeName;// 授信控制类型名称
                    customerDetal.CreditLimit = dto.CustomerCredit.CreditLimit;// 授信额度
                    customerDetal.SaleType = dto.CustomerCredit.SaleType; // 销售控制类型
                    customerDetal.SaleTypeName = dto.CustomerCredit.SaleTypeName; // 销售控制类型名称
                    customerDetal.AccountPeriodControlType = dto.CustomerCredit.AccountPeriodControlType; // 账期控制类型
                    customerDetal.AccountPeriodControlTypeName = dto.CustomerCredit.AccountPeriodControlTypeName; // 账期控制类型名称
                    customerDetal.AccountPeriodType = dto.CustomerCredit.AccountPeriodType; // 账期类型
                    customerDetal.AccountPeriodTypeName = dto.CustomerCredit.AccountPeriodTypeName; // 账期类型名称
                    customerDetal.DayOfRecivedLoan = dto.CustomerCredit.DayOfRecivedLoan; // 其缴货款日（天）
                    customerDetal.CreditRemark = dto.CustomerCredit.Remark;
                    customerDetal.RecTypeId = dto.CustomerCredit.RecTypeId; // 应收账款类型（快消）
                    customerDetal.BeginRecAmount = dto.CustomerCredit.BeginRecAmount; // 期初信用余额（快消）
                    customerDetal.CurrentRecAmount = dto.CustomerCredit.CurrentRecAmount; // 授信余额（快消）
                    customerDetal.CurrId = dto.CustomerCredit.CurrId; // 客户授信币种 （快消）
                }
                // Both rows are inserted after they are fully built and after the optional
                // price-set link.
                context.Insert(customer);
                context.Insert(customerDetal);

                //联系人信息
                var employeeRels = dto.CustomerEmployeesRels.Select(r => new CustomerEmployeeRelEntity()
                {
                    Id = Snowflake.GetInstance().Next(),
                    CustId = createCustId,
                    EmpId = r.EmpId,
                    IsDefault = r.IsDefault,
                    ProductLineId = r.ProductLineId,
                    Remark = r.Remark,
                    IsDeleted = false,
                    IsValid = r.IsValid,
                    CreateTime = createTime,
                    ModifyTime = modifyTime,
                }.SetLocalCreateState(false));
                //照片
                var photoEnties = dto.CustomerPhotos.Select(r => new CustomerPhotoEntity
                {
                    Id = Snowflake.GetInstance().Next(),
                    CustId = createCustId,
                    KeySrcType = r.KeySrcType,
                    PhotoName = r.PhotoName,
                    PhotoTypeId = r.PhotoTypeId,
                    PhotoUrl = r.PhotoUrl,
                    PhotoKey = r.PhotoKey,
                    CreateTime = createTime,
                    ModifyTime = modifyTime,
                }.SetLocalCreateState(true));
                // The Select calls here are deferred. Entities and their Snowflake ids are only
                // built when InsertAll enumerates them below. The employee and photo lists are not
                // null-checked, so both must be non-null.
                var addressEntities = dto.CustAddress?.Select(item =>
                {
                    // Each new address uses one Snowflake value as both Id and LocalId, and starts
                    // as Added with UploadState NotUpload.
                    var id = Snowflake.GetInstance().Next();
                    return new CustomerAddressEntity
                    {
                        Id = id,
                        LocalId = id,
                        CustId = createCustId,
                        Telephone = item.Telephone,
                        Address = item.Address,
                        AddressType = (int)item.AddressType,
                        Contactor = item.Contactor,
                        IsValid = true,
                        State = EntityState.Added,
                        UploadState = UploadedState.NotUpload,
                        RegionId = item.RegionId,
                        CreateTime = createTime,
                        ModifyTime = modifyTime,
                    };
                });
                // The three child sets are written after the customer and detail rows, so each of
                // them refers to a customer id already inserted in this transaction.
                context.InsertAll(employeeRels, false);
                context.InsertAll(photoEnties, false);
                // CustAddress may be null, in which case no address rows are written.
                if (addressEntities != null)
                    context.InsertAll(addressEntities, false);
            });

            // The result echoes the DTO after the transaction completes. Code is the trimmed value
            // when one was given.
            return new CreateCustomerResultDto
            {
                Id = createCustId,
                Code = dto.Code,
                Name = dto.Name,
                Latitude = dto.Latitude,
                Longitude = dto.Longitude,
                CompBranchId = dto.BranchId,
            };
        }

        /// <summary>
        /// The region path is split on "/" and turned into every prefix, so "10/20/30" gives "10",
        /// "10/20" and "10/20/30". The count query asks how many distinct CountryId values in
        /// mdp_cust_biz_scope for this srcMdpId join a region whose FullPath is one of those
        /// prefixes. The region therefore passes if it or any ancestor is in scope, and a count of
        /// zero throws.
        /// </summary>
        private void CheckRegion(SQLite.SQLiteConnection context, long srcMdpId, string regionFullPath)
        {
            var regionPaths = regionFullPath.Split("/").ToList();
            List<object> fullPaths = new List<object>();
            for (int i = 0; i < regionPaths.Count; i++)
            {
                if (i == 0)
                {
                    fullPaths.Add(regionPaths[i]);
                }
                else
                {
                    // Each prefix extends the one before it: for i=2, with prefixes ["10",
                    // "10/20"], this adds "10/20/30".
                    fullPaths.Add(fullPaths[i - 1]?.ToString() + "/" + regionPaths[i]);
                }
            }
            var mdp = "mdp";
            var region = "region";
            // One "?" is emitted per prefix for the IN list, followed by the last "?" for
            // CustMdpId.
            var regionCountSql = $"select Count(DISTINCT({mdp}.CountryId)) from mdp_cust_biz_scope as {mdp}  " +
               $"inner join region as {region} on {mdp}.CountryId={region}.Id  " +
               $"where  {region}.FullPath in ({string.Join(",", fullPaths.Select(r => "?"))}) and {mdp}.CustMdpId = ? ";
            // srcMdpId is appended after the prefixes so its position matches the final
            // placeholder in the SQL.
            fullPaths.Add(srcMdpId);
            // A region outside every scope row for this srcMdpId yields 0 here.
            var regionCount = context.ExecuteScalar<long>(regionCountSql, fullPaths.ToArray());
            if (regionCount <= 0)
            {
                throw new CaltaRo1Exception("行政区域不在合作范围");
            }
        }

        //更新 
        public async Task<CreateCustomerResultDto> UpdateAsync(CustomerCpCreateDto dto)
        {
            // The name and code rules are the same as in CreateAsync, but here they run before the
            // transaction opens.
            if (!System.Text.RegularExpressions.Regex.IsMatch(dto.Name, "^[一-龥A-Za-z0-9-_*().（）\\s+]+$"))
            {
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            }
            if (!dto.Code.IsNull())
            {
                dto.Code = dto.Code.Trims();
                if (!System.Text.RegularExpressions.Regex.IsMatch(dto.Code, "^[.\\-_A-Za-z0-9]{3,}$"))
                    throw new CaltaRo1Exception("代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！");
            }

            await DbContext.RunInTransactionAsync(context =>
            {
                // The branch checks are the same as in creation. Unlike creation, there is no
                // distributor contract lookup, and the customer's company, distributor and org
                // columns are left unchanged.
                var branch = context.GetEntity<BranchEntity>(dto.BranchId);
                if (null == branch)
                {
                    throw new CaltaRo1Exception($"户头{dto.BranchId}不存在");
                }
                else
                {
                    if (!branch.IsValid)
                        throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
                }

                // The scope check runs only when the region is found locally. With an unknown
                // region id the check is skipped, and the DTO's own region path and name are
                // stored.
                var region = context.GetEntity<RegionEntity>(dto.RegionId);
                if (null != region)
                {
                    if (!branch.IsSpecialDistributor && branch.SrcMdpId > 0 && dto.SpecChannelDistributorId <= 0 && string.IsNullOrEmpty(dto.RegionFullName))
                    {
                        CheckRegion(context, branch.SrcMdpId, region.FullPath);
                    }
                }

                var customerId = dto.Id;
                // The customer row and its detail row share this id, and both must already exist
                // locally.
                var customer = context.Find<CustomerEntity>(customerId);
                if (customer == null)
                {
                    throw new CaltaRo1Exception("客户不存在");
                }
                var customerCpDetail = context.Find<CustomerCpDetailEntity>(customerId);
                if (customerCpDetail == null)
                {
                    throw new CaltaRo1Exception("客户详情信息不存在");
                }
                // A coordinate change is allowed once per calendar month. It throws when the
                // system parameter is not "1", the last change falls in the same year and month as
                // today, and LocationChanged is set. A change made earlier this month blocks a
                // second one; a change made last month does not.
                if (DetectGeolocationChange(customerCpDetail, dto.Latitude, dto.Longitude))
                {
                    var sysParams = context.GetEntity<SysParamEntity>(t => t.KeyName == "DisableLatitudeAndlongitudeModifyCheck");
                    if (sysParams?.KeyValue != "1" && customerCpDetail.LastModifyLocationTime.ToString("yyyyMM") == DateTime.Today.ToString("yyyyMM") && customerCpDetail.LocationChanged)
                    {
                        throw new CaltaRo1Exception("定位每个自然月只支持修改一次");
                    }
                    // Both rows get the new coordinates. The detail row records the time and sets
                    // LocationChanged, which arms the monthly check for the next edit.
                    customerCpDetail.Longitude = dto.Longitude;
                    customerCpDetail.Latitude = dto.Latitude;
                    customer.Longitude = dto.Longitude;
                    customer.Latitude = dto.Latitude;
                    customerCpDetail.LastModifyLocationTime = DateTime.Now;
                    customerCpDetail.LocationChanged = true;
                }
                //客户价格组
                context.Execute("delete from price_set_customer_rel where CustomerId = ? ", customerId);
                // Links for this customer are deleted every time, so a PriceSetId of 0 or less
                // leaves the customer with no price set link.
                if (dto.PriceSetId > 0)
                {
                    context.Insert(new PriceSetCustomerRelEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = customerId,
                        CompanyId = appScaffold.CompanyId,
                        PriceSetId = dto.PriceSetId,
                        IsValid = true,
                    });
                }
                // As in creation, the first type-1 photo drives the customer's photo columns; with
                // none, those columns are cleared to null.
                var customerPhoto = dto.CustomerPhotos?.FirstOrDefault(p => p.PhotoTypeId == 1);
                customer.Id = customerId;
                customer.Name = dto.Name;
                customer.Code = dto.Code;
                customer.StdCustId = dto.StdCustId;
                customer.Address = dto.Address;
                customer.IsWelnoto = dto.IsWelnoto;
                customer.BranchId = dto.BranchId;
                customer.CustChannelTypeId = dto.CustChannelTypeId;
                customer.CustTypeId = dto.CustTypeId;
                customer.BussLineId = dto.BussLineId;
                customer.SourceSysType = dto.SourceSysType;
                customer.Contactor = dto.Contactor;
                customer.TelePhone = dto.Telephone;
                customer.RegionId = dto.RegionId;
                customer.RegionFullName = region?.FullName ?? dto.RegionFullName;
                customer.RegionFullPath = region?.FullPath ?? dto.RegionFullPath;
                customer.PhotoId = customerPhoto?.Id;
                customer.PhotoKey = customerPhoto?.PhotoKey;
                customer.PhotoUrl = customerPhoto?.PhotoPath;
                customer.PinyinFull = PinyinHelper.GetPinyin(dto.Name, string.Empty);
                customer.PinyinAbbr = PinyinHelper.GetInitial(dto.Name);
                customer.AMapPoiId = dto.AMapPoiId;
                //如果选择的是永续客户，则根据UnAssReason判断该客户的IsTryAss（是否永续客户）属性
                if (customer.CustChannelTypeId == 1)
                {
                    customer.IsTryAss = !string.IsNullOrWhiteSpace(dto.UnAssReason);
                }
                //如果客户是自动生成，高德完成信息字段设置为True
                if (customer.IsAutoCreateFromAmap == true && customer.IsAmapCompleted == false)
                {
                    customer.IsAmapCompleted = true;
                }
                // The assignments after this call are still saved, because Update below writes the
                // whole object.
                customer.SetLocalUpdateState();
                customer.SaleLineId = dto.SaleLineId;
                customer.SaleLineName = dto.SaleLineName;
                customer.StdCustInvestType = dto.StdCustInvestType;// 标准门店投资类型
                customer.StdCustFarmersMarketAttr = dto.StdCustFarmersMarketAttr;// 标准门店农批属性
                context.Update(customer);

                //customer_cp_detail
                customerCpDetail.Name = dto.Name;
                customerCpDetail.Code = dto.Code;
                customerCpDetail.StdCustId = dto.StdCustId;
                customerCpDetail.Address = dto.Address;
                customerCpDetail.IsWelnoto = dto.IsWelnoto;
                customerCpDetail.BranchId = dto.BranchId;
                customerCpDetail.CustChannelTypeId = dto.CustChannelTypeId;
                customerCpDetail.CustTypeId = dto.CustTypeId;
                customerCpDetail.StoreType = dto.StoreType;
                customerCpDetail.BussLineId = dto.BussLineId;
                customerCpDetail.SourceSysType = dto.SourceSysType;
                customerCpDetail.Contactor = dto.Contactor;
                customerCpDetail.Telephone = dto.Telephone;
                customerCpDetail.RegionId = dto.RegionId;
                customerCpDetail.RegionFullPath = region?.FullPath ?? dto.RegionFullPath;
                customerCpDetail.RegionFullName = region?.FullName ?? dto.RegionFullName;
                customerCpDetail.Attribute1Code = dto.Attribute1;
                customerCpDetail.Attribute2Code = dto.Attribute2;
                customerCpDetail.CustGroupId = dto.CustGroupId;
                customerCpDetail.CustDefinedTypeId = dto.CustDefinedTypeId;
                customerCpDetail.YdsCustId = dto.YdsCustId;
                customerCpDetail.RefBranchId = dto.RefBranchId;
                customerCpDetail.Remark = dto.Remark;
                customerCpDetail.PriceSetId = dto.PriceSetId;
                customerCpDetail.TakeArea = dto.TakeArea;
                customerCpDetail.ParentCustId = dto.ParentCustId;
                customerCpDetail.OilShelfNum = dto.OilShelfNum;
                customerCpDetail.OilGroundPromotion = dto.OilGroundPromotion;
                customerCpDetail.IndependentCheckstand = dto.IndependentCheckstand;
                customerCpDetail.SaleLineId = dto.SaleLineId.GetValueOrDefault();
                customerCpDetail.CustomerSystemId = dto.CustomerSystemId;
                customerCpDetail.DeliveryAddress = dto.DeliveryAddress;
                customerCpDetail.DeliveryContactor = dto.DeliveryContactor;
                customerCpDetail.DeliveryTelephone = dto.DeliveryTelephone;
                customerCpDetail.OpenBankName = dto.OpenBankName;
                customerCpDetail.BankNo = dto.BankNo;
                customerCpDetail.TaxNo = dto.TaxNo;
                customerCpDetail.LicenseNo = dto.LicenseNo;
                customerCpDetail.IsValetDelivery = dto.IsValetDelivery;
                customerCpDetail.ProxyDeliveryCustomerId = dto.ProxyDeliveryCustomerId;
                customerCpDetail.CustIndustryId = dto.CustIndustryId;
                customerCpDetail.SpecChannelDistributorId = dto.SpecChannelDistributorId;
                customerCpDetail.AmapId = dto.AmapId;
                customerCpDetail.StdCustInvestType = dto.StdCustInvestType;// 标准门店投资类型
                customerCpDetail.StdCustFarmersMarketAttr = dto.StdCustFarmersMarketAttr;// 标准门店农批属性
                customerCpDetail.SetLocalUpdateState();
                context.Update(customerCpDetail);
                //customer_employee_rel

                var employeeRel = context.Table<CustomerEmployeeRelEntity>().Where(r => r.CustId == customerId).ToList();
                // Existing employee links are removed and rebuilt from the DTO list. That list
                // must not be null, because ForEach is called on it directly.
                employeeRel.ForEach(item =>
                {
                    context.Delete<CustomerEmployeeRelEntity>(item.Id);
                });
                dto.CustomerEmployeesRels.ForEach(item =>
                {
                    var entity = new CustomerEmployeeRelEntity()
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustId = item.CustId,
                        EmpId = item.EmpId,
                        IsDefault = item.IsDefault,
                        ProductLineId = item.ProductLineId,
                        Remark = item.Remark,
                        IsDeleted = false,
                        IsValid = item.IsValid,
                    };
                    entity.SetLocalCreateState(false); // 先同步新增，否则会导致数据被污染，联系人process会在Sync.UpdateAsync时删除。

                    context.Insert(entity);
                });

                //customer_photos
                var customerPhotos = context.Table<CustomerPhotoEntity>().Where(r => r.CustId == customerId).ToList();
                // Photos are replaced the same way; a null photo list leaves the customer with no
                // photo rows.
                customerPhotos.ForEach(item =>
                {
                    context.Delete<CustomerPhotoEntity>(item.Id);
                });
                dto.CustomerPhotos?.ForEach(item =>
                {
                    var entity = new CustomerPhotoEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustId = item.CustId,
                        KeySrcType = item.KeySrcType,
                        PhotoKey = item.PhotoKey,
                        PhotoName = item.PhotoName,
                        PhotoTypeId = item.PhotoTypeId,
                        PhotoUrl = item.PhotoPath,
                        Remark = dto.Remark
                    };
                    entity.SetLocalCreateState(true);
                    context.Insert(entity);
                });

                //customer_address
                {
                    // 检查新增的是否在本地被删除，如果存在则从db中移除，并从dto列表中移除处理完成的数据
                    var ids = dto.CustAddress?.Where(t => t.Id > 0).Select(t => t.Id) ?? Enumerable.Empty<long>();
                    // Addresses are reconciled rather than replaced. ids holds the DTO addresses
                    // that already have an id, and exists holds every local address of this
                    // customer.
                    var exists = context.Table<CustomerAddressEntity>().Where(t => t.CustId == customer.Id).ToList();
                    // Addresses that were never uploaded (still Added) and that the DTO dropped
                    // are deleted outright, because the server has no copy of them to remove.
                    var disk = exists.Where(t => !ids.Contains(t.Id) && t.State == EntityState.Added)?.Select(t => t.Id).ToList();
                    if (disk?.Count > 0)
                    {
                        disk.ForEach(id => context.Delete<CustomerAddressEntity>(id));
                    }

                    // 更新数据，处理修改标志，及上次同步时间。
                    // 1. 检查本地库中被删除的数据，将本地未同步的修改为同步状态，已同步的修为修改状态
                    var db = exists.Where(t => !ids.Contains(t.Id) && t.State != EntityState.Added).ToList();
                    // Addresses already synced that the DTO dropped are kept but marked invalid,
                    // Modified and NotUpload, so the removal is sent on the next upload. For
                    // example, with local A (Added), B and C (both Unchanged) and a DTO holding
                    // only C, A is deleted, B is soft-deleted and C is updated.
                    db.ForEach(item =>
                    {
                        item.IsValid = false;
                        item.State = EntityState.Modified;
                        item.UploadState = UploadedState.NotUpload;
                    });
                    if (db?.Count > 0)
                    {
                        context.UpdateAll(db, false);
                    }

                    //2. 检查本地库中的数据，如果Id>0且存在则更新，不存在则新增，如果 Id==0则保存
                    dto.CustAddress?.ForEach(item =>
                    {
                        // An address with id 0 is new. It gets a Snowflake id, which is also
                        // written back into the DTO item, and is stored as Added.
                        if (item.Id == 0)
                        {
                            item.Id = Snowflake.GetInstance().Next();
                            var entity = new CustomerAddressEntity
                            {
                                Id = item.Id,
                                LocalId = item.Id,
                                CustId = customer.Id,
                                Telephone = item.Telephone,
                                Address = item.Address,
                                RegionId = item.RegionId,
                                AddressType = (int)item.AddressType,
                                Contactor = item.Contactor,
                                State = EntityState.Added,
                                UploadState = UploadedState.NotUpload,
                                ModifyTime = customer.ModifyTime,
                                CreateTime = customer.ModifyTime,
                                IsValid = true,
                            };
                            context.InsertOrReplace(entity);
                        }
                        else
                        {
                            // A DTO id that is not found locally is created as an Added row
                            // keeping that id; a row that is found is edited in place.
                            var entity = exists.FirstOrDefault(t => t.Id == item.Id);
                            if (null == entity)
                                entity = new CustomerAddressEntity
                                {
                                    Id = item.Id,
                                    LocalId = item.Id,
                                    CustId = customer.Id,
                                    State = EntityState.Added,
                                    CreateTime = customer.ModifyTime,
                                };

                            entity.Telephone = item.Telephone;
                            entity.Address = item.Address;
                            entity.AddressType = (int)item.AddressType;
                            entity.Contactor = item.Contactor;
                            // Only an Unchanged row moves to Modified. An Added row stays Added,
                            // so it is still uploaded as a new address.
                            if (entity.State == EntityState.Unchanged)
                            {
                                entity.State = EntityState.Modified;
                            }

                            entity.UploadState = UploadedState.NotUpload;
                            entity.ModifyTime = customer.ModifyTime;
                            entity.IsValid = true;
                            context.InsertOrReplace(entity);
                        }
                    });
                }
            });
            // The update returns an empty result object, so callers get no id or code back from
            // it.
            return new CreateCustomerResultDto { };
        }
    }
}
