/*
 * Downloads the base reference data module. The constructor registers one service per reference
 * table. Before saving, BeforeSaveAsync calls DeleteAll on each matching entity in a single
 * transaction, so rows from earlier downloads are removed before the new files are saved. Nothing
 * here reads QueryParam, so the deletes ignore the download condition. The service list and the
 * DeleteAll list name the same 37 tables in the same order, and a table added to one list needs
 * its entry in the other.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownBaseDataManager : SyncDownToStoreDBManager
    {
        /// <summary>
        /// Registers the services for the BaseData module. The order matches the DeleteAll list in
        /// BeforeSaveAsync entry for entry, which makes it easy to see when a table is missing from
        /// one list.
        /// </summary>
        public SyncDownBaseDataManager() : base(DownloadModule.BaseData)
        {
            this.RegisterService<BillTypeService>();
            this.RegisterService<BillTypeSubService>();
            this.RegisterService<BranchBusinessLineRelService>();
            this.RegisterService<BranchService>();
            this.RegisterService<BusinessLineService>();
            this.RegisterService<ChainSystemService>();
            this.RegisterService<CompanyService>();
            this.RegisterService<CustomerChannelTypeService>();
            this.RegisterService<CustomerDefinedTypeService>();
            this.RegisterService<CustomerIndustryCustTypeRelService>();
            this.RegisterService<CustomerIndustryService>();
            this.RegisterService<CustomerIndustryTypeService>();
            this.RegisterService<CustomerLevelService>();
            this.RegisterService<CustomerSmallTypeService>();
            this.RegisterService<CustomerSystemService>();
            this.RegisterService<CustomerTinyTypeService>();
            this.RegisterService<CustomerTypeChannelTypeRelService>();
            this.RegisterService<CustomerTypeService>();
            this.RegisterService<DeliveryTypeService>();
            this.RegisterService<DistributorContractService>();
            this.RegisterService<DistributorReceivingCodeService>();
            this.RegisterService<DistributorService>();
            this.RegisterService<EmployeeService>();
            this.RegisterService<LovValueService>();
            this.RegisterService<MdpCustBizScopeService>();
            this.RegisterService<OrgService>();
            this.RegisterService<ProxyDeliveryCustomerCategoryRelService>();
            this.RegisterService<ProxyDeliveryCustomerService>();
            this.RegisterService<RegionService>();
            this.RegisterService<SpecialChannelDistributorOrgRelService>();
            this.RegisterService<SpecialChannelDistributorService>();
            this.RegisterService<SsoUserService>();
            this.RegisterService<SysParamService>();
            this.RegisterService<WarehouseService>();
            this.RegisterService<WholesaleMarketService>();
            this.RegisterService<DriverService>();
            this.RegisterService<CarShipService>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the services are registered before the
        /// condition is stored. This class never reads the condition itself.
        /// </summary>
        public SyncDownBaseDataManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }

        /// <summary>
        /// Takes the downloaded file list and a cancellation token but uses neither. The deletes
        /// run the same way whatever was downloaded.
        /// </summary>
        protected override async Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            // RunInTransactionAsync commits only if every DeleteAll returns. An exception in any
            // of them rolls back the whole batch, so the base tables are never left partly
            // emptied.
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                conn.DeleteAll<BillTypeEntity>(true);
                conn.DeleteAll<BillTypeSubEntity>(true);
                conn.DeleteAll<BranchBusinessLineRelEntity>(true);
                conn.DeleteAll<BranchEntity>(true);
                conn.DeleteAll<BusinessLineEntity>(true);
                conn.DeleteAll<ChainSystemEntity>(true);
                conn.DeleteAll<CompanyEntity>(true);
                conn.DeleteAll<CustomerChannelTypeEntity>(true);
                conn.DeleteAll<CustomerDefinedTypeEntity>(true);
                conn.DeleteAll<CustomerIndustryCustTypeRelEntity>(true);
                conn.DeleteAll<CustomerIndustryEntity>(true);
                conn.DeleteAll<CustomerIndustryTypeEntity>(true);
                conn.DeleteAll<CustomerLevelEntity>(true);
                conn.DeleteAll<CustomerSmallTypeEntity>(true);
                conn.DeleteAll<CustomerSystemEntity>(true);
                conn.DeleteAll<CustomerTinyTypeEntity>(true);
                conn.DeleteAll<CustomerTypeChannelTypeRelEntity>(true);
                conn.DeleteAll<CustomerTypeEntity>(true);
                conn.DeleteAll<DeliveryTypeEntity>(true);
                conn.DeleteAll<DistributorContractEntity>(true);
                conn.DeleteAll<DistributorReceivingCodeEntity>(true);
                conn.DeleteAll<DistributorEntity>(true);
                conn.DeleteAll<EmployeeEntity>(true);
                conn.DeleteAll<LovValueEntity>(true);
                conn.DeleteAll<MdpCustBizScopeEntity>(true);
                conn.DeleteAll<OrgEntity>(true);
                conn.DeleteAll<ProxyDeliveryCustomerCategoryRelEntity>(true);
                conn.DeleteAll<ProxyDeliveryCustomerEntity>(true);
                conn.DeleteAll<RegionEntity>(true);
                conn.DeleteAll<SpecialChannelDistributorOrgRelEntity>(true);
                conn.DeleteAll<SpecialChannelDistributorEntity>(true);
                conn.DeleteAll<SsoUserEntity>(true);
                conn.DeleteAll<SysParamEntity>(true);
                conn.DeleteAll<WarehouseEntity>(true);
                conn.DeleteAll<WholesaleMarketEntity>(true);
                conn.DeleteAll<DriverEntity>(true);
                conn.DeleteAll<CarShipEntity>(true);
            });
        }
    }
}
