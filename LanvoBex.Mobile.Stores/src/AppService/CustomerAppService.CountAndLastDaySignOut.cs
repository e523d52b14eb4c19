/*
 * Returns the stored customer count and automatically signs out visits left open from before
 * today. The sign-out runs inside one database transaction. It finds the stale visits and stamps
 * each with a sign-out time and remark. It adds an "end visit" timeline entry for each one, clears
 * the visit flag on the affected customers, and then calls ProcessExtProline. Any exception is
 * swallowed, and the callback runs either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using EzPinyin;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {

        public Task<int> GetCountAsync()
        {
            return this._customerService.GetAllCountAsync();
        }

        /// <summary>
        /// 昨日签退
        /// </summary>
        /// <param name="callback">回调函数</param>
        public async void SignOutVisitOfLastDay(Action? callback)
        {
            // Midnight today is the cutoff, so a visit signed in yesterday at 17:00 matches and
            // one signed in today at 08:00 does not.
            var date = DateTime.Today;
            try
            {
                await this._dbContext.RunInTransactionAsync(conn =>
                {
                    // A sign-out time earlier than the sign-in time marks a visit that was never
                    // signed out, and visits already NotComplete are left out.
                    var v = conn.GetEntities<VisitEntity>(query => query.Where(t => t.SignInTime < date && t.SignOutTime < t.SignInTime && t.UploadState != UploadedState.NotComplete));
                    if (v.Count > 0)
                    {
                        var visitTimelines = new List<CustomerTimelineEntity>();
                        foreach (var x in v)
                        {
                            x.State = EntityState.Added;
                            // An uploaded visit drops back to NotComplete, and any other upload
                            // state is kept.
                            x.UploadState = x.UploadState == UploadedState.Uploaded ? UploadedState.NotComplete : x.UploadState;
                            x.SignOutTime = DateTime.Now;
                            x.SignOutRemark = "APP自动签退";
                            // The timeline's ActionTime takes the visit's sign-out time, while
                            // CreateTime and ModifyTime take this separate reading, so they can
                            // differ slightly.
                            var now = DateTime.Now;
                            var visitTimeline = new CustomerTimelineEntity
                            {
                                ActionName = "结束拜访",
                                ActionTime = x.SignOutTime,
                                BelongType = appScaffold.BelongType,
                                CreateTime = now,
                                CustId = x.CustId,
                                EmployeeId = appScaffold.EmpId,
                                EmployeeName = appScaffold.EmpName,
                                IsValid = true,
                                ModifyTime = now,
                                Status = 0,
                                UserName = appScaffold.UserName
                            };

                            visitTimelines.Add(visitTimeline);
                        }

                        // Distinct ids load each customer once, and only customers still flagged
                        // HasVisit are changed.
                        var custIds = v.Select(s => s.CustId).Distinct().ToList();
                        var customers = conn.Table<CustomerEntity>().Where(t => custIds.Contains(t.Id) && t.HasVisit == true).ToList();
                        foreach (var customer in customers)
                        {
                            customer.HasVisit = false;
                        }

                        conn.InsertAll(visitTimelines, false);
                        conn.UpdateAll(v, false);
                        conn.UpdateAll(customers, false);
                    }

                    // 终端额外产品
                    conn.ProcessExtProline();
                });
            }
            catch
            {
            }

            // Because the method is async void, the caller cannot await it, so this callback is
            // the only completion signal, and it fires even after a failure.
            callback?.Invoke();
        }
    }
}
