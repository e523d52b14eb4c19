/*
 * Reads customers from the local database as detail DTOs and creates new customers there. On the
 * read path, each requested id is resolved, the entity packages are loaded, and regions,
 * employees, product lines and price sets for all packages are fetched in batches. Each package is
 * then projected into a CustomerDetailDto, with the related rows joined through in-memory
 * dictionaries. On the create path, the name is validated first. Then, inside one transaction
 * callback, the DTO is converted to an entity package, ids are assigned, and the customer, detail,
 * price-set link and child rows are inserted.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.ConsumingSubject;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Common;
using LanvoBex.Mobile.Data.Models.Customer.Custlabel;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Models.Customer.ManagerItem;
using LanvoBex.Mobile.Data.Models.Customer.MultiTerminalOutlet;
using LanvoBex.Mobile.Data.Models.Customer.Step;
using LanvoBex.Mobile.Data.Offline;
using LanvoBex.Mobile.Data.Offline.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Data.Request.Customer.ManagerItem;
using LanvoBex.Mobile.Data.Request.Customer.MultiTerminalOutlet;
using LanvoBex.Mobile.Data.Response.Customer;
using LanvoBex.Mobile.Data.Response.Customer.ManagerItem;
using LanvoBex.Mobile.Data.Response.Customer.MultiTerminalOutlet;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.MDBLib;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.LocalAppService;
using LanvoBex.Mobile.Stores.Models;
using LanvoBex.Mobile.Stores.Queryable;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EzPinyin;
using LanvoBex.Mobile.Stores.ORM;
using System.Text.RegularExpressions;
using Custservice = LanvoBex.Mobile.Data.Shared.Customer.Custservice;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// 根据id查询终端信息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public async Task<List<CustomerDetailDto>> GetFbCustomerDetailDto(List<long> ids)
        {
            // Assigned inside the transaction callback and read only after the awaited call
            // completes, so callers get the projected list, or an empty list when no packages
            // exist.
            List<CustomerDetailDto> result = null;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Each incoming id is replaced by whatever GetLatestId returns for the Customer
                // module before anything is loaded, so every later lookup and every returned Id
                // uses the resolved ids, not the ones passed in.
                ids = ids.Select(id => _idAppService.GetLatestId(conn, id, OfflineModule.Customer)).ToList();
                var fbEntityPackages = CustomerHelper.GetFbEntityPackage(conn, ids);
                // The null-conditional comparison is true only for a non-null, empty list; that
                // case returns an empty result and skips all the lookups below.
                if (fbEntityPackages?.Count == 0)
                {
                    result = new List<CustomerDetailDto>();
                    return;
                }
                #region 地区
                // The region ids from every address of every package are collected and
                // deduplicated, so all regions are loaded in one query. ToDictionary then gives
                // constant-time lookup when each address's FullRegionName is filled.
                var regionIds = fbEntityPackages.SelectMany(f => f.CustomerAddresses.Select(r => r.RegionId)).Distinct().ToList();
                var regions = conn.GetEntitiesByIds<RegionEntity>(regionIds);
                var regionListG = regions.ToDictionary(r => r.Id);
                #endregion

                #region 查询员工

                // The employee ids are deduplicated across all packages before the single load.
                // For example, two customers sharing employee 7 cause one fetch of employee 7, and
                // both relations read it from empDictory.
                var employeeIds = fbEntityPackages.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.EmpId)).Distinct().ToList();

                var employees = conn.GetEntitiesByIds<EmployeeEntity>(employeeIds);
                var empDictory = employees.ToDictionary(r => r.Id);

                // The product line ids also come from the employee relations, because each
                // relation carries the product line it applies to. Only the names are kept, keyed
                // by id, for ProductLineName below.
                var productLinesIds = fbEntityPackages.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.ProductLineId)).Distinct().ToList();

                var productLines = conn.GetEntitiesByIds<ProductLineEntity>(productLinesIds);
                var productLineNameDict = productLines.ToDictionary(r => r.Id, r => r.Name);

                #endregion

                #region 查询价格套

                // Price sets are queried once for all customers. Each condition carries the
                // customer id, the customer type id (0 when the package has no type) and the
                // branch's distributor id (0 when there is no branch). Per-customer matches are
                // picked out of the combined list inside the projection.
                var priceSets = QueryPriceSet(conn, fbEntityPackages.Select(fb => new CustomerPriceSetCondition()
                {
                    CustomerId = fb.CustomerDetail.Id,
                    CustomerType = fb.CustomerType?.Id ?? 0,
                    DistributorId = fb.Branch?.DistributorId ?? 0
                }).ToList());
                #endregion
                result = fbEntityPackages != null ? fbEntityPackages.Select(e =>
                {
                    var customer = e.Customer;
                    var customerDetail = e.CustomerDetail;
                    var branch = e.Branch;
                    //员工关系
                    var employeeRels = e.CustomerEmployeeRels;
                    //图片关系
                    var photos = e.CustomerPhotos;
                    //丰储客户关系
                    var zalnotixRels = e.ZalnotixCustomerRels;
                    //地址关系
                    var address = e.CustomerAddresses;
                    //n-type关系
                    var nTypes = e.CustomerDalviTorCustomerRels;

                    // This is the first address whose AddressType is 1. It supplies
                    // AddressInfo.Address, which stays null when no such address exists, while the
                    // coordinates always come from the detail row.
                    var customerAddressEntity = address.FirstOrDefault(add => add.AddressType == 1);
                    // This matches both the detail's own PriceSetId and the customer id.
                    // PriceSetId below falls back to 0 when the detail's set is not among the
                    // queried sets. Example: the detail has PriceSetId 5, and the list for this
                    // customer holds set 5 and a basic set 3. That gives PriceSetId 5,
                    // PublicPriceSetId 3.
                    var publicPriceSet = priceSets?.FirstOrDefault(p => p.PriceSetId == customerDetail.PriceSetId && p.CustomerId == customerDetail.Id);
                    // The basic price set is the first IsBasic entry for this customer, so each
                    // customer in one call gets its own basic price set.
                    var basicPriceSet = priceSets?.FirstOrDefault(p => p.IsBasic && p.CustomerId == customerDetail.Id);

                    // Nullable detail columns are flattened to defaults here. Missing type ids and
                    // DistributorId become 0, DisabledTime becomes DateTime.MinValue, BussArea
                    // becomes 0, and DalviTorClass becomes the enum's zero value. A reader of the
                    // DTO therefore cannot tell an absent value from an explicit zero.
                    var result = new CustomerDetailDto
                    {
                        UniqueId = customerDetail.UniqueId,
                        Name = customer.Name,
                        Code = customer.Code,
                        CompanyId = customer.CompanyId,
                        CreateTime = customer.CreateTime,
                        CustChannelTypeId = customer.CustChannelTypeId,
                        IsWelnoto = customer.IsWelnoto,
                        ParentCustId = customerDetail?.ParentCustId,
                        PublicPriceSetId = basicPriceSet?.PriceSetId,
                        PublicPriceSetName = basicPriceSet?.PriceSetName,
                        CustomerEmployeesRel = employeeRels.Select(r =>
                        {
                            // TryGetValue leaves emp null for an employee id that was not loaded.
                            // The relation is still returned with its own ids and flags, but with
                            // null employee code, name, email and phone, so no exception is
                            // raised.
                            empDictory.TryGetValue(r.EmpId, out var emp);
                            return new CustomerEmployeeRelDto
                            {
                                CustId = r.CustId,
                                EmpCode = emp?.Code,
                                EmpId = r.EmpId,
                                EmpEmail = emp?.EMail,
                                Id = r.Id,
                                IsDefault = r.IsDefault,
                                IsValid = r.IsValid,
                                ProductLineId = r.ProductLineId,
                                Remark = r.Remark,
                                EmpMobilePhone = emp?.MobilePhone,
                                EmpName = emp?.Name,
                                ProductLineName = productLineNameDict.ContainsKey(r.ProductLineId) ? productLineNameDict[r.ProductLineId] : null,
                            };
                        }).ToList(),
                        CustomerPhotos = photos.Select(r => new CustomerPhotoDto
                        {
                            Id = r.Id,
                            CustId = r.CustId,
                            KeySrcType = r.KeySrcType,
                            PhotoKey = r.PhotoKey,
                            PhotoName = r.PhotoName,
                            PhotoPath = r.PhotoKey,
                            PhotoPathUrl = r.PhotoUrl,
                            PhotoUrl = r.PhotoUrl,
                            PhotoTypeId = r.PhotoTypeId,
                        }).ToList(),
                        PriceSetId = publicPriceSet?.PriceSetId ?? 0,
                        ModifyTime = customerDetail.ModifyTime,
                        MobileFCCustomers = zalnotixRels.Select(r => new ZalnotixCustomer
                        {
                            Id = r.FCCustomerId,
                            Name = r.FCCustomerName
                        }).ToList(),
                        Remark = customerDetail.Remark,
                        CustTypeId = customerDetail.CustTypeId ?? 0,
                        DistributorContractId = customerDetail.DistributorContractId,
                        DistributorId = customerDetail.DistributorId ?? 0,
                        SourceSysTypeId = customerDetail.SourceSysTypeId ?? 0,
                        Id = customerDetail.Id,
                        BussLineId = customerDetail.BussLineId ?? 100000042,
                        CustContact = address.Select(r =>
                        {
                            // A missing region gives a null FullRegionName instead of a failure.
                            // The address's own RegionId and FullRegionId are still copied as
                            // stored.
                            regionListG.TryGetValue(r.RegionId, out var region);
                            return new Custcontact
                            {
                                Id = r.Id,
                                CustId = r.CustId,
                                ContactTel = r.Telephone,
                                Address = r.Address,
                                AddrTypeId = (Data.Shared.Customer.CustContactType)r.AddressType,
                                RegionId = r.RegionId,
                                CustContactor = r.Contactor,
                                FullRegionId = r.FullRegionId,
                                FullRegionName = region?.FullName
                            };
                        }).ToList(),
                        CustTinyTypeId = customerDetail.CustTinyTypeId ?? 0,
                        CustSmallTypeId = customerDetail.CustSmallTypeId ?? 0,
                        CustomerConsumings = e.CustomerConsumers.Select(r => new CustomerConsuming
                        {
                            AverageExpense = (double)r.AverageExpense,
                            ConsumingSubject = r.ConsumingSubject,
                            ConsumingSubjectName = r.ConsumingSubjectName,
                            CustId = r.CustId.GetValueOrDefault(),
                            Id = r.Id,
                            IsValid = r.IsValid,
                            Remark = r.Remark,
                        }).ToList(),
                        IsValid = customerDetail.IsValid,
                        CustomerExt = new Customerext
                        {
                            AnnualConsumption = customerDetail.AnnualConsumption,
                            AnnualTurnover = customerDetail.AnnualTurnover,
                            DeveloperName = customerDetail.DeveloperName,
                            DisabledTime = customerDetail.DisabledTime ?? DateTime.MinValue,
                            CustomerLevel = customerDetail.CustomerLevel,
                            DisabledReason = customerDetail.DisabledReason ?? 0,
                            CustomerLevelName = customerDetail.CustomerLevelName,
                            CompanyProfile = customerDetail.CompanyProfile,
                            IsChain = customerDetail.IsChain,
                            AverageExpense = customerDetail.AverageExpense,
                            BossName = customerDetail.BossName,
                            BussArea = (double)customerDetail.BussArea.GetValueOrDefault(),
                            ChainId = customerDetail.ChainId,
                            ChainName = customerDetail.ChainName,
                            CustomerLable = customerDetail.CustomerLable,
                            CustomerLableName = customerDetail.CustomerLableName,
                            IsImageStore = customerDetail.IsImageStore,
                            IsDalviTorCust = customerDetail.IsDalviTorCust,
                            Latitude = customerDetail.Latitude,
                            Longitude = customerDetail.Longitude,
                            ManagerCode = customerDetail.ManagerCode,
                            ManagerName = customerDetail.ManagerName,
                            MarketId = customerDetail.MarketId,
                            MarketName = customerDetail.MarketName,
                            MealsNumber = customerDetail.MealsNumber,
                            DalviTorClass = (DalviTor?)customerDetail.DalviTorClass.GetValueOrDefault(),
                            OtherReason = customerDetail.OtherReason,
                            OwerName = customerDetail.OwerName,
                            PinCode = customerDetail.PinCode,
                            PurchaseName = customerDetail.PurchaseName,
                            PurchasePhone = customerDetail.PurchasePhone,
                            Remark2 = customerDetail.Remark2,
                            TurnoverRate = customerDetail.TurnoverRate,
                            IsCondimentsKeyCustomer = customerDetail.IsCondimentsKeyCustomer,
                        },
                        CustomerDalviTorCustomerRel = nTypes.Select(r => new DalviTorTerminalInfo
                        {
                            ChildCustAddr = r.ChildCustAddr,
                            ChildCustCode = r.ChildCustCode,
                            ParentCustId = r.ParentCustId,
                            ChildCustEmpNames = r.ChildCustEmpNames,
                            ChildCustId = r.ChildCustId.GetValueOrDefault(),
                            ChildCustName = r.ChildCustName,
                            Id = r.Id,
                            IsValid = r.IsValid,
                            Remark = r.Remark,
                        }).ToList(),
                        CustomerTypeInfo = e.CustomerType != null ? new CustomerTypeLookUpDto
                        {
                            Id = e.CustomerType.Id,
                            Code = e.CustomerType.Code,
                            IsValid = e.CustomerType.IsValid,
                            Name = e.CustomerType.Name
                        } : null,
                        IsDistribution = customerDetail.IsDistribution,
                        IsSubsidiaryCust = customerDetail.IsDistribution,
                        CompBranchId = customerDetail.BranchId ?? 0,
                        CompBranchInfo = new BranchLookupDto
                        {
                            Code = branch.Code,
                            CompanyId = branch.CompanyId,
                            DistributorContractId = branch.DistributorContractId,
                            DistributorId = branch.DistributorId,
                            Id = branch.Id,
                            IsValid = branch.IsValid,
                            MdpId = branch.MdpId,
                            Name = branch.Name,
                            SapCode = branch.SapCode
                        },
                        AddressInfo = new AddressInfo
                        {
                            Address = customerAddressEntity?.Address,
                            Latitude = customerDetail.Latitude,
                            Longitude = customerDetail.Longitude
                        },
                        CustomerCredit = new CustomerCreditDto()
                        {
                            SaleType = customerDetail.SaleType
                        }
                    };

                    return result;
                }).ToList() : null;
            });
            return result;
        }

        /// <summary>
        /// 客户创建
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<object> CreateCustomer(CustomerDetailDto createDto)
        {
            #region 终端名称格式校验

            // Regex.IsMatch throws ArgumentNullException when Name is null. A non-empty name made
            // only of the listed characters passes, such as "店铺 A(1)". A name containing '@' fails
            // and raises the exception below before any database work starts.
            var regex = new Regex(@"^[一-龥A-Za-z0-9-_*().（）\s+]+$");//允许出现中文英文数字*英文下的-_()中文下（）
            var checkNameResult = regex.IsMatch(createDto.Name);
            if (!checkNameResult)
            {
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            }
            #endregion
            // All reads and inserts below go through the same conn inside one
            // RunInTransactionAsync callback. An exception from any step propagates out of this
            // method instead of returning true.
            await _dbContext.RunInTransactionAsync((conn) =>
            {
                ProcessFbCustomerInfo(conn, createDto);
                // Each employee relation on the incoming DTO is marked valid before conversion, so
                // the converted relation entities are built from already-valid rows. Note that
                // this mutates the caller's DTO.
                if (createDto.CustomerEmployeesRel?.Count > 0)
                {
                    createDto.CustomerEmployeesRel.ForEach(c => { c.IsValid = true; });
                }
                // The package id is generated after conversion and before the price-set link is
                // written. The link's CustomerId reads fbEntityPackage.Id, so reordering these
                // lines would store the wrong customer id.
                var fbEntityPackage = Convert2FbEntityPackageAsync(conn, createDto);
                fbEntityPackage.Id = this._customerService.GenerateId(conn);

                #region 价格套

                // A price-set link row gets its own Snowflake id and is written only when a
                // positive PriceSetId was supplied. A PriceSetId of 0 creates no link.
                if (createDto.PriceSetId > 0)
                {
                    conn.Insert(new PriceSetCustomerRelEntity()
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = fbEntityPackage.Id,
                        CompanyId = appScaffold.CompanyId,
                        PriceSetId = createDto.PriceSetId,
                        IsValid = true
                    });
                }

                #endregion

                // The customer and its detail row are each flagged with SetLocalCreateState(true)
                // before their single-row inserts.
                fbEntityPackage.Customer.SetLocalCreateState(true);
                conn.Insert(fbEntityPackage.Customer);
                fbEntityPackage.CustomerDetail.SetLocalCreateState(true);
                conn.Insert(fbEntityPackage.CustomerDetail);


                // Every photo receives a fresh Snowflake id, replacing whatever id the conversion
                // produced, and is flagged with SetLocalCreateState(true). This loop has no null
                // guard, unlike the consumer and relation collections below.
                foreach (var customerPhotoEntity in fbEntityPackage.CustomerPhotos)
                {
                    customerPhotoEntity.Id = Snowflake.GetInstance().Next();
                    customerPhotoEntity.SetLocalCreateState(true);
                }
                // The false argument tells sqlite-net's InsertAll not to open its own transaction,
                // which it does by default. These inserts run inside the surrounding transaction
                // callback, and the same pattern is used for every collection below.
                conn.InsertAll(fbEntityPackage.CustomerPhotos, false);

                // A null consumer collection skips both the id assignment and the insert. An empty
                // one reaches InsertAll with nothing to write.
                if (fbEntityPackage.CustomerConsumers != null)
                {
                    foreach (var customerConsuming in fbEntityPackage.CustomerConsumers)
                    {
                        customerConsuming.Id = Snowflake.GetInstance().Next();
                        customerConsuming.SetLocalCreateState(true);
                    }

                    conn.InsertAll(fbEntityPackage.CustomerConsumers, false);
                }

                // The same null guard and per-row Snowflake id assignment apply to the
                // related-customer rows before their batch insert.
                if (fbEntityPackage.CustomerDalviTorCustomerRels != null)
                {
                    foreach (var nc in fbEntityPackage.CustomerDalviTorCustomerRels)
                    {
                        nc.Id = Snowflake.GetInstance().Next();
                        nc.SetLocalCreateState(true);
                    }

                    conn.InsertAll(fbEntityPackage.CustomerDalviTorCustomerRels, false);
                }


                // Addresses get new Snowflake ids and the local-create flag just like photos, and
                // they are inserted without a null check.
                foreach (var customerAddressEntity in fbEntityPackage.CustomerAddresses)
                {
                    customerAddressEntity.Id = Snowflake.GetInstance().Next();
                    customerAddressEntity.SetLocalCreateState(true);
                }
                conn.InsertAll(fbEntityPackage.CustomerAddresses, false);

                // Employee relations get new Snowflake ids like the other child rows, but they are
                // passed false to SetLocalCreateState instead of true.
                foreach (var customerEmployeeRelEntity in fbEntityPackage.CustomerEmployeeRels)
                {
                    customerEmployeeRelEntity.Id = Snowflake.GetInstance().Next();
                    customerEmployeeRelEntity.SetLocalCreateState(false);
                }
                conn.InsertAll(fbEntityPackage.CustomerEmployeeRels, false);
            });
            // The method returns true once the transaction callback has finished without throwing.
            // Failures surface only as exceptions, never as a false or error value.
            return true;
        }
    }
}
