/*
 * Reads and creates customers of the Fb business line in the local SQLite store. Each operation
 * runs its whole body inside one `_dbContext.RunInTransactionAsync` call and writes its answer
 * into a local captured by the lambda, which is returned after the await. Reading maps the
 * requested ids to their latest ids and loads one entity package per customer. It then batch-loads
 * regions, employees, product line names and price sets into lookups and projects each package
 * into a `CustomerDetailDto`. Creating checks the name, converts the dto into a package and gives
 * it a new id, then inserts the price-set relation, customer, detail and child rows, each child
 * with a fresh Snowflake id.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// Builds one `CustomerDetailDto` per loaded package, with related names and prices
        /// resolved from lookups built once for the whole batch rather than per customer.
        /// </summary>
        public async Task<List<CustomerDetailDto>> GetFbCustomerDetailDto(List<long> ids)
        {
            // Stays null until the transaction body assigns it, so the value returned depends on
            // that body finishing.
            List<CustomerDetailDto> result = null;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Replaces each requested id with the id `GetLatestId` reports for the Customer
                // offline module. Only the local parameter is reassigned to a new list; the
                // caller's list object is left as it was.
                ids = ids.Select(id => _idAppService.GetLatestId(conn, id, OfflineModule.Customer)).ToList();
                var fbDatas = CustomerHelper.GetFbEntityPackage(conn, ids);
                // No packages found gives an empty list, and none of the batch queries below run.
                if (fbDatas?.Count == 0)
                    result = new List<CustomerDetailDto>();
                else
                {
                    // Region ids are collected from every address of every package and
                    // de-duplicated, so all regions are fetched in one query and read back by id
                    // through `regionListG`.
                    var regionIdList = fbDatas.SelectMany(f => f.CustomerAddresses.Select(r => r.RegionId)).Distinct().ToList();
                    var regionList = conn.GetEntitiesByIds<RegionEntity>(regionIdList);
                    var regionListG = regionList.ToDictionary(r => r.Id, r => r);
                    // Employees are loaded the same way. A relation whose employee is not found
                    // still produces a row, with the Emp* fields left null.
                    var empIdList = fbDatas.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.EmpId)).Distinct().ToList();
                    var empDictory = conn.GetEntitiesByIds<EmployeeEntity>(empIdList).ToDictionary(r => r.Id, r => r);
                    // Maps product line id to name. Relations whose product line is not found get
                    // a null `ProductLineName`.
                    var productLineIdList = fbDatas.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.ProductLineId)).Distinct().ToList();
                    var productLineNameDict = conn.GetEntitiesByIds<ProductLineEntity>(productLineIdList).ToDictionary(r => r.Id, r => r.Name);
                    // One condition per package goes into a single `QueryPriceSet` call. A missing
                    // customer type or branch is sent as 0 for that field, and the rows are
                    // matched back to customers by `CustomerId` further down.
                    var priceSets = QueryPriceSet(conn, fbDatas.Select(fb => new CustomerPriceSetCondition
                    {
                        CustomerId = fb.CustomerDetail.Id,
                        CustomerType = fb.CustomerType?.Id ?? 0,
                        DistributorId = fb.Branch?.DistributorId ?? 0
                    }).ToList());
                    result = fbDatas is null ? null : fbDatas.Select(e =>
                    {
                        var customer = e.Customer;
                        var customerDetail = e.CustomerDetail;
                        var branche = e.Branch;
                        var customerEmployeeRel = e.CustomerEmployeeRels;
                        var customerPhotos = e.CustomerPhotos;
                        var zalnoTixCustomerRels = e.ZalnotixCustomerRels;
                        var custAddress = e.CustomerAddresses;
                        var customerNCustRel = e.CustomerDalviTorCustomerRels;
                        // Only the first address of the FactoryAddress type feeds
                        // `AddressInfo.Address`. Every address, that one included, is still listed
                        // in `CustContact`, and the latitude and longitude in `AddressInfo` come
                        // from the detail row, not from the address.
                        var address = custAddress.FirstOrDefault(add => add.AddressType == (int)CustContactType.FactoryAddress);
                        // The customer's own price set is the row whose id equals the detail's
                        // `PriceSetId`. For example, if the detail holds 7 and this customer's
                        // rows are sets 7 and 3, with 3 marked basic, then `PriceSetId` is 7 and
                        // `PublicPriceSetId` is 3. With no matching row, `PriceSetId` becomes 0.
                        var defaultPrice = priceSets?.FirstOrDefault(p => p.PriceSetId == customerDetail.PriceSetId && p.CustomerId == customerDetail.Id);
                        // The basic set is picked from the batch result rows for this customer.
                        var pubPrice = priceSets?.FirstOrDefault(p => p.IsBasic && p.CustomerId == customerDetail.Id);
                        // Unlike the batched lookups, the customer system is fetched once per
                        // package inside the projection, using id 0 when the detail has none. A
                        // null result gives an empty `CustSystemName`.
                        var customerSystem = conn.GetEntity<CustomerSystemEntity>(customerDetail.CustomerSystemId ?? 0);
                        // Nullable detail fields collapse to defaults here. Numeric ids become 0,
                        // DisabledTime becomes DateTime.MinValue, BussArea becomes 0, DalviTorClass
                        // becomes (DalviTor)0, and BussLineId falls back to a fixed id. Branch fields
                        // are read without a null check, so every package must carry a Branch.
                        var dto = new CustomerDetailDto
                        {
                            UniqueId = customerDetail.UniqueId,
                            Name = customer.Name,
                            Code = customer.Code,
                            CompanyId = customer.CompanyId,
                            StdCustId = customerDetail.StdCustId,
                            CreateTime = customer.CreateTime,
                            CustChannelTypeId = customer.CustChannelTypeId,
                            IsWelnoto = customer.IsWelnoto,
                            ParentCustId = customerDetail?.ParentCustId,
                            PublicPriceSetId = pubPrice?.PriceSetId,
                            PublicPriceSetName = pubPrice?.PriceSetName,
                            SaleLineId = customer?.SaleLineId,
                            SaleLineName = customer?.SaleLineName,
                            CustomerEmployeesRel = customerEmployeeRel.Select(r =>
                            {
                                // The result of `TryGetValue` is ignored on purpose: a miss leaves
                                // `empEntity` null, and every employee field below is read with
                                // `?.`.
                                empDictory.TryGetValue(r.EmpId, out var empEntity);
                                // `ContainsKey` guards the indexer, which would throw for an
                                // unknown product line id.
                                string proName = productLineNameDict.ContainsKey(r.ProductLineId) ? productLineNameDict[r.ProductLineId] : null;
                                return new CustomerEmployeeRelDto
                                {
                                    CustId = r.CustId,
                                    EmpCode = empEntity?.Code,
                                    EmpId = r.EmpId,
                                    EmpEmail = empEntity?.EMail,
                                    Id = r.Id,
                                    IsDefault = r.IsDefault,
                                    IsValid = r.IsValid,
                                    ProductLineId = r.ProductLineId,
                                    Remark = r.Remark,
                                    EmpMobilePhone = empEntity?.MobilePhone,
                                    EmpName = empEntity?.Name,
                                    ProductLineName = proName
                                };
                            }).ToList(),
                            CustomerPhotos = customerPhotos.Select(r => new CustomerPhotoDto
                            {
                                Id = r.Id,
                                CustId = r.CustId,
                                KeySrcType = r.KeySrcType,
                                PhotoKey = r.PhotoKey,
                                PhotoName = r.PhotoName,
                                PhotoPath = r.PhotoKey,
                                PhotoPathUrl = r.PhotoUrl,
                                PhotoUrl = r.PhotoUrl,
                                PhotoTypeId = r.PhotoTypeId
                            }).ToList(),
                            PriceSetId = defaultPrice?.PriceSetId ?? 0,
                            ModifyTime = customerDetail.ModifyTime,
                            MobileFCCustomers = zalnoTixCustomerRels.Select(r => new Data.Models.Customer.Zalnotix.ZalnotixCustomer
                            {
                                Id = r.FCCustomerId,
                                Name = r.FCCustomerName
                            }).ToList(),
                            Remark = customerDetail.Remark,
                            CustTypeId = customerDetail.CustTypeId.GetValueOrDefault(),
                            DistributorContractId = customerDetail.DistributorContractId,
                            DistributorId = customerDetail.DistributorId.GetValueOrDefault(),
                            SourceSysTypeId = customerDetail.SourceSysTypeId.GetValueOrDefault(),
                            Id = customerDetail.Id,
                            BussLineId = customerDetail.BussLineId.GetValueOrDefault((long)BusinessLineEnum.Fb),
                            CustContact = custAddress.Select(r =>
                            {
                                // A region id that is absent from the batch leaves `region` null,
                                // so `FullRegionName` is null while `RegionId` and `FullRegionId`
                                // still come from the address row.
                                regionListG.TryGetValue(r.RegionId, out var region);
                                return new Custcontact
                                {
                                    Id = r.Id,
                                    CustId = r.CustId,
                                    ContactTel = r.Telephone,
                                    Address = r.Address,
                                    AddrTypeId = (CustContactType)r.AddressType,
                                    RegionId = r.RegionId,
                                    CustContactor = r.Contactor,
                                    FullRegionId = r.FullRegionId,
                                    FullRegionName = region?.FullName
                                };
                            }).ToList(),
                            CustTinyTypeId = customerDetail.CustTinyTypeId.GetValueOrDefault(),
                            CustSmallTypeId = customerDetail.CustSmallTypeId.GetValueOrDefault(),

                            CustomerConsumings = e.CustomerConsumers.Select(r => new CustomerConsuming
                            {
                                AverageExpense = (double)r.AverageExpense,
                                ConsumingSubject = r.ConsumingSubject,
                                ConsumingSubjectName = r.ConsumingSubjectName,
                                CustId = r.CustId.GetValueOrDefault(),
                                Id = r.Id,
                                IsValid = r.IsValid,
                                Remark = r.Remark
                            }).ToList(),
                            IsValid = customerDetail.IsValid,
                            CustomerFbExt = new CustomerFbExtDto
                            {
                                CustBrandId = customerDetail.CustBrandId,
                                MainBusiness = customerDetail.MainBusiness,
                                PurchaseType = customerDetail.PurchaseType
                            },
                            CustomerExt = new Customerext
                            {
                                AnnualConsumption = customerDetail.AnnualConsumption,
                                AnnualTurnover = customerDetail.AnnualTurnover,
                                DeveloperName = customerDetail.DeveloperName,
                                DisabledTime = customerDetail.DisabledTime ?? DateTime.MinValue,
                                CustomerLevel = customerDetail.CustomerLevel,
                                DisabledReason = customerDetail.DisabledReason.GetValueOrDefault(),
                                CustomerLevelName = customerDetail.CustomerLevelName,
                                CompanyProfile = customerDetail.CompanyProfile,
                                IsChain = customerDetail.IsChain,
                                AverageExpense = customerDetail.AverageExpense,
                                BossName = customerDetail.BossName,
                                BussArea = (double)(customerDetail.BussArea ?? 0),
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
                                DalviTorClass = (DalviTor)(customerDetail.DalviTorClass ?? 0),
                                OtherReason = customerDetail.OtherReason,
                                OwerName = customerDetail.OwerName,
                                PinCode = customerDetail.PinCode,
                                PurchaseName = customerDetail.PurchaseName,
                                PurchasePhone = customerDetail.PurchasePhone,
                                Remark2 = customerDetail.Remark2,
                                TurnoverRate = customerDetail.TurnoverRate,
                                IsCondimentsKeyCustomer = customerDetail.IsCondimentsKeyCustomer,
                                CustSystemId = customerDetail.CustomerSystemId ?? 0,
                                CustSystemName = customerSystem?.Name ?? ""
                            },
                            CustomerDalviTorCustomerRel = customerNCustRel.Select(r => new DalviTorTerminalInfo
                            {
                                ChildCustAddr = r.ChildCustAddr,
                                ChildCustCode = r.ChildCustCode,
                                ParentCustId = r.ParentCustId,
                                ChildCustEmpNames = r.ChildCustEmpNames,
                                ChildCustId = r.ChildCustId.GetValueOrDefault(),
                                ChildCustName = r.ChildCustName,
                                Id = r.Id,
                                IsValid = r.IsValid,
                                Remark = r.Remark
                            }).ToList(),
                            CustomerTypeInfo = e.CustomerType == null ? null : new CustomerTypeLookUpDto
                            {
                                Id = e.CustomerType.Id,
                                Code = e.CustomerType.Code,
                                IsValid = e.CustomerType.IsValid,
                                Name = e.CustomerType.Name
                            },
                            IsDistribution = customerDetail.IsDistribution,
                            IsSubsidiaryCust = customerDetail.IsDistribution,
                            CompBranchId = customerDetail.BranchId.GetValueOrDefault(),
                            CompBranchInfo = new BranchLookupDto
                            {
                                Code = branche.Code,
                                CompanyId = branche.CompanyId,
                                DistributorContractId = branche.DistributorContractId,
                                DistributorId = branche.DistributorId,
                                Id = branche.Id,
                                IsValid = branche.IsValid,
                                MdpId = branche.MdpId,
                                Name = branche.Name,
                                SapCode = branche.SapCode
                            },
                            AddressInfo = new AddressInfo
                            {
                                Address = address?.Address,
                                Latitude = customerDetail.Latitude,
                                Longitude = customerDetail.Longitude
                            },
                            CustomerCredit = new CustomerCreditDto
                            {
                                SaleType = customerDetail.SaleType
                            }
                        };
                        return dto;

                    }).ToList();
                }
            });

            // Returns the list filled in the transaction, in the order of the loaded packages, or
            // an empty list when nothing was found.
            return result;
        }
        /// <summary>
        /// Inserts a new customer together with its detail, photos, consumings, DalviTor relations,
        /// addresses and employee relations, plus an optional price-set link. Returns the new id,
        /// name and code.
        /// </summary>
        public async Task<CreateCustomerResultDto> CreateCustomer(CustomerDetailDto createDto)
        {
            // Runs before any database work, so a bad name throws `CaltaRo1Exception` without
            // opening a transaction. The whole name must consist of characters from the class, and
            // the `+` makes an empty name fail. "Shop 1 (East)" passes, while "A&B" fails because
            // of the `&`.
            if (!Regex.IsMatch(createDto.Name, "^[一-龥A-Za-z0-9-_*().（）\\s+]+$"))
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            // Filled inside the transaction and returned only after it completes.
            var resultDto = new CreateCustomerResultDto();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Runs first, on the same connection and the same dto that is converted next.
                ProcessFbCustomerInfo(conn, createDto);
                // Every employee relation supplied with a new customer is stored as valid,
                // whatever the caller sent. A null or empty list is skipped.
                if (createDto.CustomerEmployeesRel?.Count > 0)
                    createDto.CustomerEmployeesRel.ForEach(c => c.IsValid = true);

                // The id is assigned after conversion. It is the id written as `CustomerId` on the
                // price-set relation and the one returned to the caller.
                FbEntityPackage package = Convert2FbEntityPackageAsync(conn, createDto);
                package.Id = _customerService.GenerateId(conn);

                // A price-set relation is written only for a positive `PriceSetId`, with the
                // company taken from `appScaffold`. No local-create state is set on this row.
                if (createDto.PriceSetId > 0)
                    conn.Insert(new PriceSetCustomerRelEntity()
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = package.Id,
                        CompanyId = appScaffold.CompanyId,
                        PriceSetId = createDto.PriceSetId,
                        IsValid = true
                    });
               
                package.Customer.SetLocalCreateState(true);
                // The customer and detail rows are each marked as locally created before their
                // insert.
                conn.Insert(package.Customer);
                package.CustomerDetail.SetLocalCreateState(true);
                conn.Insert(package.CustomerDetail);

                // Photos, addresses and employee relations are iterated without a null check, so
                // the package must carry lists for them, even empty ones. Consumers and DalviTor
                // relations are null-checked and may be absent.
                foreach (var custPhoto in package.CustomerPhotos)
                {
                    custPhoto.Id = Snowflake.GetInstance().Next();
                    custPhoto.SetLocalCreateState(true);
                }
                // The `false` argument of sqlite-net's `InsertAll` keeps it from opening its own
                // transaction, since these inserts already run inside the outer one.
                conn.InsertAll(package.CustomerPhotos, false);

                // Consumings are optional. When present, each gets a new Snowflake id and the
                // local-create flag before one batch insert.
                if (package.CustomerConsumers != null)
                {
                    foreach (var consuming in package.CustomerConsumers)
                    {
                        consuming.Id = Snowflake.GetInstance().Next();
                        consuming.SetLocalCreateState(true);
                    }
                    conn.InsertAll(package.CustomerConsumers, false);
                }

                // DalviTor customer relations follow the same optional pattern as consumings.
                if (package.CustomerDalviTorCustomerRels != null)
                {
                    foreach (var custNCustRel in package.CustomerDalviTorCustomerRels)
                    {
                        custNCustRel.Id = Snowflake.GetInstance().Next();
                        custNCustRel.SetLocalCreateState(true);
                    }
                    conn.InsertAll(package.CustomerDalviTorCustomerRels, false);
                }

                // Every address gets a fresh id here, whatever id the converted package held.
                foreach (var custAddress in package.CustomerAddresses)
                {
                    custAddress.Id = Snowflake.GetInstance().Next();
                    custAddress.SetLocalCreateState(true);
                }
                conn.InsertAll(package.CustomerAddresses, false);

                // Employee relations are the only child rows stored with
                // `SetLocalCreateState(false)`. The others in this method pass `true`.
                foreach (var custEmpRel in package.CustomerEmployeeRels)
                {
                    custEmpRel.Id = Snowflake.GetInstance().Next();
                    custEmpRel.SetLocalCreateState(false);
                }
                conn.InsertAll(package.CustomerEmployeeRels, false);
                
                // Name and code are read from the converted `package.Customer`, so they show
                // whatever conversion produced rather than the raw input.
                resultDto.Id = package.Id;
                resultDto.Name = package.Customer.Name;
                resultDto.Code = package.Customer.Code;
            });

            return resultDto;
        }
    }
}
