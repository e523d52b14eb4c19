/*
 * Builds upload payloads for customers from the local SQLite store, and records the result of a Cp
 * create upload. For the Fb line, one transaction loads customer packages by id. It batch-loads
 * the regions, employees and product lines those packages reference into dictionaries, then maps
 * each package to a CustomerDetailDto. For the Cp line, count and query methods select local
 * customer rows by entity state (Added or Modified) and pass their ids to
 * GetCreatedCpCustomerUpload or GetUpdatedCpCustomerUpload. After a create upload,
 * UploadCpCustomerCreateAsync re-keys the local Cp detail row to the id the server returned. The
 * partial class's _dbContext, _customerService and _customerCpDetailService fields are shared by
 * these methods.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Models;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 数据上传操作api
    /// </summary>
    public partial class DataUploadAppService
    {
        #region FB全貌数据
        /// <summary>
        /// 获取Fb待上传的客户数据
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private async Task<List<CustomerDetailDto>> GetFbCustomerDetailDto(List<long> ids)
        {
            // The transaction callback below overwrites this value. A null package list yields a
            // null result, because both the Select and the ToList are null-conditional.
            var result = new List<CustomerDetailDto>();
            // The package load and every lookup use the same conn inside one transaction. The
            // callback is synchronous, so result is assigned before the await completes and is
            // returned at the end.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Each package bundles one customer with its detail, branch, type, addresses,
                // employee rels, photos, consumptions and related-customer collections, all keyed
                // by the requested ids.
                var customerPackages = CustomerHelper.GetFbEntityPackage(conn, ids);

                //获取下级区域
                var regionIds = customerPackages.SelectMany(f => f.CustomerAddresses.Select(r => r.RegionId))
                    .Distinct().ToList();
                // Region lookup is batched: one fetch for all distinct region ids across every
                // package. For example, three addresses in region 5 across two customers cause a
                // single load of region 5.
                var regionList = conn.GetEntitiesByIds<RegionEntity>(regionIds);
                // The keys are unique because regionIds was made distinct. A region that was not
                // found is simply absent, and the later TryGetValue then leaves FullRegionName
                // null.
                var regionListG = regionList.ToDictionary(r => r.Id);

                //获取负责人的信息
                var empIds = customerPackages.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.EmpId))
                    .Distinct().ToList();
                // Employees are fetched once for all distinct EmpId values of all employee rels,
                // not once per customer.
                var empList = conn.GetEntitiesByIds<EmployeeEntity>(empIds);
                var empDictory = empList.ToDictionary(r => r.Id);
                // Product line names use the same batch pattern, keyed by id so each rel can be
                // resolved without another query.
                var productLineIds = customerPackages.SelectMany(f => f.CustomerEmployeeRels.Select(r => r.ProductLineId))
                                  .Distinct().ToList();
                var productLines = conn.GetEntitiesByIds<ProductLineEntity>(productLineIds);
                var productLineNameDict = productLines.ToDictionary(r => r.Id, r => r.Name);
                //拼接数据
                result = customerPackages?.Select(e =>
                 {
                     var customer = e.Customer;
                     var detail = e.CustomerDetail;
                     var branch = e.Branch;
                     var cstomerEmployeeRels = e.CustomerEmployeeRels;
                     var customerPhotos = e.CustomerPhotos;
                     var zalnotixCustomerRels = e.ZalnotixCustomerRels;
                     var customerAddress = e.CustomerAddresses;
                     var customerRels = e.CustomerDalviTorCustomerRels;
                     // Only the first shop-type address is used, and only for AddressInfo.Address.
                     // When a customer has none, address is null and that field stays null.
                     var address = customerAddress.FirstOrDefault(add => add.AddressType == (int)CustomerAddressTypeEnum.ShopAddress);
                     //基础信息
                     var customerDetailDto = new CustomerDetailDto
                     {
                         ErrorMsg = customer.ErrorMsg,
                         UniqueId = detail.UniqueId,
                         Name = customer.Name,
                         Code = customer.Code,
                         CompanyId = customer.CompanyId,
                         CreateTime = customer.CreateTime,
                         CustChannelTypeId = customer.CustChannelTypeId,
                         IsWelnoto = customer.IsWelnoto,
                         ParentCustId = detail?.ParentCustId,
                     };
                     //拼接员工
                     customerDetailDto.CustomerEmployeesRel = cstomerEmployeeRels.Select(r =>
                     {
                         // An employee missing from the local table leaves emp null. The Emp*
                         // fields then become null, while EmpId is still copied from the rel.
                         empDictory.TryGetValue(r.EmpId, out var emp);
                         // A product line id that is not in the dictionary gives a null
                         // ProductLineName instead of throwing.
                         var productLineName = productLineNameDict.ContainsKey(r.ProductLineId)
                             ? productLineNameDict[r.ProductLineId] : null;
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
                             ProductLineName = productLineName
                         };
                     }).ToList();
                     //拼接客户图片
                     customerDetailDto.CustomerPhotos = customerPhotos.Select(r => new CustomerPhotoDto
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
                     }).ToList();
                     //拼接其他省略
                     customerDetailDto.PriceSetId = detail.PriceSetId.GetValueOrDefault();
                     customerDetailDto.ModifyTime = detail.ModifyTime;
                     // Each Zalnotix rel becomes a ZalnotixCustomer carrying only its FC customer
                     // id and name.
                     customerDetailDto.MobileFCCustomers = zalnotixCustomerRels.Select(r => new ZalnotixCustomer
                     {
                         Id = r.FCCustomerId,
                         Name = r.FCCustomerName,
                     }).ToList();
                     customerDetailDto.Remark = detail.Remark;
                     customerDetailDto.CustTypeId = detail.CustTypeId.GetValueOrDefault();
                     customerDetailDto.DistributorContractId = detail.DistributorContractId;
                     customerDetailDto.DistributorId = detail.DistributorId.GetValueOrDefault();
                     customerDetailDto.SourceSysTypeId = detail.SourceSysTypeId.GetValueOrDefault();
                     customerDetailDto.Id = detail.Id;
                     // A missing business line on the detail falls back to the Fb enum value, so
                     // every DTO built here carries a line id.
                     customerDetailDto.BussLineId = detail.BussLineId.GetValueOrDefault((long)BusinessLineEnum.Fb);
                     // Every address becomes a contact, not only the shop address. AddressType is
                     // cast straight to CustContactType, so the stored integers must line up with
                     // that enum's values.
                     customerDetailDto.CustContact = customerAddress.Select(r =>
                     {
                         // TryGetValue leaves rgion null for an unknown region, so FullRegionName
                         // is null for that contact.
                         regionListG.TryGetValue(r.RegionId, out var rgion);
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
                             FullRegionName = rgion?.FullName
                         };
                     }).ToList();
                     //客户消费
                     customerDetailDto.CustTinyTypeId = detail.CustTinyTypeId.GetValueOrDefault();
                     customerDetailDto.CustSmallTypeId = detail.CustSmallTypeId.GetValueOrDefault();
                     // AverageExpense is cast to double for the DTO. A null CustId on a
                     // consumption row becomes 0.
                     customerDetailDto.CustomerConsumings = e.CustomerConsumers.Select(r => new CustomerConsuming
                     {
                         AverageExpense = (double)r.AverageExpense,
                         ConsumingSubject = r.ConsumingSubject,
                         ConsumingSubjectName = r.ConsumingSubjectName,
                         CustId = r.CustId.GetValueOrDefault(),
                         IsValid = r.IsValid,
                         Remark = r.Remark
                     }).ToList();
                     //客户扩展拼接
                     customerDetailDto.IsValid = detail.IsValid;
                     // Nulls are flattened here. A null DisabledTime becomes DateTime.MinValue, a
                     // null BussArea becomes 0 and a null DalviTorClass becomes the enum default. The
                     // server cannot tell these apart from real values.
                     var ext = new Customerext
                     {
                         AnnualConsumption = detail.AnnualConsumption,
                         AnnualTurnover = detail.AnnualTurnover,
                         DeveloperName = detail.DeveloperName,
                         DisabledTime = detail.DisabledTime ?? default(System.DateTime),
                         CustomerLevel = detail.CustomerLevel,
                         DisabledReason = detail.DisabledReason.GetValueOrDefault(),
                         CustomerLevelName = detail.CustomerLevelName,
                         CompanyProfile = detail.CompanyProfile,
                         IsChain = detail.IsChain,
                         AverageExpense = detail.AverageExpense,
                         BossName = detail.BossName,
                         BussArea = (double)detail.BussArea.GetValueOrDefault(),
                         ChainId = detail.ChainId,
                         ChainName = detail.ChainName,
                         CustomerLable = detail.CustomerLable,
                         CustomerLableName = detail.CustomerLableName,
                         IsImageStore = detail.IsImageStore,
                         IsDalviTorCust = detail.IsDalviTorCust,
                         Latitude = detail.Latitude,
                         Longitude = detail.Longitude,
                         ManagerCode = detail.ManagerCode,
                         ManagerName = detail.ManagerName,
                         MarketId = detail.MarketId,
                         MarketName = detail.MarketName,
                         MealsNumber = detail.MealsNumber,
                         DalviTorClass = ((DalviTor?)detail.DalviTorClass).GetValueOrDefault(),
                         OtherReason = detail.OtherReason,
                         OwerName = detail.OwerName,
                         PinCode = detail.PinCode,
                         PurchaseName = detail.PurchaseName,
                         PurchasePhone = detail.PurchasePhone,
                         Remark2 = detail.Remark2,
                         TurnoverRate = detail.TurnoverRate,
                         IsCondimentsKeyCustomer = detail.IsCondimentsKeyCustomer,
                         CustSystemId = detail.CustomerSystemId
                     };
                     // The extension block is attached after it is fully built from detail.
                     customerDetailDto.CustomerExt = ext;

                     //拼接终端客户数据
                     customerDetailDto.CustomerDalviTorCustomerRel = customerRels.Select(r => new DalviTorTerminalInfo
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
                     }).ToList();
                     //客户类型
                     customerDetailDto.CustomerTypeInfo = e.CustomerType == null ? null : new CustomerTypeLookUpDto
                     {
                         Id = e.CustomerType.Id,
                         Code = e.CustomerType.Code,
                         IsValid = e.CustomerType.IsValid,
                         Name = e.CustomerType.Name
                     };
                     customerDetailDto.IsDistribution = detail.IsDistribution;
                     customerDetailDto.IsSubsidiaryCust = detail.IsDistribution;
                     // CompBranchId comes from the detail's BranchId, defaulting to 0. The branch
                     // info object below is filled from the package's own branch entity instead.
                     customerDetailDto.CompBranchId = detail.BranchId.GetValueOrDefault();
                     //事业部信息
                     customerDetailDto.CompBranchInfo = new BranchLookupDto()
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
                     };
                     // The street text comes from the shop address picked earlier, while the
                     // coordinates come from the detail row.
                     customerDetailDto.AddressInfo = new AddressInfo()
                     {
                         Address = address?.Address,
                         Latitude = detail.Latitude,
                         Longitude = detail.Longitude
                     };
                     return customerDetailDto;
                 })?.ToList();
            });
            // result holds the value assigned inside the transaction callback.
            return result;
        }

        #endregion

        /// <summary>
        /// 查询CP新建客户待上传总数
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryCreateCpCustomerUploadCountAsync()
        {
            // Uses the same three filters as QueryCreateCpCustomerUploadAsync: state Added, Cp
            // business line and customer type. The count therefore matches that list's length when
            // the table does not change between the two calls.
            return await _customerService.CountAsync(query => query.Where(t => t.State == EntityState.Added && t.BussLineId == (long)BusinessLineEnum.Cp && t.Type == (int)CustomerType.Customer));
        }

        /// <summary>
        /// 查询CP新建客户上传对象
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerCpCreateDto>> QueryCreateCpCustomerUploadAsync()
        {
            // Whole entities are loaded, but only their ids are used to build the payloads.
            var addCustomers = await _customerService.GetEntitiesAsync(query => query.Where(t => t.State == EntityState.Added && t.BussLineId == (long)BusinessLineEnum.Cp && t.Type == (int)CustomerType.Customer));
            var customerIds = addCustomers.Select(r => r.Id).ToList();
            // With no pending customers, an empty list is returned and GetCreatedCpCustomerUpload
            // is not called.
            if (customerIds?.Count == 0)
            {
                return new List<CustomerCpCreateDto>();
            }
            return await GetCreatedCpCustomerUpload(customerIds);
        }

        /// <summary>
        /// 上传新建CP客户状态
        /// </summary>
        /// <param name="localId">本地客户ID</param>
        /// <param name="remoteId">上传新建返回客户ID</param>
        /// <param name="customerCode">上传新见返回编码</param>
        /// <param name="success"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public async Task UploadCpCustomerCreateAsync(long localId, long remoteId, string customerCode, bool success = true, string errorMsg = null)
        {
            // The detail row is read before the update, so it can be re-inserted under the remote
            // id once the local row is gone.
            var cpCustomerDetail = await _customerCpDetailService.GetEntityAsync(localId);
            // The lambda is handed to UpdateCustomerIdAsync together with success and errorMsg. It
            // only touches the Cp detail row, re-keying it to match the customer id change made
            // there.
            await UpdateCustomerIdAsync(localId, remoteId, customerCode, conn =>
            {
                //覆盖主键ID为远程ID
                cpCustomerDetail.Id = remoteId;
                // The server-assigned code replaces the local one, so later uploads send the code
                // the server knows.
                cpCustomerDetail.Code = customerCode;
                // The detail status is set to Waiting at the moment the create upload is recorded.
                cpCustomerDetail.Status = (int)CustDetailStatus.Waiting;
                // Marks the row with the Uploaded state through SetLocalUnchangedState before it
                // is re-inserted, so the stored copy carries that state.
                cpCustomerDetail.SetLocalUnchangedState(UploadedState.Uploaded);
                // The primary key cannot be changed in place, so the old row is removed by
                // localId. The entity already holds remoteId, which is why the delete uses the id
                // and not the entity. Deleting before inserting also avoids a key clash when
                // localId and remoteId happen to be equal.
                conn.Delete<CustomerCpDetailEntity>(localId);
                // The insert stores the same detail data under the remote id, with the new code,
                // status and state.
                conn.Insert(cpCustomerDetail);
            }, success, errorMsg);
        }

        /// <summary>
        /// 查询CP更新客户上传对象
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerCpUpdateDto>> QueryUpdateCpCustomerUploadAsync()
        {
            // Mirrors the create query but selects rows in the Modified state, meaning customers
            // that already exist remotely and have local edits.
            var updateCustomers = await _customerService.GetEntitiesAsync(query => query.Where(t => t.State == EntityState.Modified && t.BussLineId == (long)BusinessLineEnum.Cp && t.Type == (int)CustomerType.Customer));
            var customerIds = updateCustomers.Select(r => r.Id).ToList();
            // As with the create path, no pending customers means an empty list and no call to
            // GetUpdatedCpCustomerUpload.
            if (customerIds?.Count == 0)
            {
                return new List<CustomerCpUpdateDto>();
            }
            // Payload building for the update path is delegated to GetUpdatedCpCustomerUpload,
            // using only the collected ids.
            return await GetUpdatedCpCustomerUpload(customerIds);
        }
    }
}
