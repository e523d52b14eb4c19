using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Models.Marketing;
using LanvoBex.Mobile.Data.Models.Organization;
using LanvoBex.Mobile.Data.Models.Sys;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Login;
using LanvoBex.Mobile.Data.Request.Marketing;
using LanvoBex.Mobile.Data.Request.Photo;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Data.Serialization;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Data.Shared.Utils;
using LanvoBex.Mobile.Data.Shared.Visit;
using LanvoBex.Mobile.Data.Utils;
using LanvoBex.Mobile.Helpers;
using LanvoBex.Mobile.Helpers.Utils;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Models;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;

namespace LanvoBex.Mobile.Stores.AppService
{

    public partial class DataUploadAppService
    {
        /// <summary>
        /// 获取客户详情
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private async Task<List<CustomerDetailDto>> GetFbCustomerDetailDto(List<long> ids)
        {
            // The list starts empty, so the method returns an empty list rather than null when
            // nothing is built.
            List<CustomerDetailDto> result = new List<CustomerDetailDto>();
            // All reads run inside one transaction, so the customer packages, regions, employees
            // and product lines come from the same database state. The result is assigned inside
            // the callback and is only read after the await completes.
            await _dbContext.RunInTransactionAsync((conn) =>
            {

                var entitys = CustomerHelper.GetFbEntityPackage(conn, ids);
                // Distinct means each region is loaded once, even when many addresses share it.
                List<long> regionIds = entitys.SelectMany(f => f.CustomerAddresses.Select(r => r.RegionId)).Distinct().ToList();
                List<RegionEntity> regionList = conn.GetEntitiesByIds<RegionEntity>(regionIds);
                // Regions are indexed by id so that the per-address mapping below is a dictionary
                // lookup instead of a query. An id with no stored region is simply absent from the
                // dictionary.
                Dictionary<long, RegionEntity> regionListG = regionList.ToDictionary(r => r.Id);
                // Employees are collected across all packages and loaded in one call for the same
                // reason.
                List<long> empIds = entitys.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.EmpId)).Distinct().ToList();
                List<EmployeeEntity> empList = conn.GetEntitiesByIds<EmployeeEntity>(empIds);
                Dictionary<long, EmployeeEntity> empDictory = empList.ToDictionary(r => r.Id);

                List<long> productLineIds = entitys.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.ProductLineId)).Distinct().ToList();
                List<ProductLineEntity> productLines = conn.GetEntitiesByIds<ProductLineEntity>(productLineIds);
                // Only the product line name is needed, so the dictionary keeps id to name.
                Dictionary<long, string> productLineNameDict = productLines.ToDictionary(r => r.Id, r => r.Name);

