/*
 * Downloads the customer-list module into the local store database. The constructor passes
 * DownloadModule.CustomerList to SyncDownToStoreDBManager and registers store services for
 * customer, employee, visit-plan and related tables. BeforeSaveAsync empties local tables inside
 * one transaction. The cleared set is wider than the registered services: besides customer tables
 * it also removes local sale orders, Sedo orders with their drafts and status logs, and activity
 * check data. SyncDownLocationCustomerManager derives from this class and reuses both the
 * registrations and the clearing step.
 */
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 下载客户列表管理类
    /// </summary>
    public class SyncDownCustomerListManager: SyncDownToStoreDBManager
    {
        /// <summary>
        /// Passes DownloadModule.CustomerList up to the base manager, then registers one store
        /// service type per RegisterService call.
        /// </summary>
        public SyncDownCustomerListManager() : base(DownloadModule.CustomerList)
        {
            RegisterService<CustomerAddressService>();
            RegisterService<CustomerConsumerService>();
            RegisterService<CustomerContactService>();
            RegisterService<CustomerCpDetailService>();
            RegisterService<CustomerStdExtService>();
            RegisterService<CustomerStdExtEmpService>();
            RegisterService<CustomerStdContactService>();
            RegisterService<CustomerDefinedTypeService>();
            RegisterService<CustomerEmployeeRelService>();
            RegisterService<CustomerFbDetailService>();
            RegisterService<CustomerDalviTorCustomerRelService>();
            RegisterService<CustomerPhotoService>();
            RegisterService<CustomerSaleProdLineService>();
            RegisterService<CustomerService>();
            RegisterService<CustomerTimelineService>();
            RegisterService<EmployeeService>();
            RegisterService<ZalnotixCustomerRelService>();
            RegisterService<VisitPlanScheduleService>();
            RegisterService<CustomerAddressService>();

        }

        protected override async Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            // All deletes run inside one RunInTransactionAsync callback on the shared
            // StoreRoom.Default.DbContext, so they are grouped into a single transaction rather
            // than committed table by table.
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                // Within each order group the detail rows go first, then draft details, drafts,
                // order headers and status logs.
                conn.DeleteAll<SaleOrderDetailEntity>(true);
                conn.DeleteAll<SaleOrderDraftDetailEntity>(true);
                conn.DeleteAll<SaleOrderDraftEntity>(true);
                conn.DeleteAll<SaleOrderEntity>(true);
                conn.DeleteAll<SaleOrderStatusLogEntity>(true);


                conn.DeleteAll<SedoOrderDetailEntity>(true);
                conn.DeleteAll<SedoOrderDraftDetailEntity>(true);
                conn.DeleteAll<SedoOrderDraftEntity>(true);
                conn.DeleteAll<SedoOrderEntity>(true);
                conn.DeleteAll<SedoOrderStatusLogEntity>(true);
                conn.DeleteAll<CustomerAddressEntity>(true);
                conn.DeleteAll<CustomerConsumerEntity>(true);
                conn.DeleteAll<CustomerContactEntity>(true);
                conn.DeleteAll<CustomerCpDetailEntity>(true);
                conn.DeleteAll<CustomerStdExtEntity>(true);
                conn.DeleteAll<CustomerStdExtEmpEntity>(true);
                conn.DeleteAll<CustomerStdContactEntity>(true);
                conn.DeleteAll<CustomerEmployeeRelEntity>(true);
                conn.DeleteAll<CustomerFbDetailEntity>(true);
                conn.DeleteAll<CustomerDalviTorCustomerRelEntity>(true);
                conn.DeleteAll<CustomerPhotoEntity>(true);
                conn.DeleteAll<CustomerSaleProdLineEntity>(true);
                conn.DeleteAll<ActivityCheckEntity>(true);
                conn.DeleteAll<ActivityCheckPhotoEntity>(true);
                conn.DeleteAll<ActivityDetailEntity>(true);
                conn.DeleteAll<ActivityRennorixRoleEntity>(true);

                // CustomerEntity is cleared only after the tables that hang off a customer, and
                // visit-plan schedules are cleared last.
                conn.DeleteAll<CustomerEntity>(true);
                conn.DeleteAll<VisitPlanScheduleEntity>(true);
            });
        }
    }
}
