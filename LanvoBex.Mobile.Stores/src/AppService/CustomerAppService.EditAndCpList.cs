/*
 * Edits a locally stored chain-store customer and pages the CP customer list, both through the
 * shared SQLite context. EditCustomer checks the name, then does all its work in one transaction.
 * It normalizes and checks the DTO with ProcessFbCustomerInfo, turns it into an entity package
 * with Convert2FbEntityPackageAsync, and loads the stored package. It then keeps the stored sync
 * and read-only fields, updates the customer and detail rows, and replaces every child row set by
 * deleting the stored rows and inserting the new ones with fresh Snowflake ids.
 * QueryCpCustomerListAsync either returns an empty page at once or hands the query to the customer
 * service.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Models;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户相关的方法
    /// </summary>
    public partial class CustomerAppService
    {
        /// <summary>
        /// 编辑客户
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id">客户Id</param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<CreateCustomerResultDto> EditCustomer(CustomerDetailDto updateDto, long id)
        {
            // The pattern is anchored at both ends, so every character of Name must fall in the
            // class, and its trailing + makes an empty name fail. Regex.IsMatch throws
            // ArgumentNullException for a null Name, so a null never reaches the transaction.
            if (!Regex.IsMatch(updateDto.Name, @"^[一-龥A-Za-z0-9-_*().（）\s+]+$"))
            {
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            }

            // The id argument overrides any Id in the DTO. Conversion copies it into Customer.Id
            // and into CustId on each distributor relation row.
            updateDto.Id = id;
            // This is only assigned at the end of the transaction callback. If the stored customer
            // isn't found, the callback returns early and EditCustomer returns null instead of
            // throwing.
            CreateCustomerResultDto resultDto = null;
            // ProcessFbCustomerInfo and the branch checks in conversion run inside this callback,
            // but before the first delete or insert. A failing check therefore throws before this
            // call has written anything.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // This mutates updateDto. It trims Code, may add a mailing contact and sets
                // DalviTorClass and IsDalviTorCust. It must run before Convert2FbEntityPackageAsync,
                // which reads IsDalviTorCust.Value and turns every contact, including the added one,
                // into an address row.
                ProcessFbCustomerInfo(conn, updateDto);
                // 组装要编辑的门店
                var packages = Convert2FbEntityPackageAsync(conn, updateDto);
                // The package id is the key passed to CustomerHelper.GetFbEntityPackage below to
                // load the stored rows.
                packages.Id = updateDto.Id;
                // 查询要编辑的门店的信息
                var existCustomers = CustomerHelper.GetFbEntityPackage(conn, new List<long>
                    {
                        packages.Id
                    });
                // Only the first stored package is used, even if the lookup returns several.
                var existCustomer = existCustomers?.FirstOrDefault();
                // Returning here skips every write. The caller's updateDto has still been changed
                // by ProcessFbCustomerInfo: Code is trimmed and a mailing contact may have been
                // added.
                if (existCustomer?.Customer == null)
                    return;

                //清空原来的关联关系
                conn.Execute("delete from price_set_customer_rel where CustomerId = ? ", updateDto.Id);
                //创建关联关系
                if (updateDto.PriceSetId > 0)
                {
                    // The delete above always runs, so a PriceSetId of 0 or less leaves the
                    // customer with no price-set row. A positive one gets exactly one new row with
                    // a fresh Snowflake id and the app's CompanyId.
                    conn.Insert(new PriceSetCustomerRelEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = updateDto.Id,
                        CompanyId = appScaffold.CompanyId,
                        PriceSetId = updateDto.PriceSetId,
                        IsValid = true,
                    });
                }

                // 检测经纬度是否修改
                if (DetectGeolocationChange(existCustomer.CustomerDetail, updateDto.CustomerExt.Latitude,
                        updateDto.CustomerExt.Longitude))
                {
                    // Both rows already carry the DTO coordinates from conversion. LocationChanged
                    // only becomes true when a change is detected.
                    packages.Customer.Latitude = updateDto.CustomerExt.Latitude;
                    packages.Customer.Longitude = updateDto.CustomerExt.Longitude;

                    packages.CustomerDetail.Latitude = updateDto.CustomerExt.Latitude;
                    packages.CustomerDetail.Longitude = updateDto.CustomerExt.Longitude;
                    packages.CustomerDetail.LocationChanged = true;
                }

                // The converted entities are built fresh from the DTO, so these fields would
                // otherwise hold defaults. Copying them from the stored rows keeps the creation
                // time and sync bookkeeping before SetLocalUpdateState runs below.
                packages.Customer.State = existCustomer.Customer.State;
                packages.Customer.CreateTime = existCustomer.Customer.CreateTime;
                packages.Customer.UploadState = existCustomer.Customer.UploadState;
                packages.Customer.LocalId = existCustomer.Customer.LocalId;

                // The detail row needs the same bookkeeping copied from its stored counterpart,
                // for the same reason as the customer row.
                packages.CustomerDetail.State = existCustomer.CustomerDetail.State;
                packages.CustomerDetail.CreateTime = existCustomer.CustomerDetail.CreateTime;
                packages.CustomerDetail.UploadState = existCustomer.CustomerDetail.UploadState;
                packages.CustomerDetail.LocalId = existCustomer.CustomerDetail.LocalId;
                // What the detail reader reads from the row and the edit form doesn't send.
                packages.CustomerDetail.UniqueId = existCustomer.CustomerDetail.UniqueId;
                packages.CustomerDetail.StdCustId = existCustomer.CustomerDetail.StdCustId;
                packages.CustomerDetail.IsDistribution = existCustomer.CustomerDetail.IsDistribution;
                packages.CustomerDetail.CustomerLable = existCustomer.CustomerDetail.CustomerLable;
                packages.CustomerDetail.CustomerLableName = existCustomer.CustomerDetail.CustomerLableName;
                packages.CustomerDetail.DisabledReason = existCustomer.CustomerDetail.DisabledReason;
                packages.CustomerDetail.DisabledTime = existCustomer.CustomerDetail.DisabledTime;
                packages.CustomerDetail.OtherReason = existCustomer.CustomerDetail.OtherReason;
                packages.CustomerDetail.SaleType = existCustomer.CustomerDetail.SaleType;

                // 修改客户信息
                packages.Customer.SetLocalUpdateState();
                // sqlite-net's Update writes every mapped column by primary key. Any column not
                // filled during conversion or copied above is overwritten with the new entity's
                // value. If no row has that key, nothing changes.
                conn.Update(packages.Customer);
                // 客户详情
                packages.CustomerDetail.SetLocalUpdateState();
                // The detail row follows the same full-row rule. Its Latitude, Longitude and
                // LocationChanged values are the ones settled by the geolocation check above.
                conn.Update(packages.CustomerDetail);

                // 客户图片
                existCustomer.CustomerPhotos?.ForEach(photo =>
                {
                    // Photos are replaced wholesale. Every stored photo row is deleted by id
                    // whether or not the DTO still lists it.
                    conn.Delete<CustomerPhotoEntity>(photo.Id);
                });
                packages.CustomerPhotos?.ForEach(item =>
                {
                    // The DTO's photo id, copied during conversion, is discarded here. A fresh
                    // Snowflake id keeps the new row from colliding with the rows just deleted.
                    item.Id = Snowflake.GetInstance().Next();
                    // Photos, consumers, distributor relations and addresses pass true here.
                    // Employee relations below pass false.
                    item.SetLocalCreateState(true);
                    conn.Insert(item);
                });

                // 客户消费者
                existCustomer.CustomerConsumers?.ForEach(consumer =>
                {
                    // Consumer rows are replaced the same way: all stored ones are deleted first.
                    conn.Delete<CustomerConsumerEntity>(consumer.Id);
                });
                packages.CustomerConsumers?.ForEach(item =>
                {
                    // A new id is taken for each consumer row in list order. The ids from the form
                    // are not kept.
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(true);
                    conn.Insert(item);
                });

                // 员工
                existCustomer.CustomerEmployeeRels?.ForEach(employee =>
                {
                    // All stored employee relations are removed before the new set is written. A
                    // DTO with no employee list therefore leaves the customer with none.
                    conn.Delete<CustomerEmployeeRelEntity>(employee.Id);
                });
                packages.CustomerEmployeeRels?.ForEach(item =>
                {
                    item.Id = Snowflake.GetInstance().Next();
                    // This is the only child set created with SetLocalCreateState(false).
                    item.SetLocalCreateState(false);
                    conn.Insert(item);
                });

                // 渠道商
                existCustomer.CustomerDalviTorCustomerRels.ForEach(item =>
                {
                    // Every stored distributor relation row is deleted by its id before the new
                    // set is inserted.
                    conn.Delete<CustomerDalviTorCustomerRelEntity>(item.Id);
                });
                packages.CustomerDalviTorCustomerRels?.ForEach(item =>
                {
                    // Each new relation row carries CustId = updateDto.Id from conversion and gets
                    // a fresh Snowflake id here.
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(true);
                    conn.Insert(item);
                });

                // 客户地址
                existCustomer.CustomerAddresses?.ForEach(item =>
                {
                    // Stored address rows are deleted before the contacts are inserted again. The
                    // new set includes any mailing contact added by ProcessFbCustomerInfo.
                    conn.Delete<CustomerAddressEntity>(item.Id);
                });
                packages.CustomerAddresses?.ForEach(item =>
                {
                    // Each address row, including the auto-added mailing copy whose Id was never
                    // set, gets a new Snowflake id.
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(true);
                    // One row is inserted per contact. With a primary contact only, two rows end
                    // up stored: the primary and its mailing copy.
                    conn.Insert(item);
                });

                // The result is built only after every write succeeded. Code here is the trimmed
                // value set by ProcessFbCustomerInfo.
                resultDto = new CreateCustomerResultDto
                {
                    Id = updateDto.Id,
                    Name = updateDto.Name,
                    Code = updateDto.Code
                };
            });

            // The result is null when the stored customer wasn't found. Otherwise it carries the
            // id, name and trimmed code.
            return resultDto;
        }

        // 处理门店信息
        private void ProcessFbCustomerInfo(SQLiteConnection connect, CustomerDetailDto updateDto)
        {

            // Code is optional. When present it is trimmed first, so surrounding spaces don't fail
            // the check.
            if (!updateDto.Code.IsNull())
            {
                updateDto.Code = updateDto.Code.Trims();
                // Code must be at least three characters, each a letter, digit, dot, hyphen or
                // underscore. For example, "A1" fails on length, "A 1" fails on the space, and
                // "A-01" passes.
                if (!Regex.IsMatch(updateDto.Code, @"^[.\-_A-Za-z0-9]{3,}$"))
                {
                    throw new CaltaRo1Exception("代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！");
                }
            }

            // Customer的地址始终等于门店地址
            var ctm = updateDto.CustContact.FirstOrDefault(c => c.AddrTypeId == CustContactType.StorePrimary);
            // A store primary contact is required. It supplies the customer's address, contact,
            // phone and region during conversion.
            if (ctm == null)
            {
                throw new CaltaRo1Exception("门店地址不能为空");
            }

            // 自动增加地址数据
            if (!updateDto.CustContact.Any(c => c.AddrTypeId == CustContactType.StoreMailing))
            {
                // The mailing contact copies the primary one field by field but leaves Id unset.
                // Because it is appended to the caller's list, calling this again on the same DTO
                // won't add a second copy.
                updateDto.CustContact.Add(new Data.Shared.Customer.Custcontact
                {
                    Address = ctm.Address,
                    AddrTypeId = CustContactType.StoreMailing,
                    CityName = ctm.CityName,
                    ContactTel = ctm.ContactTel,
                    CountyName = ctm.CountyName,
                    CustContactor = ctm.CustContactor,
                    CustId = ctm.CustId,
                    FullRegionId = ctm.FullRegionId,
                    FullRegionName = ctm.FullRegionName,
                    ProvinceName = ctm.ProvinceName,
                    RegionId = ctm.RegionId,
                });
            }

            // DalviTorClass is always NormalFb here, so IsDalviTorCust is always false after this
            // method. Conversion depends on that, because it reads IsDalviTorCust.Value.
            var dalviTorClass = DalviTorClassEnum.NormalFb;
            // The enum value is cast to the DalviTor type that CustomerExt stores.
            updateDto.CustomerExt.DalviTorClass = (DalviTor)dalviTorClass;
            if (dalviTorClass == DalviTorClassEnum.NormalFb)
            {
                updateDto.CustomerExt.IsDalviTorCust = false;
            }

            // 验证门店地址的省
            var fullRegionId = updateDto?.CustContact?.FirstOrDefault(c => c.AddrTypeId == CustContactType.StorePrimary)?.RegionId;
            // A RegionId of 0 on the primary contact means no region was chosen. This check runs
            // after the mailing copy was added, so the throw comes after the DTO has been changed.
            if (fullRegionId == 0)
            {
                throw new CaltaRo1Exception("请选择行政区域");
            }
        }

        /// <summary>
        /// 转换为实体类
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private FbEntityPackage Convert2FbEntityPackageAsync(SQLiteConnection connect, CustomerDetailDto dto)
        {
            // A null DTO yields a null package. EditCustomer never passes one, because it reads
            // updateDto first.
            if (dto == null)
            {
                return null;
            }

            // Only the first store primary contact is used for the customer row's address,
            // contact, phone and region fields.
            var so = dto.CustContact?.FirstOrDefault(c => c.AddrTypeId == CustContactType.StorePrimary);
            // The first photo of type Logo supplies the customer's PhotoId, PhotoKey and PhotoUrl.
            // With no logo these stay null.
            var logo = dto.CustomerPhotos?.FirstOrDefault(c => c.PhotoTypeId == (int)CustomerPhotoType.Logo);
            // Type, BussLineId and SourceSysType on the customer row are fixed values, while the
            // detail row takes BussLineId and SourceSysTypeId from the DTO. PinyinFull joins full
            // pinyin with no separator and PinyinAbbr holds the initials. Every photo gets
            // KeySrcType "S3". CustRelSrcInfo is always serialized, so a null becomes the JSON
            // text "null", while a null CustSalesEmployee stays null. Child lists stay null when
            // their DTO lists are null, which the ?.ForEach calls in EditCustomer skip.
            var result = new FbEntityPackage
            {
                Customer = new CustomerEntity
                {
                    Id = dto.Id,
                    Type = (int)CompanyTypeEnum.CP,
                    CompanyId = dto.CompanyId,
                    DistributorContractId = dto.DistributorContractId,
                    DistributorId = dto.DistributorId,
                    BranchId = dto.CompBranchId,
                    IsWelnoto = dto.IsWelnoto,
                    Name = dto.Name,
                    Code = dto.Code,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    CustTypeId = dto.CustTypeId,
                    BussLineId = (long)BusinessLineEnum.Fb,
                    SourceSysType = (int)CustomerSourceTypeEnum.GartedorMobile,
                    Address = so?.Address,
                    Contactor = so?.CustContactor,
                    TelePhone = so?.ContactTel,
                    RegionId = so?.RegionId ?? 0,
                    Longitude = dto.CustomerExt.Longitude,
                    Latitude = dto.CustomerExt.Latitude,
                    DalviTorClass = (int?)dto.CustomerExt.DalviTorClass,
                    IsDalviTorCust = dto.CustomerExt.IsDalviTorCust.Value,
                    RegionFullName = so.FullRegionName,
                    RegionFullPath = so.FullRegionId,
                    PinCode = dto.CustomerExt.PinCode,
                    CustSmallTypeId = dto.CustSmallTypeId ?? 0,
                    CustTinyTypeId = dto.CustTinyTypeId ?? 0,
                    IsImageStore = dto.CustomerExt.IsImageStore,
                    IsChain = dto.CustomerExt.IsChain,
                    ChainId = dto.CustomerExt.ChainId,
                    ChainName = dto.CustomerExt.ChainName,
                    MarketId = dto.CustomerExt.MarketId,
                    PhotoId = logo?.Id,
                    PhotoKey = logo?.PhotoKey,
                    PhotoUrl = logo?.PhotoPathUrl,
                    PinyinFull = EzPinyin.PinyinHelper.GetPinyin(dto.Name, String.Empty),
                    PinyinAbbr = EzPinyin.PinyinHelper.GetInitial(dto.Name),
                    CustomerSystemId = dto.CustomerExt.CustSystemId ?? 0,
                    CustomerSystemName = dto.CustomerExt.CustSystemName,
                    SaleLineId = dto.CustomerFbExt?.SaleLineId,
                    SaleLineName = dto.CustomerFbExt?.SaleLineName
                },
                CustomerPhotos = dto.CustomerPhotos?.Select(c => new CustomerPhotoEntity
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    PhotoTypeId = c.PhotoTypeId,
                    PhotoKey = c.PhotoKey,
                    PhotoUrl = c.PhotoUrl,
                    PhotoName = c.PhotoName,
                    KeySrcType = "S3",
                }).ToList(),
                CustomerDalviTorCustomerRels = dto.CustomerDalviTorCustomerRel?.Select(c => new CustomerDalviTorCustomerRelEntity
                {
                    Id = c.Id.GetValueOrDefault(),
                    CustId = dto.Id,
                    DalvitorCustId = c.DalviTorCustomerId,
                    IsValid = c.IsValid.GetValueOrDefault(),
                    Remark = c.Remark,
                    DalvitorTierLevel = c.DalviTorTierLevel,
                    SrcCustId = c.SrcCustomerInfo?.Id,
                    SrcCustName = c.SrcCustomerInfo?.Name,
                    SrcCustCode = c.SrcCustomerInfo?.Code,
                    SrcCustTypeId = c.SrcCustomerInfo?.TypeId,
                    SrcRegionFullName = c.SrcCustomerInfo?.ChinaAreaId,
                    SrcRegionFullPath = c.SrcCustomerInfo?.ChinaArea,
                    CustSalesEmp = c.CustSalesEmployee == null ? null : JsonConvert.SerializeObject(c.CustSalesEmployee),
                    CustRelSrcInfo = JsonConvert.SerializeObject(c.CustRelSrcInfo),
                }).ToList(),
                CustomerAddresses = dto.CustContact?.Select(c => new CustomerAddressEntity
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    AddressType = (int)c.AddrTypeId,
                    Address = c.Address,
                    RegionId = c.RegionId,
                    FullRegionId = c.FullRegionId,
                    Contactor = c.CustContactor,
                    Telephone = c.ContactTel,
                }).ToList(),
                CustomerDetail = new()
                {
                    IntentScope = dto.CustomerExt.IntentScope?.JoinAsString(","),
                    SlotCustomerId = dto.CustomerExt.SlotCustId,
                    DalvitorValidDate = dto.CustomerExt.NValidDate,
                    LatestRbtprodId = dto.CustomerExt.LatestRbtProdId,
                    LatestRbtprodName = dto.CustomerExt.LatestRbtProdName,
                    LatestRbtsku = dto.CustomerExt.LatestRbtSku,
                    LatestRbtmethod = dto.CustomerExt.LatestRbtMethod,
                    SettleRegion = dto.CustomerExt.SettleRegion,
                    BillingDate = dto.CustomerExt.BillingInfo.BillingDate,
                    PaymentDays = dto.CustomerExt.BillingInfo.PaymentDays,
                    Lprice = dto.CustomerExt.BillingInfo.LastPrice,
                    IsBillingSameAsCustInfo = dto.CustomerExt.BillingInfo.IsAddressSameAsOutlets ? 1 : 0,
                    ExcelNConfirmState = dto.CustomerExt.ExcelNConfirmState,
                    Remark = dto.Remark,
                    NrateAuditStatus = dto.CustomerExt.NRateAuditStatus,
                    NrateConfirmPerson = dto.CustomerExt.NRateConfirmPerson,
                    NrateAuditProcessId = dto.CustomerExt.NRateAuditProcessId,
                    ClienteleType = dto.CustomerExt.ClienteleType,
                    MaxBillDelayDays = dto.CustomerExt.MaxBillDelayDays,
                    // The row's copies of the form's values, which the detail reader
                    // (GetFbCustomerDetailDto) reads back from it.
                    Code = dto.Code,
                    Name = dto.Name,
                    IsWelnoto = dto.IsWelnoto,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    PriceSetId = dto.PriceSetId,
                    BussLineId = dto.BussLineId,
                    CustTypeId = dto.CustTypeId,
                    CustSmallTypeId = dto.CustSmallTypeId,
                    CustTinyTypeId = dto.CustTinyTypeId,
                    SourceSysTypeId = dto.SourceSysTypeId,
                    ParentCustId = dto.ParentCustId,
                    CustBrandId = dto.CustomerFbExt?.CustBrandId,
                    MainBusiness = dto.CustomerFbExt?.MainBusiness,
                    PurchaseType = dto.CustomerFbExt?.PurchaseType,
                    Longitude = dto.CustomerExt.Longitude,
                    Latitude = dto.CustomerExt.Latitude,
                    PinCode = dto.CustomerExt.PinCode,
                    BussArea = (decimal)dto.CustomerExt.BussArea,
                    CompanyProfile = dto.CustomerExt.CompanyProfile,
                    BossName = dto.CustomerExt.BossName,
                    DeveloperName = dto.CustomerExt.DeveloperName,
                    PurchaseName = dto.CustomerExt.PurchaseName,
                    PurchasePhone = dto.CustomerExt.PurchasePhone,
                    CustomerLevel = dto.CustomerExt.CustomerLevel,
                    CustomerLevelName = dto.CustomerExt.CustomerLevelName,
                    MealsNumber = dto.CustomerExt.MealsNumber,
                    TurnoverRate = dto.CustomerExt.TurnoverRate,
                    AverageExpense = dto.CustomerExt.AverageExpense,
                    AnnualTurnover = dto.CustomerExt.AnnualTurnover,
                    AnnualConsumption = dto.CustomerExt.AnnualConsumption,
                    IsImageStore = dto.CustomerExt.IsImageStore,
                    IsChain = dto.CustomerExt.IsChain,
                    ChainId = dto.CustomerExt.ChainId,
                    ChainName = dto.CustomerExt.ChainName,
                    MarketId = dto.CustomerExt.MarketId,
                    MarketName = dto.CustomerExt.MarketName,
                    OwerName = dto.CustomerExt.OwerName,
                    ManagerName = dto.CustomerExt.ManagerName,
                    ManagerCode = dto.CustomerExt.ManagerCode,
                    Remark2 = dto.CustomerExt.Remark2,
                    DalviTorClass = (int?)dto.CustomerExt.DalviTorClass,
                    IsDalviTorCust = dto.CustomerExt.IsDalviTorCust.Value,
                    IsCondimentsKeyCustomer = dto.CustomerExt.IsCondimentsKeyCustomer,
                    CustomerSystemId = dto.CustomerExt.CustSystemId,
                },
                CustomerConsumers = dto.CustomerConsumings?.Select(c => new CustomerConsumerEntity
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    AverageExpense = (decimal)c.AverageExpense,
                    ConsumingSubject = c.ConsumingSubject,
                    ConsumingSubjectName = c.ConsumingSubjectName,
                    IsValid = c.IsValid,
                    Remark = c.Remark,
                }).ToList(),
                CustomerEmployeeRels = dto.CustomerEmployeesRel?.Select(c => new CustomerEmployeeRelEntity
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    EmpId = c.EmpId,
                    IsValid = c.IsValid,
                    Remark = c.Remark,
                }).ToList()
            };
            // IsDisable is the inverse of the DTO's IsValid, so a valid customer is stored as not
            // disabled.
            result.IsDisable = !dto.IsValid;
            // The branch is looked up by the package's BranchId. Both a missing branch and a
            // disabled one stop the edit with an exception.
            var branch = connect.GetEntity<BranchEntity>(result.BranchId);
            if (branch == null)
            {
                throw new CaltaRo1Exception("未找到户头");
            }

            // The message names the branch by name and code so the user can tell which branch is
            // disabled.
            if (!branch.IsValid)
            {
                throw new CaltaRo1Exception("户头" + branch.Name + "（" + branch.Code + "）已被禁用。");
            }

            // The ids handed to Set4LevelId come from the stored branch row, not from the DTO.
            result.Set4LevelId(branch.Id, branch.DistributorId, branch.DistributorContractId,
                branch.CompanyId);

            return result;
        }

        /// <summary>
        /// 获取CP客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<Data.Models.Customer.Cp.ListItemDto>> QueryCpCustomerListAsync(Data.Request.Customer.Cp.ListQueryCondition condition, CancellationToken cancellationToken = default)
        {
            // This stays null until the transaction callback assigns the service's page.
            PagedResultDto<Data.Models.Customer.Cp.ListItemDto> result = null;

            // 如果要求必须包含已经选择的客户，但是没有提供已选择的客户列表，则返回空
            if (condition.IsMustIncludeFilteredCustomers &&
                (condition.FilteredCustomerIds == null || condition.FilteredCustomerIds.Count == 0))
            {
                // This path never touches the database. For example,
                // IsMustIncludeFilteredCustomers = true with a null or empty FilteredCustomerIds
                // list returns TotalCount 0 and an empty Items list.
                return new PagedResultDto<Data.Models.Customer.Cp.ListItemDto>
                {
                    TotalCount = 0,
                    Items = new List<Data.Models.Customer.Cp.ListItemDto>()
                };
            }

            // The paging query runs through the customer service on the transaction's connection,
            // and its page is returned as is.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                result = _customerService.GetConsumerCustomerPage(conn, condition);
            });

            // The page is whatever GetConsumerCustomerPage produced for the condition.
            return result;
        }

    }
}