                // Each entity package becomes one DTO. Nullable numeric columns fall back to 0
                // through ?? default, so a null PriceSetId is sent as 0. A null DisabledTime is
                // sent as DateTime.MinValue.
                result = entitys?.Select(e =>
               {
                   var customer = e.Customer;
                   var cfd = e.CustomerDetail;
                   var branch = e.Branch;
                   var rels = e.CustomerEmployeeRels;
                   var photos = e.CustomerPhotos;
                   var fcs = e.ZalnotixCustomerRels;
                   var addresss = e.CustomerAddresses;
                   var dalviTorRels = e.CustomerDalviTorCustomerRels;
                   // AddressType 1 selects the address used for AddressInfo. When no address has
                   // that type, primaryAddress is null and AddressInfo.Address stays null.
                   var primaryAddress = addresss.FirstOrDefault(add => add.AddressType == 1);
                   var fbCustomerDetailDto = new CustomerDetailDto()
                   {
                       ErrorMsg = customer.ErrorMsg,
                       UniqueId = cfd.UniqueId,
                       Name = customer.Name,
                       Code = customer.Code,
                       CompanyId = customer.CompanyId,
                       CreateTime = customer.CreateTime,
                       CustChannelTypeId = customer.CustChannelTypeId,
                       IsWelnoto = customer.IsWelnoto,
                       ParentCustId = cfd?.ParentCustId,
                       CustomerEmployeesRel = rels.Select(r =>
                       {
                           // When the employee is not found, employeeEntity stays null, so
                           // EmpCode, EmpEmail, EmpMobilePhone and EmpName become null instead of
                           // throwing.
                           empDictory.TryGetValue(r.EmpId, out var employeeEntity);
                           // A product line id with no loaded entity gives a null ProductLineName.
                           string productLineName = productLineNameDict.ContainsKey(r.ProductLineId) ? productLineNameDict[r.ProductLineId] : null;
                           return new CustomerEmployeeRelDto()
                           {
                               CustId = r.CustId,
                               EmpCode = employeeEntity?.Code,
                               EmpId = r.EmpId,
                               EmpEmail = employeeEntity?.EMail,
                               Id = r.Id,
                               IsDefault = r.IsDefault,
                               IsValid = r.IsValid,
                               ProductLineId = r.ProductLineId,
                               Remark = r.Remark,
                               EmpMobilePhone = employeeEntity?.MobilePhone,
                               EmpName = employeeEntity?.Name,
                               ProductLineName = productLineName,
                           };
                       }).ToList(),
                       CustomerPhotos = photos.Select(r => new CustomerPhotoDto()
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
                       PriceSetId = cfd.PriceSetId ?? default,
                       ModifyTime = cfd.ModifyTime,
                       MobileFCCustomers = fcs.Select(r => new ZalnotixCustomer()
                       {
                           Id = r.FCCustomerId,
                           Name = r.FCCustomerName,
                       }).ToList(),
                       Remark = cfd.Remark,
                       CustTypeId = cfd.CustTypeId ?? default(long),
                       DistributorContractId = cfd.DistributorContractId,
                       DistributorId = cfd.DistributorId ?? default(long),
                       SourceSysTypeId = cfd.SourceSysTypeId ?? default(long),
                       Id = cfd.Id,
                       BussLineId = cfd.BussLineId ?? 100000042,
                       CustContact = addresss.Select(r =>
                       {
                           // A region id with no loaded entity leaves regionEntity null, so
                           // FullRegionName is null.
                           regionListG.TryGetValue(r.RegionId, out var regionEntity);
                           return new Custcontact()
                           {
                               Id = r.Id,
                               CustId = r.CustId,
                               ContactTel = r.Telephone,
                               Address = r.Address,
                               AddrTypeId = (CustContactType?)r.AddressType ?? null,
                               RegionId = r.RegionId,
                               CustContactor = r.Contactor,
                               FullRegionId = r.FullRegionId,
                               FullRegionName = regionEntity?.FullName
                           };
                       }).ToList(),
                       CustTinyTypeId = cfd.CustTinyTypeId ?? default(long),
                       CustSmallTypeId = cfd.CustSmallTypeId ?? default(long),
                       CustomerConsumings = e.CustomerConsumers.Select(r => new CustomerConsuming()
                       {
                           AverageExpense = (double)r.AverageExpense,
                           ConsumingSubject = r.ConsumingSubject,
                           ConsumingSubjectName = r.ConsumingSubjectName,
                           CustId = r.CustId ?? 0,
                           IsValid = r.IsValid,
                           Remark = r.Remark
                       }).ToList(),
                       IsValid = cfd.IsValid,
                       CustomerExt = new Customerext()
                       {
                           AnnualConsumption = cfd.AnnualConsumption,
                           AnnualTurnover = cfd.AnnualTurnover,
                           DeveloperName = cfd.DeveloperName,
                           DisabledTime = cfd.DisabledTime ?? DateTime.MinValue,
                           DisabledReason = cfd.DisabledReason ?? default(long),
                           CustomerLevel = cfd.CustomerLevel,
                           CustomerLevelName = cfd.CustomerLevelName,
                           CompanyProfile = cfd.CompanyProfile,
                           IsChain = cfd.IsChain,
                           AverageExpense = cfd.AverageExpense,
                           BossName = cfd.BossName,
                           BussArea = (double)(cfd.BussArea ?? default),
                           ChainId = cfd.ChainId,
                           ChainName = cfd.ChainName,
                           CustomerLable = cfd.CustomerLable,
                           CustomerLableName = cfd.CustomerLableName,
                           IsImageStore = cfd.IsImageStore,
                           IsDalviTorCust = cfd.IsDalviTorCust,
                           Latitude = cfd.Latitude,
                           Longitude = cfd.Longitude,
                           ManagerCode = cfd.ManagerCode,
                           ManagerName = cfd.ManagerName,
                           MarketId = cfd.MarketId,
                           MarketName = cfd.MarketName,
                           MealsNumber = cfd.MealsNumber,
                           DalviTorClass = (DalviTor)(cfd.DalviTorClass ?? 0),
                           OtherReason = cfd.OtherReason,
                           OwerName = cfd.OwerName,
                           PinCode = cfd.PinCode,
                           PurchaseName = cfd.PurchaseName,
                           PurchasePhone = cfd.PurchasePhone,
                           Remark2 = cfd.Remark2,
                           TurnoverRate = cfd.TurnoverRate,
                           IsCondimentsKeyCustomer = cfd.IsCondimentsKeyCustomer,
                       },
                       CustomerDalviTorCustomerRel = dalviTorRels.Select(r => new DalviTorTerminalInfo()
                       {
                           ChildCustAddr = r.ChildCustAddr,
                           ChildCustCode = r.ChildCustCode,
                           ParentCustId = r.ParentCustId,
                           ChildCustEmpNames = r.ChildCustEmpNames,
                           ChildCustId = r.ChildCustId ?? 0,
                           ChildCustName = r.ChildCustName,
                           Id = r.Id,
                           IsValid = r.IsValid,
                           Remark = r.Remark,
                       }).ToList(),
                       CustomerTypeInfo = e.CustomerType != null ? new CustomerTypeLookUpDto()
                       {
                           Id = e.CustomerType.Id,
                           Code = e.CustomerType.Code,
                           IsValid = e.CustomerType.IsValid,
                           Name = e.CustomerType.Name
                       } : null,
                       IsDistribution = cfd.IsDistribution,
                       IsSubsidiaryCust = cfd.IsDistribution,
                       CompBranchId = cfd.BranchId ?? 0,
                       CompBranchInfo = new BranchLookupDto()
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
                       AddressInfo = new AddressInfo()
                       {
                            Address=primaryAddress?.Address,
                            Latitude=cfd.Latitude,
                            Longitude=cfd.Longitude,
                       }
                   };

                   return fbCustomerDetailDto;

               })?.ToList();
            });
            // The result holds what the transaction callback assigned, or the empty list if that
            // assignment did not happen.
            return result;
        }

        /// <summary>
        /// 查询前创建及待提交总数
        /// </summary>
        /// <returns>返回客户数量</returns>
        public async Task<int> QueryCreateCpCustomerUploadCountAsync()
        {
            // This uses the same filter as QueryCreateCpCustomerIdsAsync and
            // QueryCreateCpCustomerUploadAsync. Keep the three filters identical so the count
            // matches the customers that are actually uploaded.
            var count = await _customerService.CountAsync(query => query.Where(t => t.State == EntityState.Added && t.BussLineId == 100000041L && t.Type == 1));

            return count;
        }

        /// <summary>
        /// 查询前创建及待提交总数
        /// </summary>
        /// <returns>返回前创建及待提交客户Id</returns>
        public async Task<List<long>> QueryCreateCpCustomerIdsAsync()
        {
            var customers = await _customerService.GetEntitiesAsync(query => query.Where(t => t.State == EntityState.Added && t.BussLineId == 100000041L && t.Type == 1));
            // An empty list is returned instead of null when no customers match.
            var ids = customers.Select(r => r.Id)?.ToList() ?? new List<long>();

            return ids;
        }

        /// <summary>
        /// 查询新增CP客户(此时表里客户作为主)
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerCpCreateDto>> QueryCreateCpCustomerUploadAsync()
        {
            var ids = (await _customerService.GetEntitiesAsync(query => query.Where(t => t.State == EntityState.Added && t.BussLineId == 100000041L && t.Type == 1))).Select(r => r.Id)?.ToList();
            // When nothing is pending, an empty list is returned without building any upload data.
            if (ids?.Count == 0)
                return new List<CustomerCpCreateDto>();
            return await GetCreatedCpCustomerUpload(ids);
        }

        /// <summary>
        /// 新增CP客户上传成功
        /// </summary>
        public async Task UploadCpCustomerCreateAsync(long localId, long remoteId, string customerCode, bool success = true, string errorMsg = null)
        {
            // The CP detail is loaded before the id swap because afterwards no row exists under
            // localId. The entity read here carries every other field over to the row inserted
            // under the server id.
            var cpCustomerDetail = await _customerCpDetailService.GetEntityAsync(localId);
            await UpdateCustomerIdAsync(localId, remoteId, customerCode, (conn) =>
            {
                cpCustomerDetail.Id = remoteId;
                cpCustomerDetail.Code = customerCode;
                // Status is set to 1 together with the new id and code, so the reinserted row
                // reflects the server's assignment.
                cpCustomerDetail.Status = 1;
                // The state is set before the insert so that the reinserted row is already marked
                // unchanged and uploaded.
                cpCustomerDetail.SetLocalUnchangedState(UploadedState.Uploaded);

                //delete old local id and insert new id cpdetail
                conn.Delete<CustomerCpDetailEntity>(localId);
                // Deleting the row under localId and inserting the copy whose Id is now remoteId
                // replaces the primary key, which an in-place update could not change. Both steps
                // run on the connection handed to the UpdateCustomerIdAsync callback.
                conn.Insert(cpCustomerDetail);
            }, success, errorMsg);
        }

    }
}
