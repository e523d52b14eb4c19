using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Exceptions;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.Models;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using System.Text.RegularExpressions;
using EzPinyin;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        #region 编辑客户信息（门店注册）
        /// <summary>
        /// 编辑客户信息（门店注册）
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<object> EditCustomer(CustomerDetailDto updateDto, long id)
        {
            bool rg = Regex.IsMatch(updateDto.Name, "^[一-龥A-Za-z0-9-_*().（）\\s+]+$");
            if (!rg)
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            updateDto.Id = id;
            bool result = true;
            // Validation in ProcessFbCustomerInfo and the four-level id lookup in
            // Convert2FbEntityPackageAsync both run inside the transaction, so a thrown
            // CaltaRo1Exception there leaves nothing written.
            await _dbContext.RunInTransactionAsync(conn=> {
                ProcessFbCustomerInfo(conn, updateDto);
                FbEntityPackage entity = Convert2FbEntityPackageAsync(conn, updateDto);
                entity.Id = updateDto.Id;

                // The converted entity lacks the stored state, create time, upload state and local
                // id, so the current rows are read back. Their child lists tell which photos,
                // contacts, links and addresses to delete.
                FbEntityPackage? oldEntity = CustomerHelper.GetFbEntityPackage(conn, new List<long> { entity.Id })?.FirstOrDefault();

                // When no stored customer exists, the method returns false without writing
                // anything. The caller gets false rather than an exception.
                if (oldEntity?.Customer == null)
                {
                    result = false;
                    return;
                }

                //更新价格套
                conn.Execute("delete from price_set_customer_rel where CustomerId = ? ", updateDto.Id);

                // Existing price set links are always removed first. A new one is added only for a
                // positive id, so a zero or negative PriceSetId leaves the customer with no price
                // set.
                if (updateDto.PriceSetId > 0)
                {
                    conn.Insert(new PriceSetCustomerRelEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = updateDto.Id,
                        CompanyId = appScaffold.CompanyId,
                        PriceSetId = updateDto.PriceSetId,
                        IsValid = true
                    });
                }

                // Coordinates are copied onto both rows and flagged only when
                // DetectGeolocationChange reports a change against the stored detail. Otherwise
                // both keep the values the conversion already set.
                bool locationChanged = DetectGeolocationChange(oldEntity.CustomerDetail, updateDto.CustomerExt.Latitude, updateDto.CustomerExt.Longitude);
                if (locationChanged)
                {
                    entity.Customer.Latitude = updateDto.CustomerExt.Latitude;
                    entity.Customer.Longitude = updateDto.CustomerExt.Longitude;
                    entity.CustomerDetail.Latitude = updateDto.CustomerExt.Latitude;
                    entity.CustomerDetail.Longitude = updateDto.CustomerExt.Longitude;
                    entity.CustomerDetail.LocationChanged = true;
                }

                //赋值未修改的属性
                entity.Customer.State = oldEntity.Customer.State;
                // These fields are not carried in the request. Copying them from the stored rows
                // keeps the update from resetting them to default values.
                entity.Customer.CreateTime = oldEntity.Customer.CreateTime;
                entity.Customer.UploadState = oldEntity.Customer.UploadState;
                entity.Customer.LocalId = oldEntity.Customer.LocalId;

                entity.CustomerDetail.State = oldEntity.CustomerDetail.State;
                entity.CustomerDetail.CreateTime = oldEntity.CustomerDetail.CreateTime;
                entity.CustomerDetail.UploadState = oldEntity.CustomerDetail.UploadState;
                entity.CustomerDetail.LocalId = oldEntity.CustomerDetail.LocalId;

                // The local update state is set after the stored upload state is copied back, so
                // it can take that value into account.
                entity.Customer.SetLocalUpdateState();
                _ = conn.Update(entity.Customer);

                entity.CustomerDetail.SetLocalUpdateState();
                _ = conn.Update(entity.CustomerDetail);

                // 删除原有
                oldEntity.CustomerPhotos?.ForEach(photo =>
                {
                    // Each child collection is replaced, not merged: every old row is deleted and
                    // every incoming row is inserted under a new Snowflake id. Ids sent in the
                    // request are never reused.
                    _ = conn.Delete<CustomerPhotoEntity>(photo.Id);
                });
                // 保存新增
                entity.CustomerPhotos?.ForEach(item =>
                {
                    item.Id = Snowflake.GetInstance().Next();
                    // Photos, consumers, rule-point links and addresses are created with true,
                    // while staff links use false.
                    item.SetLocalCreateState(true);
                    _ = conn.Insert(item);
                });

                // 删除原有
                oldEntity.CustomerConsumers?.ForEach(consumer =>
                {
                    _ = conn.Delete<CustomerConsumerEntity>(consumer.Id);
                });
                // 保存新增
                entity.CustomerConsumers?.ForEach(item =>
                {
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(true);
                    _ = conn.Insert(item);
                });               

                // 删除原有
                oldEntity.CustomerEmployeeRels?.ForEach(employee =>
                {
                    _ = conn.Delete<CustomerEmployeeRelEntity>(employee.Id);
                });
                // 保存新增
                entity.CustomerEmployeeRels?.ForEach(item =>
                {
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(false);
                    _ = conn.Insert(item);
                });

                // 考核点关系 删除原有
                oldEntity.CustomerDalviTorCustomerRels.ForEach(item =>
                {
                    // Unlike the other old lists, this one has no null check, so a null
                    // CustomerDalviTorCustomerRels on the stored package throws and rolls back the
                    // whole edit.
                    _ = conn.Delete<CustomerDalviTorCustomerRelEntity>(item.Id);
                });

                entity.CustomerDalviTorCustomerRels?.ForEach(item =>
                {
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(true);
                    _ = conn.Insert(item);
                });

                // 客户地址 删除原有
                oldEntity.CustomerAddresses?.ForEach(item =>
                {
                    _ = conn.Delete<CustomerAddressEntity>(item.Id);
                });
                // 用户地址新增
                entity.CustomerAddresses?.ForEach(item =>
                {
                    item.Id = Snowflake.GetInstance().Next();
                    item.SetLocalCreateState(true);
                    _ = conn.Insert(item);
                });
            });
            // true means the edit was written. false means no stored customer was found under the
            // id.
            return result;
        } 
        #endregion

        #region 处理修改操作前的最新客户详情
        /// <summary>
        /// 处理修改操作前的最新客户详情
        /// </summary>
        /// <param name="connect"></param>
        /// <param name="updateDto"></param>
        private void ProcessFbCustomerInfo(SQLiteConnection connect,CustomerDetailDto updateDto)
        {
            //验证客户代码 【去掉请求中代码首尾空格再验证】
            if (!updateDto.Code.IsNull())
            {
                // Spaces are trimmed before matching, so " ab1 " passes as "ab1". The pattern
                // needs at least 3 characters from letters, digits, '.', '-' and '_'.
                updateDto.Code = updateDto.Code.Trims(' ');
                bool rg = Regex.IsMatch(updateDto.Code, "^[.\\-_A-Za-z0-9]{3,}$");
                if (!rg)
                    throw new CaltaRo1Exception("代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！");
            }

            // A shop address is required. Its RegionId is checked separately below.
            Custcontact? shopAddr = updateDto.CustContact.FirstOrDefault(c => c.AddrTypeId == CustContactType.门店地址);
            if (shopAddr == null)
                throw new CaltaRo1Exception("门店地址不能为空");

            // When no mailing address is sent, one is copied from the shop address. Every saved
            // customer therefore ends up with both address types.
            if (!updateDto.CustContact.Any(c => c.AddrTypeId == CustContactType.通信地址))
            {
                updateDto.CustContact.Add(new Custcontact()
                {
                    Address = shopAddr.Address,
                    AddrTypeId = CustContactType.通信地址,
                    CityName = shopAddr.CityName,
                    ContactTel = shopAddr.ContactTel,
                    CountyName = shopAddr.CountyName,
                    CustContactor = shopAddr.CustContactor,
                    CustId = shopAddr.CustId,
                    FullRegionId = shopAddr.FullRegionId,
                    FullRegionName = shopAddr.FullRegionName,
                    ProvinceName = shopAddr.ProvinceName,
                    RegionId = shopAddr.RegionId
                });
            }
            // The class is always set to the regular-terminal value here, so the branch below
            // never runs with the current assignment.
            DalviTorClassEnum ntp = DalviTorClassEnum.常规终端;
            updateDto.CustomerExt.DalviTorClass = ntp;
            if (ntp == DalviTorClassEnum.凯度规划)
            {
                updateDto.CustomerExt.IsDalviTorCust = false;
            }
            // A missing shop address or a RegionId of 0 both mean no administrative region was
            // chosen.
            if ((updateDto?.CustContact?.FirstOrDefault(c => c.AddrTypeId == CustContactType.门店地址)?.RegionId ?? 0) == 0)
            {
                throw new CaltaRo1Exception("请选择行政区域");
            }
        }
        #endregion

        #region 新增客户信息请求体转成对应的实体
        /// <summary>
        /// 新增客户信息请求体转成对应的实体
        /// </summary>
        /// <returns></returns>
        private FbEntityPackage Convert2FbEntityPackageAsync(SQLiteConnection connect, CustomerDetailDto dto)
        {
            // The shop address supplies the customer's address, contact, phone and region fields.
            // The type-1 photo supplies the customer photo fields.
            var shopAddr = dto.CustContact?.FirstOrDefault(c => c.AddrTypeId == CustContactType.门店地址);
            var custPhoto = dto.CustomerPhotos?.FirstOrDefault(c => c.PhotoTypeId == 1);
            // The type, business line and source system are fixed values, not taken from the
            // request.
            var entity = new FbEntityPackage()
            {
                Customer = new CustomerEntity()
                {
                    Id = dto.Id,
                    Type = 1,
                    CompanyId = dto.CompanyId,
                    DistributorContractId = dto.DistributorContractId,
                    DistributorId = dto.DistributorId,
                    BranchId = dto.CompBranchId,
                    IsWelnoto = dto.IsWelnoto,
                    Name = dto.Name,
                    Code = dto.Code,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    CustTypeId = dto.CustTypeId,
                    CustSmallTypeId = dto.CustSmallTypeId ?? 0,
                    CustTinyTypeId = dto.CustTinyTypeId ?? 0,
                    BussLineId = 100000042L,
                    SourceSysType = 32,
                    IsImageStore = dto.CustomerExt.IsImageStore,
                    IsChain = dto.CustomerExt.IsChain,
                    ChainId = dto.CustomerExt.ChainId,
                    ChainName = dto.CustomerExt.ChainName,
                    MarketId = dto.CustomerExt.MarketId,

                    Address = shopAddr?.Address,
                    Contactor = shopAddr?.CustContactor,
                    TelePhone = shopAddr?.ContactTel,
                    RegionId = shopAddr?.RegionId ?? 0,
                    Longitude = dto.CustomerExt.Longitude,
                    Latitude = dto.CustomerExt.Latitude,

                    PhotoId = custPhoto?.Id,
                    PhotoKey = custPhoto?.PhotoKey,
                    PhotoUrl = custPhoto?.PhotoPathUrl,

                    //是否考核点
                    DalviTorClass = (int?)dto.CustomerExt.DalviTorClass,
                    IsDalviTorCust = dto.CustomerExt.IsDalviTorCust!.Value,

                    RegionFullName = shopAddr.FullRegionId,
                    RegionFullPath = shopAddr.FullRegionName,
                    PinCode = dto.CustomerExt.PinCode,
                    PinyinFull = PinyinHelper.GetPinyin(dto.Name, string.Empty),
                    PinyinAbbr = PinyinHelper.GetInitial(dto.Name)
                },
                CustomerPhotos = dto.CustomerPhotos?.Select(c => new CustomerPhotoEntity()
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    PhotoTypeId = c.PhotoTypeId,
                    PhotoKey = c.PhotoKey,
                    PhotoUrl = c.PhotoUrl,
                    PhotoName = c.PhotoName,
                    KeySrcType = "S3",
                }).ToList(),
                CustomerDalviTorCustomerRels = dto.CustomerDalviTorCustomerRel?.Select(c => new CustomerDalviTorCustomerRelEntity()
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    DalviTorTerminalId = c.DalviTorTerminalId,
                    ProvinceId = c.ProvinceId,
                    ProvinceName = c.ProvinceName,
                    CityId = c.CityId,
                    CityName = c.CityName,
                    Remark = c.Remark,
                    IsValid = c.IsValid,
                    IsOutDated = c.IsOutDated
                }).ToList(),
                CustomerAddresses = dto.CustContact?.Select(c => new CustomerAddressEntity()
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    AddressType = (int)c.AddrTypeId,
                    Address = c.Address,
                    RegionId = c.RegionId,
                    FullRegionId = c.FullRegionId,
                    Contactor = c.CustContactor,
                    Telephone = c.ContactTel
                }).ToList(),
                CustomerEmployeeRels = dto.CustomerEmployeesRel?.Select(c => new CustomerEmployeeRelEntity()
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    EmpId = c.EmpId,
                    IsValid = c.IsValid,
                    Remark = c.Remark
                }).ToList(),
                CustomerConsumers = dto.CustomerConsumings?.Select(c => new CustomerConsumerEntity()
                {
                    Id = c.Id,
                    CustId = c.CustId,
                    AverageExpense = (decimal)c.AverageExpense,
                    ConsumingSubject = c.ConsumingSubject,
                    ConsumingSubjectName = c.ConsumingSubjectName,
                    IsValid = c.IsValid,
                    Remark = c.Remark
                }).ToList(),
                CustomerDetail = dto.GetEntity()
            };

            // The request's IsValid flag is stored inverted as IsDisable.
            entity.IsDisable = !dto.IsValid;

            //处理4级id
            var branch = connect.GetEntity<BranchEntity>(entity.BranchId);
            // The branch is looked up by the id copied from CompBranchId. A missing or disabled
            // branch rejects the edit before anything is written.
            if (branch == null)
            {
                throw new CaltaRo1Exception("未找到户头");
            }
            if (!branch.IsValid)
            {
                throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）已被禁用。");
            }
            // Branch, distributor, contract and company ids are set from the stored branch,
            // overriding the values copied from the request.
            entity.Set4LevelId(branch.Id, branch.DistributorId, branch.DistributorContractId, branch.CompanyId);

            return entity;
        }
        #endregion

        /// <summary>
        /// 分页查询CP门店
        /// </summary>
        public async Task<PagedResultDto<LanvoBex.Mobile.Data.Models.Customer.Cp.ListItemDto>> QueryCpCustomerListAsync(LanvoBex.Mobile.Data.Request.Customer.Cp.ListQueryCondition condition, CancellationToken cancellationToken = default)
        {
            PagedResultDto<LanvoBex.Mobile.Data.Models.Customer.Cp.ListItemDto> result = null;
            // Reads go through the transaction runner so they use its connection. result stays
            // null only if the query itself returns null.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                result = _customerService.QueryCpCustomerList(conn, condition);
            });
            return result;
        }
        /// <summary>
        /// 获取客户基本信息，用于提交实绩契约
        /// </summary>
        public async Task<CustomerForSelectDto> GetCustomerBaseInfoAsync(long id)
        {
            // A missing customer raises an exception rather than returning null.
            CustomerEntity customerEntity = await _customerService.GetEntityAsync(id);
            if (customerEntity == null)
            {
                throw new LanvoBex.Mobile.Data.Exceptions.CaltaRo1Exception("未找到客户");
            }
            return new CustomerForSelectDto
            {
                Id = customerEntity.Id,
                Code = customerEntity.Code,
                Name = customerEntity.Name,
                BranchId = customerEntity.BranchId,
                DistributorId = customerEntity.DistributorId,
                DistributorContractId = customerEntity.DistributorContractId,
                CompanyId = customerEntity.CompanyId,
                BussLineId = customerEntity.BussLineId,
            };
        }


        #region CP客户搜索
        /// <summary>
        /// CP客户搜索
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(CpCustomerQueryCondition request, CancellationToken cancellationToken = default)
        {
            // The token is not passed on, so cancellation has no effect on this search.
            return await _customerService.CpCustomerSearchAsync(request);
        }
        #endregion

        #region 获取CP客户详情
        /// <summary>
        /// 获取CP客户详情
        /// </summary>
        public async Task<CustomerCpDto> GetCpCustomerAsync(long customerId)
        {
            Data.Models.Customer.CustomerCpDto result = null;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                result = _customerService.GetCpCustomerd(conn, customerId);
            });
            return result;
        }
        #endregion
    }
}
