/*
 * Keeps customer, contact, visit and timeline rows in a local SQLite database consistent as an
 * employee creates customers, signs in and out of visits, and disables or authorizes customers.
 * Each public method does its work inside a connection or transaction wrapper from the base
 * service and reports back through an InvokeResult; AddCustomer is the exception, throwing an
 * ApplicationException when a called service fails. A customer's HasVisit flag is the shared
 * state: sign-in sets it, while sign-out and Check clear it. Each of these also writes a
 * CustomerTimelineEntity row. Customer and contact codes are derived from the newest existing row,
 * and both generators take the caller's connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using FluentValidation.Results;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using FluentValidation.Internal;
using EzPinyin;
using static LanvoBex.Mobile.Stores.Entity.BaseEntity<long>;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// Closes visits that were signed in before date and are still open. Each one gets the
        /// current time as its sign-out, a fixed remark and a matching end-of-visit timeline row,
        /// and the customers involved lose their HasVisit flag.
        /// </summary>
        public void Check(DateTime date)
        {
            base.ConnExecute((conn) =>
            {
                // A visit counts as open when SignOutTime is earlier than SignInTime, the same
                // test EditVisitSignIn uses. Only rows signed in before date and not yet uploaded
                // are picked up.
                List<VisitEntity> visit = conn.GetEntities<VisitEntity>(query => query.Where(t => t.SignInTime < date && t.SignOutTime < t.SignInTime && t.UploadState != UploadedState.Uploaded));

                if (visit.Count > 0)
                {
                    // The ids are made distinct, so a customer with several stale visits is loaded
                    // and reset only once.
                    List<long> custIds = visit.Select(s => s.CustId).Distinct().ToList();
                    List<CustomerTimelineEntity> timels = new List<CustomerTimelineEntity>();
                    foreach (VisitEntity vst in visit)
                    {
                        vst.State = EntityState.Added;
                        vst.UploadState = vst.UploadState == UploadedState.Uploaded ? UploadedState.NotComplete : vst.UploadState;
                        // ActionTime in the timeline row below is read from vst.SignOutTime after
                        // this assignment, so each visit and its timeline row share the same
                        // sign-out moment.
                        vst.SignOutTime = DateTime.Now;
                        vst.SignOutRemark = "APP自动签退";
                        DateTime now = DateTime.Now;
                        CustomerTimelineEntity timel = new CustomerTimelineEntity()
                        {
                            ActionName = "结束拜访",
                            ActionTime = vst.SignOutTime,
                            BelongType = (int)appScaffold.BelongType,
                            CreateTime = now,
                            CustId = vst.CustId,
                            EmployeeId = appScaffold.EmpId,
                            EmployeeName = appScaffold.EmpName,
                            IsValid = true,
                            ModifyTime = now,
                            Status = (int)AuditState.NotCommit,
                            UserName = appScaffold.UserName
                        };
                        timels.Add(timel);
                    }
                    // Only customers whose HasVisit is still true are loaded, so customers already
                    // cleared are not rewritten.
                    List<CustomerEntity> customers = conn.Table<CustomerEntity>().Where(t => custIds.Contains(t.Id) && t.HasVisit == true).ToList();

                    foreach (CustomerEntity customer in customers)
                    {
                        customer.HasVisit = false;
                    }

                    // All three batches are written on the same connection after the loop; when no
                    // stale visit is found, nothing is written.
                    conn.InsertAll(timels, false);
                    conn.UpdateAll(visit, false);
                    conn.UpdateAll(customers, false);
                }

                // This runs on every call, including when no stale visit exists.
                conn.ProcessExtProline();
            });
        }
    }

    public partial class CustomerAppService : BaseAppService<CustomerEntity>
    {
        /// <summary>
        /// 添加客户
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="isSave">是否直接保存</param>
        /// <returns></returns>
        public InvokeResult<CustomerEntity> AddCustomer(CreateCustomerFrom parameter, bool isSave)
        {
            // Inside the transaction wrapper the steps run in this order: duplicate check,
            // defaults for a new customer, code generation, contact and visit preparation, then
            // saves of the customer, contact, management record, visit and certificate. Each later
            // record takes customer.ID as it stands after the customer's Save.
            return base.ConnExecuteTrans<InvokeResult<CustomerEntity>>(conn =>
            {
                InvokeResult<CustomerEntity> rslt = new InvokeResult<CustomerEntity>();
                string phone = parameter.main.PhoneNumber;
                string tel = parameter.main.Telephone1;

                CustomerEntity customer = parameter.main;
                //塞入默认值
                DateTime now = DateTime.Now;
                customer.ModifyTime = now;

                // A customer is a duplicate when phone number, first telephone and belong type all
                // match an existing row whose audit state is not Abort. For example, two entries
                // with the same mobile and landline under one belong type conflict unless the
                // older one was aborted.
                var exist = conn.Table<CustomerEntity>().Where(t => t.PhoneNumber == phone && t.Telephone1 == tel && t.BelongType == appScaffold.BelongType && t.AuditState != (int)AuditState.Abort).FirstOrDefault();

                if (exist != null)
                {
                    // This returns before any write, so a duplicate leaves the database unchanged.
                    rslt.CustomError("由于数据冲突，客户未创建，请尽快到客户列表里查找");
                    return rslt;
                }

                //更改客户联系人信用代码的值 输入了信用代码则按用户的输入作为客户的身份证号
                if (!string.IsNullOrEmpty(parameter.main.IdCardNo))
                {
                    // Only a non-empty IdCardNo overrides the contact's IdCardNumber; an empty one
                    // leaves the contact's value as supplied.
                    parameter.contact.IdCardNumber = parameter.main.IdCardNo;
                }

                // The defaults below apply only to a customer in Added state. An existing customer
                // keeps its stored values and only has ModifyTime, IdCardNo, BankCardNo and, if
                // empty, Code refreshed.
                if (customer.State == EntityState.Added)
                {
                    customer.BelongType = (int)appScaffold.BelongType;
                    customer.IsDefault = false;
                    customer.CreateTime = now;
                    // A new customer starts in Transfering status, and further down its audit
                    // state is set to Auding.
                    customer.Status = (int)CustomerStatus.Transfering;

                    //客户编码
                    string newCustCode = CreateCustomerCode(conn);
                    // The code comes from CreateCustomerCode on this same connection, so it
                    // continues from the newest customer created today.
                    customer.Code = newCustCode;
                    //新客户初始值 为null时判断无效
                    customer.DistributionLevelCode = 0;
                    customer.DistributionChannelCode = 0;
                    customer.DivisionCode = 0;
                    customer.Turnover = 0;
                    customer.SalesMonthAverage = 0;
                    customer.VisitTimes = 0;//拜访次数
                    customer.VisitTimesMonth = 0;//本月拜访次数
                    customer.CreditMaxAmount = 0;
                    customer.CreditBalance = 0;//信用余额
                    customer.CreditRestoreAmount = 0;
                    customer.PayWater = 0;
                    customer.LastPaidAmountTotal = 0;
                    customer.LastPaidAmountWrite = 0;
                    customer.LastVisitTime = now;
                    customer.LastPaidTime = now;
                    customer.NextVisitTime = now;
                    customer.BirthDay = now;
                    customer.BankCardIssueDate = now;
                    customer.IdCardNoissueDate = now;
                    customer.AreaName = "";
                    customer.GmapCustomerType = "";

                    customer.AcceptEmail = "";
                    customer.AlsoCalled = "";
                    customer.AreaId = 0;
                    customer.AssociatedEmpId = 0;
                    customer.AssociatedEmployeeCode = "";
                    customer.AuditOpinion = "";
                    customer.AuditOpinionReason = "";
                    customer.AuditState = (int)AuditState.Auding;
                    customer.PlanVisitTimes = 0;
                    customer.Telephone2 = "";
                    customer.PayType = 0;
                    customer.PaymentDays = 0;
                    customer.PaidAmountTotal = 0;
                    customer.PaidAmountWrite = 0;
                    customer.LastVisitCommunication = "";
                    customer.LastPaidCommunication = "";
                    customer.OpenBankPlace = "";
                    customer.OpenBankCode = "";
                    customer.ChannelAuthorizationState = (int)ChannelAuthorizationState.AllowChange;
                    customer.BankUnionPayCode = "";
                    customer.IsSystemCreate = false;
                    customer.IsValid = true;
                    customer.CustAccountMapEntities = null;
                    customer.LicenseTypeId = 0;
                    customer.Remark = "";
                    customer.CustomerType = 0;
                    customer.CustomerLevelId = 0;
                }

                customer.IdCardNo = parameter.main.IdCardNo;
                customer.BankCardNo = parameter.contact.BankCardNo;

                // This covers an existing customer that has no code yet. A new customer already
                // received one above, so its code is not generated twice.
                if (string.IsNullOrEmpty(customer.Code))
                {
                    //客户编码
                    string newCustCode = CreateCustomerCode(conn);
                    customer.Code = newCustCode;
                }

                #region 检查客户联系人

                if (parameter.contact != null)
                {
                    // The contact's remark is copied from the customer; for a new customer that is
                    // the empty string set above.
                    parameter.contact.Remark = customer.Remark;

                    //塞入默认值
                    parameter.contact.ModifyTime = now;
                    if (parameter.contact.State == EntityState.Added)
                    {
                        // Defaults and a generated code are applied only to an added contact that
                        // arrives without a code. An added contact that brings its own code keeps
                        // all its fields.
                        if (string.IsNullOrEmpty(parameter.contact.Code))
                        {
                            // The contact code is built from the customer's code, so this step
                            // must come after the customer code is assigned.
                            string newContactCode = CreateContactCode(customer.Code, conn); //联系人编码
                            parameter.contact.BirthDay = now;
                            parameter.contact.BankCardIssueDate = now;
                            parameter.contact.IdCardNoissueDate = now;
                            parameter.contact.AreaId = 0;
                            parameter.contact.AreaName = null;
                            parameter.contact.BelongType = (int)appScaffold.BelongType;
                            parameter.contact.Code = newContactCode;
                            parameter.contact.Email = null;
                            parameter.contact.IdCardType = 0;
                            parameter.contact.BankCardType = 10;
                            parameter.contact.IsDefault = false;
                            parameter.contact.IsValid = true;
                            // For a new contact without a code, the name and both telephone fields
                            // are reset to empty, whatever the caller supplied.
                            parameter.contact.Name = "";
                            parameter.contact.Nature = 0;
                            parameter.contact.NativePlaceAreaId = 0;
                            parameter.contact.NativePlaceAreaName = "";
                            parameter.contact.Position = 0;
                            parameter.contact.TelephoneOne = "";
                            parameter.contact.TelephoneTwo = "";
                            parameter.contact.WechatId = "";
                            parameter.contact.Is_Deleted = false;
                        }
                    }
                    // CustomerId is set again after the customer's Save below, so the saved
                    // contact carries the ID as it is after saving.
                    parameter.contact.CustomerId = customer.ID;
                    parameter.contact.CustomerName = customer.Name;
                }

                #endregion 检查客户联系人

                #region 检查客户拜访记录

                // A visit is prepared only when the caller asks to save directly; with isSave
                // false, any supplied visit is ignored.
                if (parameter.visit != null && isSave)
                {
                    DateTime nowVisit = DateTime.Now;
                    // Month-contact rows are keyed by a yyyyMMdd string, so all visits created on
                    // one day share one row.
                    string leadDate = nowVisit.ToString("yyyyMMdd");
                    var monthContact = conn.Table<MonthContactEntity>().Where(t => t.SolutionDate == leadDate).FirstOrDefault();

                    if (monthContact == null)
                    {
                        monthContact = new MonthContactEntity()
                        {
                            AuditRemark = "",
                            AuditState = (int)AuditState.Auding,
                            BelongType = (int)appScaffold.BelongType,
                            ContractCount = 1,
                            CreateTime = nowVisit,
                            EmployeeId = appScaffold.EmpId,
                            EmployeeName = appScaffold.EmpName,
                            IsDeleted = false,
                            IsValid = true,
                            IsVirtual = false,
                            ModifyTime = nowVisit,
                            ParentId = 0,
                            SolutionDate = leadDate,
                            State = EntityState.Added,
                            Status = (int)MonthContactStatusEnum.Normal,
                            UploadState = UploadedState.NotComplete,
                            UserName = appScaffold.UserName
                        };

                        conn.Insert(monthContact);
                    }
                    else
                    {
                        monthContact.State = EntityState.Updated;
                        monthContact.ModifyTime = nowVisit;
                        // Each further visit on the same day increments ContractCount on the
                        // existing row; the first visit of the day created it with a count of 1.
                        monthContact.ContractCount++;

                        conn.Update(monthContact);
                    }

                    string visitCode = CreateVisitCode(conn);
                    parameter.visit.Code = visitCode;

                    parameter.visit.CustomerName = customer.Name;
                    // This links the visit to the day's month-contact row that was just inserted
                    // or updated.
                    parameter.visit.MonthContactId = monthContact.Id;
                    parameter.visit.BelongType = (int)appScaffold.BelongType;
                    parameter.visit.CreateTime = nowVisit;
                    parameter.visit.CustomerAddress = customer.Address;
                    parameter.visit.DestinationType = (int)DestinationType.Customer;
                    parameter.visit.EmployeeId = appScaffold.EmpId;
                    parameter.visit.EmployeeName = appScaffold.EmpName;
                    parameter.visit.Feedback = "";
                    parameter.visit.IsValid = true;
                    parameter.visit.IsVirtual = false;
                    parameter.visit.IsWork = true;
                    parameter.visit.LinkmanAreaId = 0;
                    parameter.visit.LinkmanAreaName = null;
                    parameter.visit.LinkmanAddress = "";
                    parameter.visit.Location = "";
                    parameter.visit.LinkmanMail = "";
                    parameter.visit.Photo1 = "";
                    parameter.visit.Photo2 = "";
                    parameter.visit.Photo3 = "";
                    parameter.visit.CustomerId = customer.ID;
                    parameter.visit.SignInAddress = "";
                    parameter.visit.SignInCoordinate = "";
                    parameter.visit.SignInLocation = "";
                    parameter.visit.SignInRemark = "";
                    parameter.visit.SignOutAddress = "";
                    parameter.visit.SignOutCoordinate = "";
                    parameter.visit.SignOutLocation = "";
                    parameter.visit.SignOutRemark = "";
                    parameter.visit.State = EntityState.Added;
                    parameter.visit.TimelineId = 0;
                    parameter.visit.UploadState = UploadedState.NotComplete;
                    parameter.visit.UploadTime = nowVisit;
                    parameter.visit.VisitCategory = 0;
                    parameter.visit.VisitWay = (int)VisitWayEnum.ActiveVisit;
                    // NextVisitTime uses the outer now, while the other timestamps here use
                    // nowVisit, which was read later.
                    parameter.visit.NextVisitTime = now;
                }

                #endregion 检查客户拜访记录

                // The customer is saved first because the contact, management, visit and
                // certificate records below all take customer.ID.
                var validate = customer.Save<CustomerEntity>(conn);

                if (!validate.IsValid)
                {
                    rslt.CustomError("由于数据冲突，客户未创建，请尽快到客户列表里查找");
                    return rslt;
                }

                parameter.contact.CustomerId = customer.ID;
                parameter.contact.UploadState = UploadedState.NotComplete;
                // The contact is saved with NotComplete upload state, whatever state it had
                // before.
                ValidationResult validate2 = parameter.contact.Save<CustomerContactEntity>(conn);

                if (!validate2.IsValid)
                {
                    rslt.CustomError("由于数据冲突，客户未创建，请尽快到客户列表里查找");
                    return rslt;
                }

                // Only a newly added customer gets a self-built management record under the main
                // employee ID. If that record fails, an ApplicationException carrying the
                // service's message is thrown instead of an error result being returned.
                if (customer.State == EntityState.Added)
                {
                    CustomerManageEntity manageEntity = new CustomerManageEntity()
                    {
                        CustomerId = customer.ID,
                        CustomerName = customer.Name,
                        ManageEmpId = appScaffold.MainEmpID,
                        ManageEmpName = appScaffold.EmpName,
                        ManageType = (int)ManageType.SelfBulider,
                        State = EntityState.Added,
                        UploadState = UploadedState.NotComplete,
                        ManageDept = appScaffold.User.Dept
                    };

                    CustomerManageAppService han = new CustomerManageAppService();
                    InvokeResult<CustomerManageEntity> rltPc = han.AddAccreditManage(manageEntity);
                    if (!rltPc.Success)
                    {
                        throw new ApplicationException(rltPc.Message);
                    }
                    // The visit counter is incremented for a new customer saved directly, whether
                    // or not a visit was supplied.
                    if (isSave)
                    {
                        ClientGlobal.TableIncrementInfo.IncrementVisitAdd();
                    }
                }

                // The visit is saved last among the local records, with CustomerId refreshed from
                // the saved customer.
                if (parameter.visit != null && isSave)
                {
                    parameter.visit.CustomerId = customer.ID;
                    var rslt3 = parameter.visit.Save<VisitEntity>(conn);
                    if (!rslt3.IsValid)
                    {
                        rslt.CustomError("由于数据冲突，客户拜访记录表未创建成功，请尽快到拜访记录表里查找");
                        return rslt;
                    }
                }

                // A certificate record is requested for every customer that reaches this point,
                // new or existing, with a null first argument. Its failure throws, like the
                // management step.
                var rslt4 = new CustomerCertificateAppService().AddCustomerCertificate(null, customer.ID);
                if (!rslt4.Success)
                {
                    throw new ApplicationException(rslt4.Message);
                }

                rslt.BizData.setData(customer);
                return rslt;
            });
        }

        /// <summary>
        /// 删除客户
        /// </summary>
        /// <param name="ids"></param>
        /// <returns>返回状态码为1时，表示可以删除 为0时表示有关联数据</returns>
        public InvokeResult<CustomerEntity> DeleteCustomer(List<long> ids)
        {
            // If any of the ids has a timeline, order, sign-for or visit row, the whole batch is
            // blocked. Otherwise each customer is deactivated, or removed outright when it was
            // system-created.
            return base.ConnExecuteTrans<InvokeResult<CustomerEntity>>(conn =>
            {
                InvokeResult<CustomerEntity> rlt = new InvokeResult<CustomerEntity>();
                // The counts are summed across the four tables. For example, ids {5, 7} with one
                // order for 7 give a sum of 1, so nothing is deleted, not even customer 5.
                int num = conn.Table<CustomerTimelineEntity>().Where(s => ids.Contains(s.CustId)).ToList().Count;
                int num1 = conn.Table<OrderEntity>().Where(s => ids.Contains(s.CustID)).ToList().Count;
                int num2 = conn.Table<SignForEntity>().Where(s => ids.Contains(s.CustId)).ToList().Count;
                int num3 = conn.Table<VisitEntity>().Where(s => ids.Contains(s.CustId)).ToList().Count;
                if (num + num1 + num2 + num3 > 0)
                {
                    // When related data exists, BizData holds only the first matching customer,
                    // CustomStatus is 0 and no rows are changed.
                    rlt.BizData = conn.Table<CustomerEntity>().Where(s => ids.Contains(s.Id)).ToList().FirstOrDefault();
                    rlt.CustomMessage = AppMessageDefine.CustomerRelatedDeleteRemind;
                    rlt.CustomStatus = 0;
                    return rlt;
                }

                CustomerEntity custEntity = new CustomerEntity();
                var localCustomers = conn.Table<CustomerEntity>().Where(s => ids.Contains(s.Id)).ToList();
                foreach (var item in localCustomers)
                {
                    custEntity = item;
                    custEntity.IsValid = false;
                    custEntity.State = EntityState.Updated;

                    // System-created customers are physically deleted; all others stay as rows
                    // with IsValid false and Updated state.
                    if (item.IsSystemCreate == true)
                    {
                        conn.Delete(item);
                    }
                    else
                    {
                        conn.Update(custEntity);
                    }
                }
                // custEntity ends up as the last customer processed; if no id matched, it is the
                // fresh empty CustomerEntity created above.
                rlt.BizData.setData(custEntity);
                rlt.CustomMessage = AppMessageDefine.Success;
                rlt.CustomStatus = 1;
                return rlt;
            });
        }

        /// <summary>
        /// 生成新的客户编码
        /// </summary>
        /// <returns></returns>
        private string CreateCustomerCode(SQLiteConnection conn)
        {
            // Only customers created since midnight today are considered, and the code continues
            // from the newest one: its first character becomes the prefix and the rest is passed
            // to NumAdd1. With no customer created today, the prefix is "A" and NumAdd1 receives
            // "000". Codes found here must be at least one character long for Substring.
            DateTime tick = DateTime.Now.Date;
            var today = conn.GetEntities<CustomerEntity>(query => query.Where(c => c.CreateTime >= tick)
                                                        .OrderByDescending(c => c.CreateTime)).FirstOrDefault();

            string code = "A000";
            string head = "A";
            if (today != null)
            {
                head = today.Code.Substring(0, 1);
                code = today.Code.Substring(1);
            }

            var strCode = head + code.NumAdd1();

            return strCode.ToString();
        }


        /// <summary>
        /// 生成新的联系人编码
        /// </summary>
        /// <returns></returns>
        private string CreateContactCode(string custCode, SQLiteConnection conn)
        {
            // The newest code is taken from the whole contact table, ordered by Code as text.
            var today = conn.Table<CustomerContactEntity>().OrderByDescending(c => c.Code).FirstOrDefault();

            //添加日志前加1（主表编码十二位+流水四位，流水四位以开头的4位为1）
            //后加（主表编码十二位+（4位前缀）+流水四位，流水四位以开头的4位为0）
            string head = "1" + custCode + "120";
            string code = "1" + custCode + "1201";
            if (today != null)
            {
                // With an existing contact, the first 16 characters of its code become the prefix
                // and the rest goes to NumAdd1, so stored codes must be at least 16 characters
                // long. With no contact, the prefix is "1"+custCode+"120" and NumAdd1 receives
                // "1"+custCode+"1201".
                head = today.Code.Substring(0, 16);
                code = today.Code.Substring(16);
            }


            var strCode = head + code.NumAdd1();

            return strCode.ToString();
        }

        /// <summary>
        /// 保存签到信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public InvokeResult<VisitEntity> EditVisitSignIn(SignInfo request)
        {
            // The visit is loaded and given its sign-in fields outside ExecTrans, and a
            // start-of-visit timeline row is built. Inside ExecTrans the method checks for another
            // open visit, flags the customer, adds the timeline and saves the visit, in that
            // order.
            VisitAppService visitHan = new VisitAppService();
            CustomerAppService cusHan = new CustomerAppService();
            CustomerTimelineAppService timelineHan = new CustomerTimelineAppService();

            //查询出对应的visit
            var visitRslt = visitHan.GetEntity(request.Id);
            if (!visitRslt.Success)
            {
                return InvokeResult<VisitEntity>.Error(visitRslt.Message);
            }

            VisitEntity visit = visitRslt.BizData;
            if (visit.UploadState == UploadedState.Uploaded && visit.SignOutCoordinate != request.Coordinate)//表示修改了数据，取降级处理
            {
                visit.UploadState = UploadedState.NotComplete;
            }

            visit.SignInTime = request.Time;
            visit.SignInCoordinate = request.Coordinate;
            visit.SignInLocation = request.Location;
            visit.SignInAddress = request.Address;
            // A null or empty remark is stored as the empty string.
            visit.SignInRemark = (string.IsNullOrEmpty(request.Remark) ? "" : request.Remark);
            visit.SignInType = request.Type;
            visit.State = EntityState.Updated;

            // ActionTime is the requested sign-in time, while CreateTime and ModifyTime use the
            // device clock at this point.
            DateTime now = DateTime.Now;
            //向CustomerTimeline表添加数据
            CustomerTimelineEntity timeline = new CustomerTimelineEntity()
            {
                ActionName = appScaffold.LangTable["vis-start"].ToString(),
                ActionTime = request.Time,
                BelongType = (int)appScaffold.BelongType,
                CreateTime = now,
                CustId = visit.CustId,
                EmployeeId = appScaffold.EmpId,
                EmployeeName = appScaffold.EmpName,
                IsValid = true,
                ModifyTime = now,
                State = EntityState.Added,
                Status = (int)AuditState.NotCommit,
                UserName = appScaffold.UserName
            };

            // Possible outcomes are an error when another visit is open, an error when the
            // customer is not found, or success with a formatted time. If adding the timeline or
            // saving the visit fails, null is what reaches the caller.
            var timelineRslt = timelineHan.ExecTrans((conn) =>
            {
                // This looks for any other visit in the table that is signed in but not out. It
                // runs before any write in this transaction, so a match returns an error with
                // nothing changed.
                bool exist = conn.Table<VisitEntity>().Where(t => t.SignOutTime < t.SignInTime && t.Id != visit.Id).Count() > 0;

                if (exist)
                {
                    return InvokeResult<VisitEntity>.Error("！");
                }

                var cusRslt = cusHan.GetEntity(visit.CustId);
                if (cusRslt.Success)
                {
                    CustomerEntity cus = cusRslt.BizData;
                    cus.HasVisit = true;
                    cus.State = EntityState.Updated;
                    conn.Update(cus);
                    var rslt = timelineHan.AddTimeline(timeline);
                    if (rslt.Success)
                    {
                        rslt.BizData.setData(visit);
                        var rslt2 = visitHan.Save(rslt.BizData);
                        if (rslt2.Success)
                        {
                            // The success message is the third entry of
                            // request.Time.GetDateTimeFormats(), so its format depends on the
                            // current culture.
                            var result = InvokeResult<VisitEntity>.Succ(request.Time.GetDateTimeFormats()[2].ToString(), rslt2.BizData);
                            return result;
                        }
                    }
                }
                else
                {
                    return InvokeResult<VisitEntity>.Error("无法找到客户信息");
                }
                return null;
            });
            return timelineRslt;
        }

        /// <summary>
        /// 保存签退信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public InvokeResult<VisitEntity> EditVisitSignOut(SignInfo request)
        {
            VisitAppService visitHan = new VisitAppService();
            CustomerAppService cusHan = new CustomerAppService();
            CustomerTimelineAppService timelineHan = new CustomerTimelineAppService();

            //查询出对应的visit
            var visitRslt = visitHan.GetEntity(request.Id);
            if (!visitRslt.Success)
            {
                return InvokeResult<VisitEntity>.Error(visitRslt.Message);
            }
            VisitEntity visit = visitRslt.BizData;
            // A sign-out earlier than the sign-in is rejected before anything changes; equal times
            // are allowed.
            if (visit.SignInTime > request.Time)
            {
                return InvokeResult<VisitEntity>.Error(AppMessageDefine.SignoutEarlierThanSetin);
            }

            if (visit.UploadState == UploadedState.Uploaded && visit.SignOutCoordinate != request.Coordinate)//表示修改了数据，取降级处理
            {
                visit.UploadState = UploadedState.NotComplete;
            }

            visit.SignOutTime = request.Time;
            visit.SignOutCoordinate = request.Coordinate;
            visit.SignOutLocation = request.Location;
            visit.SignOutAddress = request.Address;
            visit.SignOutType = request.Type;
            visit.SignOutRemark = (string.IsNullOrEmpty(request.Remark) ? "" : request.Remark);
            visit.State = EntityState.Updated;

            DateTime now = DateTime.Now;
            //向CustomerTimeline表添加数据
            CustomerTimelineEntity timeline = new CustomerTimelineEntity()
            {
                ActionName = appScaffold.LangTable["vis-finish"].ToString(),
                ActionTime = request.Time,
                BelongType = (int)appScaffold.BelongType,
                CreateTime = now,
                CustId = visit.CustId,
                EmployeeId = appScaffold.EmpId,
                EmployeeName = appScaffold.EmpName,
                IsValid = true,
                ModifyTime = now,
                State = EntityState.Added,
                Status = (int)AuditState.NotCommit,
                UserName = appScaffold.UserName
            };

            // The order here is timeline, then visit save, then customer update, which differs
            // from sign-in. If the customer lookup fails after the visit is saved, the lookup's
            // error message is returned.
            var timelineRslt = timelineHan.ExecTrans((conn) =>
            {
                var rslt = timelineHan.AddTimeline(timeline);
                if (rslt.Success)
                {
                    rslt.BizData.setData(visit);
                    var rslt2 = visitHan.Save(rslt.BizData);
                    if (rslt2.Success)
                    {
                        var rslt4 = cusHan.GetEntity(visit.CustId);
                        if (rslt4.Success)
                        {
                            CustomerEntity cus = rslt4.BizData;
                            cus.State = EntityState.Updated;
                            cus.HasVisit = false;
                            // VisitTimes grows only on a sign-out made here, for example from 3 to
                            // 4; the automatic sign-out in Check does not increase it.
                            cus.VisitTimes += 1; //拜访客户的次数累加1
                            conn.Update(cus);
                            // On success, the message is the sign-out time in yyyy-MM-dd HH:mm:ss
                            // format.
                            return InvokeResult<VisitEntity>.Succ(request.Time.ToString("yyyy-MM-dd HH:mm:ss"), rslt2.BizData);
                        }
                        else
                        {
                            return InvokeResult<VisitEntity>.Error(rslt4.Message);
                        }
                    }
                }
                return null;
            });
            return timelineRslt;
        }

        /// <summary>
        /// 修改客户停用启用状态
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public InvokeResult<CustomerEntity> ChangeCusIsValid(CustomerEntity entity)
        {
            // A separate CustomerAppService instance handles both the transaction and the lookup.
            // Only IsValid and Remark are taken from entity; every other field comes from the
            // stored row.
            CustomerAppService cusHan = new CustomerAppService();


            var rslt = cusHan.ConnExecuteTrans<InvokeResult<CustomerEntity>>(conn =>
            {
                var rslt2 = cusHan.GetEntity(entity.ID);
                if (rslt2.Success)
                {
                    CustomerEntity cusEntity = rslt2.BizData;
                    cusEntity.IsValid = entity.IsValid;
                    cusEntity.Remark = entity.Remark;
                    cusEntity.ModifyTime = DateTime.Now;
                    InvokeResult<CustomerEntity> rslt3;
                    // Update returns the number of affected rows. Anything other than exactly 1
                    // reports failure, and Save runs only after a successful update.
                    if (conn.Update(cusEntity) == 1)
                    {
                        cusEntity.State = EntityState.Updated;
                        var rslt4 = cusHan.Save(cusEntity);
                        // The result carries the customer returned by Save.
                        rslt3 = InvokeResult<CustomerEntity>.Succ(rslt4.BizData);
                    }
                    else
                    {
                        rslt3 = InvokeResult<CustomerEntity>.Error("修改客户启用状态失败");
                    }
                    return rslt3;
                }
                else
                {
                    return InvokeResult<CustomerEntity>.Error(rslt2.Message);
                }
            });
            return rslt;
        }

        /// <summary>
        /// 赋予移动端权限
        /// </summary>
        /// <returns></returns>
        public InvokeResult<CustomerEntity> CreateAccreditManage(CustomerEntity entity)
        {
            CustomerAppService cusHan = new CustomerAppService();


            var rslt = cusHan.ConnExecuteTrans<InvokeResult<CustomerEntity>>(conn =>
            {
                var rslt2 = cusHan.GetEntity(entity.Id);
                if (rslt2.Success)
                {
                    CustomerEntity cusEntity = rslt2.BizData;
                    // Status is set to Accredit and the row is written directly on this connection
                    // before Save.
                    cusEntity.Status = (int)CustomerStatus.Accredit;
                    cusEntity.ModifyTime = DateTime.Now;
                    InvokeResult<CustomerEntity> rslt3;
                    if (conn.Update(cusEntity) == 1)
                    {
                        cusEntity.State = EntityState.Updated;
                        var rslt4 = cusHan.Save(cusEntity);

                        // The management record takes the customer id and name from the caller's
                        // entity and the current employee's EmpId, with ManagerCreate type.
                        // AddCustomer, by contrast, writes a SelfBulider record under MainEmpID.
                        CustomerManageEntity manageEntity = new CustomerManageEntity()
                        {
                            CustomerId = entity.Id,
                            CustomerName = entity.Name,
                            ManageEmpId = appScaffold.EmpId,
                            ManageEmpName = appScaffold.EmpName,
                            ManageType = (int)ManageType.ManagerCreate,
                            State = EntityState.Added,
                            UploadState = UploadedState.NotComplete,
                            ManageDept = appScaffold.User.Dept
                        };

                        CustomerManageAppService han = new CustomerManageAppService();
                        InvokeResult<CustomerManageEntity> rltPc = han.AddAccreditManage(manageEntity);
                        // A failed management record returns an error result; the status update
                        // and Save above have already run on this connection by then.
                        if (!rltPc.Success)
                        {
                            rslt3 = InvokeResult<CustomerEntity>.Error("添加客户管理记录失败");
                            return rslt3;
                        }

                        rslt3 = InvokeResult<CustomerEntity>.Succ(rslt4.BizData);
                    }
                    else
                    {
                        rslt3 = InvokeResult<CustomerEntity>.Error("修改客户启用状态失败");
                    }
                    return rslt3;
                }
                else
                {
                    return InvokeResult<CustomerEntity>.Error(rslt2.Message);
                }
            });
            return rslt;
        }
    }
}
