/*
 * Shared base for the customer-detail downloads: it fixes the service list, and each subclass
 * supplies the module. Before new data is saved, it works inside one transaction on the customers
 * in QueryParam. It first removes their visits with State 0 signed in before today, then passes
 * the ids from GetUnChangeCustIds to DeleteCustExtends. An empty customer list skips both steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class SyncDownCustomerDetailManager : SyncDownToStoreDBManager
    {
        /// <summary>
        /// This constructor is internal, so outside the assembly this type is built only through
        /// subclasses such as the Cp and Fb managers, which pass their module and set QueryParam.
        /// </summary>
        internal SyncDownCustomerDetailManager(DownloadModule downloadModule) : base(downloadModule)
        {
            this.RegisterService<CustomerAddressService>();
            this.RegisterService<CustomerConsumerService>();
            this.RegisterService<CustomerContactService>();
            this.RegisterService<CustomerCpDetailService>();
            this.RegisterService<CustomerDefinedTypeService>();
            this.RegisterService<CustomerEmployeeRelService>();
            this.RegisterService<CustomerFbDetailService>();
            this.RegisterService<CustomerDalviTorCustomerRelService>();
            this.RegisterService<CustomerPhotoService>();
            this.RegisterService<CustomerSaleProdLineService>();
            this.RegisterService<CustomerService>();
            this.RegisterService<CustomerTimelineService>();
            this.RegisterService<EmployeeService>();
            this.RegisterService<ZalnotixCustomerRelService>();
            this.RegisterService<VisitService>();
            this.RegisterService<CustomerStdExtService>();
            this.RegisterService<CustomerStdExtEmpService>();
            this.RegisterService<CustomerStdContactService>();
        }

        protected override async Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                var custIds = QueryParam.CustomerIds;
                // Returning here leaves the visit and extension tables untouched when no customer
                // is queried, and no empty IN list is built.
                if (custIds.Count <= 0)
                {
                    return;
                }
                //20201207 目前Mobile业务层存在bug，会在签退中删除签到表，但是公盘仓储层会跳过覆盖该表，暂时该处进行处理
                //bug描述：重新拉回数据时，已经签退的，本地又没有提交上去，但是公盘仓储层会跳过覆盖签到表，因为上次拉取的时候已经拉取过拜访表
                //解决方案：暂时该处进行处理，目前会在签退中删除已签到数据的签退表


                //20200514 因拜访还会有补录(SignInTime是添加拜访时的时间),导致公盘无法根据SignInTime进行递增,导致import会把本次query范围外的签到数据合并掉,从而导致的签到记录丢失
                ProcessVisitData(custIds, conn);
                //SignInTime不用于计算时间进许本地没有extInfo情况过滤,避免isSignIn异常导致问题
                var unChangeCustIds = conn.GetUnChangeCustIds(custIds);
                conn.DeleteCustExtends(unChangeCustIds);
            });
        }

        private void ProcessVisitData(List<long> custIds, SQLiteConnection conn)
        {
            // The placeholders must follow this list's order: one id per ?, then 0 for State, then
            // today's date. For ids 7 and 9 the filter becomes 'CustId in (?,?) and State = ? and
            // Date(SignInTime) < Date(?)' with 7, 9, 0 and DateTime.Today.
            var parameters = custIds.Select(r => (object)r).ToList();
            parameters.Add(0);
            var query = $"CustId in ({string.Join(",", custIds.Select(r => "?"))}) and State = ? and Date(SignInTime) < Date(?)"; //获取当天日期之前，还没有添加签退时间的记录
            var parameterList = new List<object>();
            parameterList.AddRange(parameters);
            parameterList.Add(DateTime.Today);
            var visitIds = conn.GetScalars<VisitEntity, long>(query, parameterList, "Id");
            // Only the Id column of the matching visits is read, and the delete is skipped when
            // none match.
            if (visitIds.Count > 0)
            {
                conn.BeachDelete<VisitEntity, long>(visitIds, "Id");
            }
        }
    }
}
