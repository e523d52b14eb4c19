/*
 * Sends locally stored field records to the server through the Refit IUploadApi client: new and
 * edited customers, sale orders, Sedo orders, sign-in and sign-out visits, activity checks, sale
 * standard checks and questionnaires, the last of which go through ISfaService instead. Each
 * upload method gets its pending rows from the inherited Query methods, loops over them (mostly
 * inside Task.Run), posts one record per request and reports the outcome through the inherited
 * Succeed methods. Photos are not posted with a record: they are registered in ResourceService and
 * queued in ResourceUploadQueue, and the record carries only their keys. Failures are logged,
 * written back through SetUploadErrorAsync and, in most loops, thrown as one AggregateException
 * after the loop. Progress is a 0 to 1 float in which each record gets an equal slice.
 */
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Local;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Constants = LanvoBex.Mobile.Core.Constants;

namespace LanvoBex.Mobile.Core.Services.DataImplement
{
    /// <summary>
    /// 远程数据上传服务
    /// </summary>
    public class RemoteDataUploadService : DataUploadService
    {
        /// <summary>
        /// Refit client for the upload endpoints; every record post in this class except
        /// questionnaires goes through it.
        /// </summary>
        private readonly IUploadApi _syncApi;
        /// <summary>
        /// Used only by the questionnaire upload, to submit each questionnaire and to save its
        /// image state.
        /// </summary>
        private readonly ISfaService _sfaService;
        /// <summary>
        /// Resolved from StoreRoom.Default when the instance is created, since field initializers
        /// run before the constructor body. Image records are inserted and looked up here before
        /// their files are queued for upload.
        /// </summary>
        private readonly ResourceService _resourceService = StoreRoom.Default.GetService<ResourceService>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public RemoteDataUploadService()
        {
            // Resolved once and held in a readonly field, so the client in effect at construction
            // serves this instance for its whole life.
            _syncApi = GetApi<IUploadApi>();
            // Each instance of this service creates its own SfaService.
            _sfaService = new SfaService();
        }

        /// <summary>
        /// 获取接口实现
        /// </summary>
        private Api GetApi<Api>() where Api : class
        {
            // Resolves any API interface type through RequestApiManager.Current.
            return RequestApiManager.Current.GetApiClient<Api>();
        }
        /// <summary>
        /// 客户创建成功后更新关联的其他模块数据
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <param name="businessLineEnum"></param>
        /// <param name="customerCode"></param>
        /// <param name="chainSystem"></param>
        /// <param name="success"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private async Task UpdateAllModuleWhenCustomerCreated(long localId, long remoteId, BusinessLineEnum businessLineEnum, string customerCode, ChainSystemResultDto chainSystem = null,
            bool success = true, string errorMsg = null)
        {
            // Any business line other than 餐饮 takes the Cp path, so a new BusinessLineEnum value
            // would be handled as Cp. Only the Fb path receives chainSystem; success and errorMsg
            // go unchanged to either branch.
            if (businessLineEnum == BusinessLineEnum.餐饮)
            {
                await UploadFbCustomerCreatedSucceedAsync(localId, remoteId, customerCode, chainSystem, success, errorMsg);
            }
            else
            {
                await UploadCpCustomerCreatedSucceedAsync(localId, remoteId, customerCode, success, errorMsg);
            }
        }

        /// <summary>
        /// 进度处理
        /// </summary>
        /// <param name="writeTotal">写入进度</param>
        /// <param name="total">总进度</param>
        /// <param name="level">层级</param>
        /// <param name="fragment">分割</param>
        /// <param name="progress">回调</param>
        private static void ConvertFragmentFloatProgressAction(int writeTotal, long total, float level, float fragment, Action<float> progress)
        {
            // Share of the current record written so far: writeTotal 50 of total 100 gives 0.5. A
            // total of 0 makes this float division non-finite.
            var part = writeTotal * 1f / total;
            // Scaled down to the record's own slice: 0.5 × fragment 0.25 = 0.125.
            part *= fragment;
            // level counts records already finished, so with level 2 and fragment 0.25 the overall
            // value is 2 × 0.25 + 0.125 = 0.625.
            var w = level * fragment + part;
            // Values above 1 are cut to 1; nothing clamps below 0, and a null callback is skipped.
            progress?.Invoke(w > 1 ? 1f : w);
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="fileName">文件名</param>
        /// <param name="module"></param>
        /// <param name="description"></param>
        /// <param name="successAction">成功回调</param>
        /// <param name="failureAction">失败回调</param>
        /// <returns></returns>
        private async Task UploadImageAsync(string filePath, string fileName, string module, string description, Action<CustomerImageResultDto> successAction, Action<Exception> failureAction = null)
        {
            // Nothing is sent to the server here: the file is recorded in ResourceService, the
            // caller is told its key, and the file is queued for ResourceUploadQueue to send
            // later.
            try
            {
                await _resourceService.InsertAsync(fileName, filePath, module, description, null);
                // Name and PhotoKey are both just fileName, so callers that copy result.Name back
                // get the same name they passed in. This runs before Enqueue, so if Enqueue fails,
                // failureAction runs after the caller has already applied the key.
                successAction?.Invoke(new CustomerImageResultDto { Name = fileName, PhotoKey = fileName });
                ResourceUploadQueue.Instance.Enqueue(fileName, filePath, true);
            }
            catch (Exception exception)
            {
                exception.Track();
                Logger.Error("图片文件加入上传队列时发生错误{Message}\r\n{FilePath}\r\n{StackTrace}", exception.Message, filePath, exception.StackTrace);
                // Exceptions from InsertAsync, successAction or Enqueue all end here. Callers
                // whose failureAction rethrows let that exception escape this catch and abort
                // their own record; callers that swallow it let the record go on without the
                // image.
                failureAction?.Invoke(exception);
            }
        }

        /// <summary>
        /// Photo overload: finds a local file for the photo and forwards to the path overload. When
        /// PhotoUrl already starts with http (any case), or no local file can be found, it returns
        /// without calling either callback, so the photo keeps its current key and the caller still
        /// sends the record.
        /// </summary>
        private async Task UploadImageAsync(IPhoto photo, string fileName, string module, string description, Action<CustomerImageResultDto> successAction, Action<Exception> failureAction = null)
        {
            // 已经是图片ID直接返回
            if (photo.PhotoUrl?.StartsWith("http", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                return;
            }
            // GetPhotoPath can throw from its folder search; that happens outside the path
            // overload's try, so the exception reaches the caller's own catch instead of
            // failureAction.
            var path = GetPhotoPath(ref photo);
            if (string.IsNullOrWhiteSpace(path))
            {
                // A missing file is skipped quietly, not reported through failureAction.
                return;
            }
            await UploadImageAsync(path, fileName, module, description, successAction, failureAction);
        }

        /// <summary>
        /// 处理请求返回
        /// </summary>
        /// <typeparam name="TContent"></typeparam>
        /// <param name="response"></param>
        /// <returns></returns>
        private static TContent? HandleResponse<TContent>(ApiResponse<TContent> response)
        {
            // Unwrapping the Refit response is left to ApiResponseHelper. The nullable return is
            // why callers either use the null-forgiving operator or fall back to an empty list.
            return ApiResponseHelper.HandleResponse(response);
        }

        /// <summary>
        /// 获取友好异常消息
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        private static string GetErrorMessage(Exception exception)
        {
            // Arm order matters: TaskCanceledException derives from OperationCanceledException, so
            // it has to come first to keep its own arm reachable. RequestFailedException supplies
            // its own detail text; anything unmatched gets the generic application prefix. The
            // resulting text is what gets logged and stored on the failed local row.
            return exception switch
            {
                SocketException socketException => $"网络连接异常：{socketException.Message}",
                ValidationApiException validationException => $"验证异常：{validationException.Message}",
                HttpRequestException httpRequestException => $"请求服务器失败：{httpRequestException.Message}",
                RequestFailedException reqFaileException => reqFaileException.GetDetailMessage(),
                TimeoutException timeoutException => $"操作超时：{timeoutException.Message}",
                TaskCanceledException taskCanceledException => $"操作被取消：{taskCanceledException.Message}",
                OperationCanceledException operationCanceledException => $"操作被取消：{operationCanceledException.Message}",
                _ => $"应用程序异常：{exception.Message}"
            };
        }


        #region 客户
        /// <summary>
        /// 上传消费品新增客户
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadCreateCpCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // With nothing pending, neither the count queries nor the background task run.
            var pendingUpload = await QueryCreateCpCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return;
            }

            // The total comes from the count method, which re-queries the pending customers and
            // all their related records. One unit is one customer or one related record, and
            // fragment is each unit's share: 2 customers with 3 pending orders between them give 5
            // units, so fragment is 0.2.
            var uploadCount = await UploadCreateCpCustomerCountAsync(cancellationToken);
            // The token given to Task.Run only keeps the task from starting if it is already
            // cancelled; inside the task the same token reaches the API calls.
            await Task.Run(async () =>
            {
                var fragment = 1f / uploadCount;
                // level is the number of units finished so far; each related upload adds its
                // record count, and the customer itself adds 1 at the end.
                var level = 0f;
                var summaryException = new List<Exception>();
                var remoteIds = new List<long>();
                foreach (var customer in pendingUpload)
                {
                    Logger.Info("开始上传新增消费品客户：{Name},{Code}", customer.Name, customer.Code);
                    customer.IgnoreValidation = true;
                    // The local id is saved before Id is cleared below; the post-create update and
                    // the error marking both use it.
                    var id = customer.Id;
                    try
                    {
                        if (customer.CustomerPhotos?.Count > 0)
                        {
                            foreach (var photo in customer.CustomerPhotos)
                            {
                                // FileName takes the current key, so the resource record and the
                                // queue entry are named after it.
                                photo.FileName = photo.PhotoKey;
                                // The failure callback rethrows, which escapes UploadImageAsync's
                                // catch and jumps to this customer's catch, so a customer whose
                                // photo cannot be registered is not created on the server.
                                await UploadImageAsync(photo, photo.FileName, "消费品客户", $"客户：{customer.Name}"
                                , result =>
                                {
                                    photo.PhotoKey = result.Name;
                                    // Tagged "S3" only when UploadImageAsync handled the photo;
                                    // photos it skipped keep whatever KeySrcType they had.
                                    photo.KeySrcType = "S3";
                                }, exception =>
                                {
                                    // 图片上传失败就不上传客户
                                    throw exception;
                                });
                            }
                        }
                        // Clearing Id, already saved in id, sends the customer as a new record.
                        customer.Id = 0;
                        customer.StdCustId = 0; // 冲突改成新建
                        // The lambda captures the variable level, not its value, so progress uses
                        // whatever level holds when UploadContent invokes the callback.
                        var content = UploadContent.Create(customer, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        // remote! assumes the response has a body; a null would throw
                        // NullReferenceException on the next line, which the general catch records
                        // as this customer's upload error.
                        var remote = HandleResponse(await _syncApi.CreateCpAsync(content, cancellationToken));
                        remoteIds.Add(remote!.Id);
                        // Runs with both the local id and the new server id before the related
                        // lookups below, which are keyed only by remote.Id.
                        await UpdateAllModuleWhenCustomerCreated(id, remote.Id, BusinessLineEnum.消费品, remote.Code);
                        var custIds = new long[] { remote.Id };
                        // 提单
                        var sedoOrders = await QuerySedoUploadAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
                        // Each related upload gets scale = its count × fragment, and the helper
                        // divides scale by that count again, so its per-record slice equals
                        // fragment and lines up with level. Example: fragment 0.2 and 2 Sedo
                        // orders give scale 0.4, or 0.2 per order.
                        if (sedoOrders.Count > 0)
                        {
                            // SfaId keeps the local id and Id 0 sends the order as new; the helper
                            // marks failures by SfaId.
                            sedoOrders.ForEach(item => { item.SfaId = item.Id; item.Id = 0; });
                            // The Sedo and order helpers rethrow on failure, so a failed related
                            // upload ends in this customer's catch even though the customer was
                            // already created.
                            await UploadSedoOrdersAsync(progressAction, extendResult, sedoOrders, level, sedoOrders.Count * fragment, cancellationToken);
                            level += sedoOrders.Count;
                        }
                        // 订单
                        var orders = await QueryOrderUploadAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
                        if (orders.Count > 0)
                        {
                            orders.ForEach(item => { item.SfaId = item.Id; item.Id = 0; });
                            await UploadSaleOrdersAsync(progressAction, extendResult, orders, level, orders.Count * fragment, cancellationToken);
                            level += orders.Count;
                        }
                        // 拜访
                        var signUplload = await QuerySignUploadAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
                        if (signUplload.Count > 0)
                        {
                            // The sign helper keeps its failures to itself, so a failed visit does
                            // not stop the activity checks that follow.
                            await UploadSignAsync(progressAction, extendResult, signUplload, level, signUplload.Count * fragment, cancellationToken);
                            level += signUplload.Count;
                        }
                        // 活动检查
                        var activityUplload = await QueryActivityCheckAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
                        if (activityUplload.Count > 0)
                        {
                            // The activity helper throws an AggregateException after trying all
                            // its checks, which lands in this customer's catch.
                            await UploadActivityCheckAsync(progressAction, extendResult, activityUplload, level, activityUplload.Count * fragment, cancellationToken);
                            level += activityUplload.Count;
                        }
                        // The customer's own unit is counted last, after its related records.
                        level += 1;
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        // Authentication failures are only logged: they are not tracked, not
                        // stored on the local row and not added to summaryException, so they do
                        // not make this method throw.
                        Logger.Error("新增消费品客户上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("新增消费品客户上传失败{Name}，{Message}\r\n{StackTrace}", customer.Name, message, exception.StackTrace);
                        summaryException.Add(exception);
                        // The error goes to the saved local id, since customer.Id may already be 0
                        // at this point.
                        await SetUploadErrorAsync<CustomerEntity>(id, message);
                    }
                }
                if (summaryException.Count > 0)
                {
                    // Thrown only after every customer has been tried, so one failing customer
                    // does not block the rest.
                    throw new AggregateException(summaryException);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// 上传消费品新增客户数量
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<int> UploadCreateCpCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            // Re-queries instead of taking a list, so the total reflects the database at call time
            // and can differ from the list the upload loop walks if rows change in between.
            var pendingUpload = await QueryCreateCpCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return 0;
            }
            // Related records are looked up by local customer ids here, while the upload loop
            // looks them up by server id after each customer is created.
            var custIds = pendingUpload.Select(r => r.Id).ToArray();
            // 提单
            var sedoOrderList = await QuerySedoUploadAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
            var sedoDic = sedoOrderList.GroupBy(r => r.CustId).ToDictionary(r => r.Key);
            // 订单
            var ordersList = await QueryOrderUploadAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
            var ordersDic = ordersList.GroupBy(r => r.CustId).ToDictionary(r => r.Key);
            // 拜访
            var signList = await QuerySignUploadAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
            var signDic = signList.GroupBy(r => r.CustId).ToDictionary(r => r.Key);
            // 活动检查
            var activityUplload = await QueryActivityCheckAsync(custIds, BusinessLineEnum.消费品, cancellationToken);
            var activityDic = activityUplload.GroupBy(r => r.ShopID).ToDictionary(r => r.Key);
            // Customers plus related records: 2 customers, 1 Sedo order, 3 orders, 2 visits and no
            // checks give 8.
            return pendingUpload.Count + sedoOrderList.Count + ordersList.Count + signList.Count + activityUplload.Count;
        }

        /// <summary>
        /// 上传餐饮新增客户
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadCreateFbCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            var pendingUpload = await QueryCreateFbCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return;
            }
            pendingUpload.Select(r => r.Id).ToArray();

            // Same unit scheme as the Cp path: one per customer plus one per related record.
            var uploadCount = await UploadCreateFbCustomerCountAsync(cancellationToken);
            await Task.Run(async () =>
            {
                var fragment = 1f / uploadCount;
                var level = 0f;
                var summaryException = new List<Exception>();
                var remoteIds = new List<long>();
                foreach (var customer in pendingUpload)
                {
                    Logger.Info("开始上传新增餐饮：{Name},{Code}", customer.Name, customer.Code);
                    customer.IgnoreValidation = true;
                    var id = customer.Id; // 记录退回时定位的本地客户ID
                    try
                    {
                        // 客户图片
                        if (customer.CustomerPhotos?.Count > 0)
                        {
                            foreach (var photo in customer.CustomerPhotos)
                            {
                                photo.FileName = photo.PhotoKey;
                                await UploadImageAsync(photo, photo.FileName, "餐饮客户", $"客户：{customer.Name}", result =>
                                {
                                    photo.PhotoKey = result.Name;
                                    photo.KeySrcType = "S3";
                                }, exception =>
                                {
                                    // 图片上传失败就不上传客户
                                    throw exception;
                                });
                            }
                        }
                        // Unlike the Cp path, StdCustId is left as it is; only Id is cleared to
                        // send a create.
                        customer.Id = 0;
                        var content = UploadContent.Create(customer, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        // level moves past the customer's unit before the request; since the
                        // progress lambda captures level, callbacks that fire after this line see
                        // the increased value.
                        level += 1;
                        var response = HandleResponse(await _syncApi.CreateCustomer(content, cancellationToken));
                        remoteIds.Add(response.Id);
                        // The Fb branch also hands the returned ChainSystem to the post-create
                        // update.
                        await UpdateAllModuleWhenCustomerCreated(id, response.Id, BusinessLineEnum.餐饮, response.Code, response.ChainSystem);
                        var custIds = new long[] { response.Id };

                        // 提单
                        var sedoOrders = await QuerySedoUploadAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
                        if (sedoOrders.Count > 0)
                        {
                            sedoOrders.ForEach(item => { item.SfaId = item.Id; item.Id = 0; });
                            var seDoCount = sedoOrders.Count;
                            await UploadSedoOrdersAsync(progressAction, extendResult, sedoOrders, level, seDoCount * fragment, cancellationToken);
                            level += seDoCount;
                        }
                        // 订单
                        var orders = await QueryOrderUploadAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
                        if (orders.Count > 0)
                        {
                            orders.ForEach(item => { item.SfaId = item.Id; item.Id = 0; });
                            await UploadSaleOrdersAsync(progressAction, extendResult, orders, level, orders.Count * fragment, cancellationToken);
                            level += orders.Count;
                        }
                        // 拜访
                        var signUplload = await QuerySignUploadAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
                        if (signUplload.Count > 0)
                        {
                            var scale = signUplload.Count * fragment;
                            await UploadSignAsync(progressAction, extendResult, signUplload, level, scale, cancellationToken);
                            level += signUplload.Count;
                        }
                        // 活动检查
                        var activityUplload = await QueryActivityCheckAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
                        if (activityUplload.Count > 0)
                        {
                            var scale = activityUplload.Count * fragment;
                            await UploadActivityCheckAsync(progressAction, extendResult, activityUplload, level, scale, cancellationToken);
                            level += activityUplload.Count;
                        }
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("新增餐饮客户上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("新增餐饮客户上传失败{Name}，{Message}\r\n{StackTrace}", customer.Name, message, exception.StackTrace);
                        summaryException.Add(exception);
                        // 标记失败
                        await SetUploadErrorAsync<CustomerEntity>(id, message);
                    }
                }
                if (summaryException.Count > 0)
                {
                    throw new AggregateException(summaryException);
                }
            });
        }

        /// <summary>
        /// 上传餐饮新增客户数量
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<int> UploadCreateFbCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            var pendingUpload = await QueryCreateFbCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return 0;
            }
            // Mirrors the Cp count with the 餐饮 business line.
            var custIds = pendingUpload.Select(r => r.Id).ToArray();
            // 提单
            var sedoOrderList = await QuerySedoUploadAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
            var sedoDic = sedoOrderList.GroupBy(r => r.CustId).ToDictionary(r => r.Key);
            // 订单
            var ordersList = await QueryOrderUploadAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
            var ordersDic = ordersList.GroupBy(r => r.CustId).ToDictionary(r => r.Key);
            // 拜访
            var signList = await QuerySignUploadAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
            var signDic = signList.GroupBy(r => r.CustId).ToDictionary(r => r.Key);
            // 活动检查
            var activityUplload = await QueryActivityCheckAsync(custIds, BusinessLineEnum.餐饮, cancellationToken);
            var activityDic = activityUplload.GroupBy(r => r.ShopID).ToDictionary(r => r.Key);
            return pendingUpload.Count + sedoOrderList.Count + ordersList.Count + signList.Count + activityUplload.Count;
        }

        /// <summary>
        /// 上传更新标准客户
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadUpdateStdCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            var pendingUpload = await QueryStdCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                // No related records here, so each customer is exactly one unit: 4 customers give
                // 0.25 each.
                var fragment = 1f / pendingUpload.Count;
                var level = 0f;
                var summaryExceptions = new List<Exception>();
                foreach (var customer in pendingUpload)
                {
                    customer.IgnoreValidation = true;
                    try
                    {
                        // Photos is only checked for null; an empty list just skips the loop.
                        if (customer.Photos != null)
                        {
                            foreach (var photo in customer.Photos)
                            {
                                photo.FileName = photo.PhotoKey;
                                await UploadImageAsync(photo, photo.FileName, "标准客户", $"客户：{customer.Name}", result =>
                                {
                                    // Unlike the Cp and Fb paths, no KeySrcType is set here.
                                    photo.PhotoKey = result.Name;
                                }, exception =>
                                {
                                    throw exception;
                                });
                            }
                        }
                        var content = UploadContent.Create(customer, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        level += 1;
                        // The unwrapped response is not kept; success is reported by local id
                        // alone.
                        HandleResponse(await _syncApi.UpdateStandardCustomerAsync(content, cancellationToken));
                        await UploadStdCustomerUpdateSucceedAsync(customer.Id);
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("更新标准客户上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("更新标准客户上传失败{Name}，{Message}\r\n{StackTrace}", customer.Name, message, exception.StackTrace);
                        // Errors go to customer.Id, which the update flows leave unchanged.
                        await SetUploadErrorAsync<CustomerEntity>(customer.Id, message);
                        summaryExceptions.Add(exception);
                    }
                }
                if (summaryExceptions.Count > 0)
                {
                    throw new AggregateException(summaryExceptions);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// 上传更新餐饮客户
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadUpdateFbCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            var pendingUpload = await QueryUpdateFbCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                var fragment = 1f / pendingUpload.Count;
                var level = 0f;
                var summaryExceptions = new List<Exception>();
                foreach (var customer in pendingUpload)
                {
                    customer.IgnoreValidation = true;
                    try
                    {
                        if (customer.CustomerPhotos?.Count > 0)
                        {
                            foreach (var photo in customer.CustomerPhotos)
                            {
                                photo.Id = 0; //照片修改一律视为新建
                                // Only photos without an http(s) URL are passed on; photos already
                                // on the server keep their key and KeySrcType but still lose their
                                // Id above.
                                if (string.IsNullOrEmpty(photo.PhotoUrl) || !photo.PhotoUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                                {
                                    photo.FileName = photo.PhotoKey;
                                    await UploadImageAsync(photo, photo.FileName, "餐饮客户", $"客户：{customer.Name}", result =>
                                    {
                                        photo.PhotoKey = result.Name;
                                        photo.KeySrcType = "S3";
                                    }, exception =>
                                    {
                                        throw exception;
                                    });
                                }
                            }
                        }
                        var content = UploadContent.Create(customer, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        level += 1;
                        // The customer's Id goes both in the body and as the edit target.
                        var response = HandleResponse(await _syncApi.EditCustomer(content, customer.Id, cancellationToken));
                        // response! assumes a body; its ChainSystem is handed to the success
                        // handler with the local id.
                        await UploadFbCustomerUpdateSucceedAsync(customer.Id, response!.ChainSystem);
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("更新餐饮客户上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("更新餐饮客户上传失败{Name}，{Message}\r\n{StackTrace}", customer.Name, message, exception.StackTrace);
                        await SetUploadErrorAsync<CustomerEntity>(customer.Id, message);
                        summaryExceptions.Add(exception);
                    }
                }
                if (summaryExceptions.Count > 0)
                {
                    throw new AggregateException(summaryExceptions);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// 上传更新消费品客户
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadUpdateCpCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            var pendingUpload = await QueryUpdateCpCustomerUploadAsync(cancellationToken);
            if (pendingUpload == null || pendingUpload.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                var fragment = 1f / pendingUpload.Count;
                var level = 0f;
                var summaryExceptions = new List<Exception>();
                foreach (var customer in pendingUpload)
                {
                    customer.IgnoreValidation = true;
                    try
                    {
                        if (customer.CustomerPhotos?.Count > 0)
                        {
                            foreach (var photo in customer.CustomerPhotos)
                            {
                                photo.FileName = photo.PhotoKey;
                                await UploadImageAsync(photo, photo.FileName, "消费品客户", $"客户：{customer.Name}", result =>
                                {
                                    photo.PhotoKey = result.Name;
                                    photo.KeySrcType = "S3";
                                }, exception =>
                                {
                                    throw exception;
                                });
                            }
                        }
                        var content = UploadContent.Create(customer, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        level += 1;
                        // The update returns the customer's Code, which the success handler
                        // receives together with the local id.
                        var response = HandleResponse(await _syncApi.UpdateCpAsync(content, cancellationToken));
                        await UploadCpCustomerUpdateSucceedAsync(customer.Id, response!.Code);
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("更新消费品客户上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("更新消费品客户上传失败{Name}，{Message}\r\n{StackTrace}", customer.Name, message, exception.StackTrace);
                        await SetUploadErrorAsync<CustomerEntity>(customer.Id, message);
                        summaryExceptions.Add(exception);
                    }
                }
                if (summaryExceptions.Count > 0)
                {
                    throw new AggregateException(summaryExceptions);
                }
            }, cancellationToken);
        }

        #endregion

        #region 检查
        /// <summary>
        /// 活动检查上传
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadActivityCheckAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // The true flag goes straight to the query, and the whole list is one progress block
            // from 0 to 1.
            var pendingUploadData = await QueryActivityCheckAsync(true, cancellationToken);
            await UploadActivityCheckAsync(progressAction, extendResult, pendingUploadData, 0, 1f, cancellationToken);
        }

        /// <summary>
        /// 活动检查
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<int> UploadActivityCheckCountAsync(CancellationToken cancellationToken = default)
        {
            return (await QueryActivityCheckAsync(true, cancellationToken)).Count;
        }

        /// <summary>
        /// 活动检查上传
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="pendingUploadData"></param>
        /// <param name="level"></param>
        /// <param name="scale"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task UploadActivityCheckAsync(Action<float> progressAction, Action<int, string> extendResult, List<ActivityCheckCreateDto> pendingUploadData,
            float level = 0, float scale = 1f, CancellationToken cancellationToken = default)
        {
            // A null or empty list returns without starting a task, so callers can pass query
            // results directly.
            if (pendingUploadData == null || pendingUploadData.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                // scale is the share of overall progress given to this list; dividing it by the
                // count gives each check its slice, e.g. scale 0.4 over 2 checks gives 0.2 each.
                var fragment = scale / pendingUploadData.Count;
                var exceptions = new List<Exception>();
                foreach (var dto in pendingUploadData)
                {
                    try
                    {
                        if (dto.Photos != null)
                        {
                            foreach (var photo in dto.Photos)
                            {
                                photo.FileName = photo.PhotoKey;
                                // The failure callback rethrows, so this check is skipped and then
                                // marked as failed.
                                await UploadImageAsync(photo, photo.FileName, "活动检查", $"活动：{dto.TableBillID}，客户：{dto.ShopName}", result =>
                                {
                                    photo.PhotoKey = result.Name;
                                }, exception =>
                                {
                                    throw exception;
                                });
                            }
                        }
                        // Posted as a one-element array, one request per check.
                        var content = UploadContent.Create(new[] { dto }, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        // level is a parameter here, so these increments stay local; callers
                        // advance their own level by the list count afterwards.
                        level += 1;
                        HandleResponse(await _syncApi.CreateActivityCheckAsync(content, cancellationToken));
                        // Success is recorded per check by its local id.
                        await UploadActivitiesSucceedAsync(new List<long> { dto.Id });
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("活动检查上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("活动检查上传失败{Message}\r\n{StackTrace}", message, exception.StackTrace);
                        // The failure is stored on the check's local row and collected, and the
                        // loop moves on to the next check.
                        await SetUploadErrorAsync<ActivityCheckEntity>(dto.Id, message);
                        exceptions.Add(exception);
                    }
                }

                if (exceptions.Count > 0)
                {
                    throw new AggregateException(exceptions);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// 销售标准检查上传
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadSaleStandardCheckAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // An empty list returns before any background work.
            var pendingUploadData = await QuerySaleStandardAsync();
            if (pendingUploadData.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                var fragment = 1f / pendingUploadData.Count;
                var summaryException = new List<Exception>();
                foreach (var saleStandard in pendingUploadData)
                {
                    Logger.Info("开始上传销售标准，本地Id{Id}，MMPKey{MMPKey}, 签到{SigninKey}，销售标准{SaleStandardCode}, 客户{CustomerName}",
                        saleStandard.Id, saleStandard.MMPKey, saleStandard.SigninKey, saleStandard.SaleStandardCode, saleStandard.CustomerName);
                    try
                    {
                        // 陈列
                        if (saleStandard.Merchandisings != null)
                        {
                            foreach (var merchandising in saleStandard.Merchandisings)
                            {
                                // Each photo list is replaced by the keys the local function
                                // returns; a null list becomes an empty one.
                                merchandising.PhotoUrls = await TestUploadImageAsync(merchandising.PhotoUrls);
                            }
                        }
                        // 生动化
                        if (saleStandard.Exhibitions != null)
                        {
                            foreach (var exhibition in saleStandard.Exhibitions)
                            {
                                exhibition.PhotoUrls = await TestUploadImageAsync(exhibition.PhotoUrls);
                            }
                        }
                        // 上架
                        if (saleStandard.Shelfs != null)
                        {
                            foreach (var shelf in saleStandard.Shelfs)
                            {
                                shelf.PhotoUrls = await TestUploadImageAsync(shelf.PhotoUrls);
                                shelf.OlivoilaPhotoUrls = await TestUploadImageAsync(shelf.OlivoilaPhotoUrls);
                            }
                        }
                        // 品项
                        if (saleStandard.SkuDetails != null)
                        {
                            foreach (var sku in saleStandard.SkuDetails)
                            {
                                sku.PhotoUrls = await TestUploadImageAsync(sku.PhotoUrls);
                            }
                        }
                        // 必答
                        if (saleStandard.FixedQuestionAnswer != null)
                        {
                            var item = saleStandard.FixedQuestionAnswer;
                            item.RicePosterPhotoUrls = await TestUploadImageAsync(saleStandard.FixedQuestionAnswer.RicePosterPhotoUrls);
                            item.OilPosterPhotoUrls = await TestUploadImageAsync(saleStandard.FixedQuestionAnswer.OilPosterPhotoUrls);
                        }
                        // Built from the whole pending batch on every iteration, mapping MMPKey to
                        // local Id. A duplicate MMPKey makes ToDictionary throw ArgumentException,
                        // which the general catch records as a failure of the current standard.
                        var request = pendingUploadData
                            .Select(r => new { r.Id, r.MMPKey })
                            .ToDictionary(r => r.MMPKey, r => r.Id);
                        // The progress lambda computes a value from fragment but passes it to an
                        // empty action, so progressAction gets no updates from this method.
                        var uploadTask = _syncApi.CreateSaleStandardAsync(UploadContent.Create(new[] { saleStandard }, (index, total) =>
                        {
                            ConvertFragmentFloatProgressAction(index, total, 0, fragment, _ => { });
                        }), cancellationToken);
                        // A null body becomes an empty list, so the steps below run with no
                        // results instead of throwing.
                        var result = HandleResponse(await uploadTask) ?? new List<UploadResult>();
                        Logger.Info("调用成功：本地Id{Id},{MMPKey},结果{IsSuccess},错误消息{ErrorDescribe},",
                        saleStandard.Id, result?.FirstOrDefault()?.MMPKey, result?.FirstOrDefault()?.IsSuccess, result?.FirstOrDefault()?.ErrorDescribe);
                        // Each returned item's SfaId is set to the local Id of its MMPKey; an
                        // MMPKey not in the batch throws KeyNotFoundException, which is caught
                        // below as a failure of this standard.
                        result.ForEach(item =>
                        {
                            item.SfaId = request[item.MMPKey];
                        });
                        // The server's per-item IsSuccess and ErrorDescribe are passed on as
                        // returned; only thrown exceptions mark the row through
                        // SetUploadErrorAsync.
                        await UploadSaleStandardSucceedAsync(result);
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("销售标准上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("销售标准检查上传失败{Message}\r\n{StackTrace}", message, exception.StackTrace);
                        await SetUploadErrorAsync<SaleStandardInfoEntity>(saleStandard.Id, message);
                        summaryException.Add(exception);
                    }
                    // Local function declared inside the loop body; it registers each image with
                    // ResourceService and returns the keys in input order. It catches nothing, so
                    // any failure lands in the standard's own catch.
                    async Task<List<string>> TestUploadImageAsync(IEnumerable<string> files)
                    {
                        if (files == null || !files.Any())
                        {
                            return new List<string>();
                        }
                        var keys = new List<string>();
                        foreach (var file in files)
                        {

                            string photoKey;
                            string filePath;
                            // Entries containing a slash are full paths: a/b/c.jpg gives key c.jpg
                            // with the path as it is. A bare entry such as c.jpg is a key looked
                            // for under Constants.LocalImagesPath.
                            if (file.Contains("/"))
                            {
                                photoKey = Path.GetFileName(file);
                                filePath = file;
                            }
                            else
                            {
                                photoKey = file;
                                filePath = Path.Combine(Constants.LocalImagesPath, file);
                            }
                            // Checked by key and path; an image already recorded is not inserted
                            // or queued again, but its key is still returned.
                            var isfex = await _resourceService.Exits(photoKey, filePath);
                            // 图片数据库已存在就不重复上传了
                            if (!isfex)
                            {
                                await _resourceService.InsertAsync(photoKey, filePath, "销售标准", string.Empty, null);
                                ResourceUploadQueue.Instance.Enqueue(photoKey, filePath, true);
                            }
                            keys.Add(photoKey);
                        }

                        return keys;
                    }
                }
                if (summaryException.Count > 0)
                {
                    throw new AggregateException(summaryException);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// 走检上传
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadQuestionnaireAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken)
        {
            var data = await QueryQuestionnaireList();
            if (data == null || data.Count <= 0)
            {
                return;
            }
            var waitingUpload = data;
            var uploadResult = new List<UploadResult>();
            var exceptions = new List<Exception>();
            // progress grows by one fragment for each questionnaire that reaches the end of the
            // loop body.
            var progress = 0f;
            var fragment = 1f / waitingUpload.Count;

            await Task.Run(async () =>
            {
                foreach (var entity in waitingUpload)
                {
                    try
                    {
                        // continue inside the try jumps past the progress step at the loop's end,
                        // so a questionnaire with no answers adds neither a result nor progress.
                        if (entity.AnswerInfoDtos == null || !entity.AnswerInfoDtos.Any())
                        {
                            continue;
                        }
                        // 上传图片得到图片Key
                        var fileTypeAnswerResult = entity.AnswerInfoDtos.Where(r => r.TopicType == TopicTypeEnum.拍照).ToArray();
                        // Only answers of TopicType 拍照 are treated as holding photo keys in their
                        // Results.
                        if (fileTypeAnswerResult != null && fileTypeAnswerResult.Length > 0)
                        {
                            foreach (var t in fileTypeAnswerResult)
                            {
                                if (t.Results == null)
                                {
                                    continue;
                                }

                                foreach (var answerResult in t.Results)
                                {
                                    if (string.IsNullOrEmpty(answerResult.Result))
                                    {
                                        continue;
                                    }
                                    // IsUploadedImg lets a rerun skip images an earlier attempt
                                    // already handled.
                                    if (answerResult.IsUploadedImg)
                                    {
                                        continue;
                                    }
                                    // A temporary photo whose key is the stored answer, so the
                                    // IPhoto overload can find the file by key.
                                    var photo = new LocalPhoto { PhotoKey = answerResult.Result };

                                    // Blocks with Wait instead of awaiting. Wait surfaces a
                                    // failure as an AggregateException wrapping the exception
                                    // thrown by the failure callback, and throws
                                    // OperationCanceledException if the token is cancelled; either
                                    // way the general catch below receives it.
                                    UploadImageAsync(photo, photo.PhotoKey, "问卷调查", string.Empty, result =>
                                    {
                                        // On success the answer's Result becomes the returned key,
                                        // which is the same name that was passed in, and the
                                        // answer is flagged as handled.
                                        answerResult.Result = result.Name;
                                        answerResult.IsUploadedImg = true;
                                    }, exception =>
                                    {
                                        throw new Exception($"上传图片失败：{exception.Message}");
                                    }).Wait(cancellationToken);
                                }
                            }
                            //更新图片上传状态
                            _sfaService.SaveImageUploadedAsync(entity, cancellationToken);
                        }

                        // 上传
                        if (await _sfaService.Submit(entity, cancellationToken))
                        {
                            // Submit reports success as a bool; a false result is recorded as a
                            // failed UploadResult without an exception, so it does not add to the
                            // AggregateException.
                            uploadResult.Add(new UploadResult
                            {
                                SfaId = entity.SfaId,
                                IsSuccess = true
                            });
                        }
                        else
                        {
                            uploadResult.Add(new UploadResult
                            {
                                SfaId = entity.SfaId,
                                IsSuccess = false,
                                ErrorDescribe = "上传失败，请检查后台"
                            });
                        }
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        // Authentication failures add no UploadResult and are not rethrown.
                        Logger.Error("问卷上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        // Other failures are recorded both as a failed UploadResult carrying the
                        // exception message and as an exception for the aggregate.
                        uploadResult.Add(new UploadResult
                        {
                            SfaId = entity.SfaId,
                            IsSuccess = false,
                            ErrorDescribe = string.Concat("上传失败:", exception.Message)
                        });
                        exception.Track();
                        exceptions.Add(exception);
                    }
                    progress += fragment;
                    // Invoked without a null check, so progressAction must be non-null. This line
                    // is outside the try, so a throw here leaves the loop and skips the result
                    // reporting below.
                    progressAction.Invoke(progress);
                }
            }, cancellationToken);
            // All results, failures included, are reported once after the whole loop, and only
            // then are the collected exceptions thrown.
            await UploadQuestionnaireSucceedAsync(uploadResult);
            if (exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// 上传资源
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadResourceAsync(Action<float> progressAction, CancellationToken cancellationToken = default)
        {
            // Loads the pending resource records and hands them to the list overload.
            var pendingUploadData = await QueryResourceListAsync();
            await UploadResourceAsync(progressAction, pendingUploadData, cancellationToken);
        }

        /// <summary>
        /// 上传资源
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="pendingUploadData"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task UploadResourceAsync(Action<float> progressAction, List<ResourceUploadDto> pendingUploadData, CancellationToken cancellationToken = default)
        {
            if (pendingUploadData == null || pendingUploadData.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                var fragment = 1f / pendingUploadData.Count;
                var exceptions = new List<Exception>();
                foreach (var resource in pendingUploadData)
                {
                }

                if (exceptions.Count > 0)
                {
                    throw new AggregateException(exceptions);
                }
            }, cancellationToken);
        }
        #endregion

        #region 销售

        /// <summary>
        /// 补分上传销售订单
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadSaleOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // The true flag goes straight to the query.
            var orders = await QueryCreateOrderUploadAsync(true, cancellationToken);
            // 清空远程编号
            orders.ForEach(item =>
            {
                // New orders keep their local id in SfaId and are sent with Id 0 as creates.
                item.SfaId = item.Id;
                item.Id = 0;
            });

            var updateOrders = await QueryUpdateOrderUploadAsync(cancellationToken);
            updateOrders.ForEach(item =>
            {
                // Edited orders keep their Id, and SfaId gets the same value, so every order in
                // the combined list carries its local id in SfaId, which is what error marking
                // uses.
                item.SfaId = item.Id;
            });

            var pendingUpdate = new List<SaleOrderCreateOrUpdateDto>();
            // Creates go first, then updates.
            pendingUpdate.AddRange(orders);
            pendingUpdate.AddRange(updateOrders);
            if (pendingUpdate.Count <= 0)
            {
                return;
            }

            // Each order's detail lines are sorted by ItemTypeId ascending, then by Id descending;
            // a null list stays null.
            foreach (var item in pendingUpdate)
            {
                // 订单商品排序
                item.SaleOrderDetls = item.SaleOrderDetls?.OrderBy(t => t.ItemTypeId).ThenByDescending(t => t.Id).ToList();

                if (item.AppExt is not null)
                {
                    // When AppExt is present it is stamped with the running platform and app
                    // version from Xamarin.Essentials DeviceInfo.
                    item.AppExt.AppPlatform = DeviceInfo.Platform.ToString();
                    item.AppExt.AppVersion = DeviceInfo.Version.ToString();
                }
            }

            // The whole list is one progress block from 0 to 1.
            await UploadSaleOrdersAsync(progressAction, extendResult, pendingUpdate, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// 补分上传销售订单
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<int> UploadSaleOrdersCountAsync(CancellationToken cancellationToken = default)
        {
            var orders = await QueryCreateOrderUploadAsync(true, cancellationToken);
            var updateOrders = await QueryUpdateOrderUploadAsync(cancellationToken);
            return orders.Count + updateOrders.Count;
        }

        /// <summary>
        /// 上传销售订单
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="pendingUpdate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task UploadSaleOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, List<SaleOrderCreateOrUpdateDto> pendingUpdate, float level = 0, float scale = 1f, CancellationToken cancellationToken = default)
        {
            // There is no null check, so the list must be non-null.
            if (pendingUpdate.Count <= 0)
            {
                return;
            }
            // Same slice scheme as the other helpers: scale 0.3 over 3 orders gives 0.1 each.
            var fragment = scale / pendingUpdate.Count;
            // The try wraps the whole loop, so the first failure stops the remaining orders.
            // Unlike most loops here, no Task.Run is used.
            try
            {
                foreach (var saleOrderCreateOrUpdateDto in pendingUpdate)
                {
                    saleOrderCreateOrUpdateDto.IgnoreValidation = true;
                    // One order per request, posted as a one-element array.
                    var request = UploadContent.Create(new[] { saleOrderCreateOrUpdateDto }, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                    level += 1;
                    var orders = HandleResponse(await _syncApi.BulkSaveOrdersAsync(request, cancellationToken));
                    // The server's per-order result list is passed on to the success handler.
                    await UploadOrderSucceedAsync(orders);
                }
            }
            catch (AuthenticationException authenticationException)
            {
                // An authentication failure ends the loop quietly: the remaining orders are not
                // sent and nothing is rethrown.
                Logger.Error("销售订单上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
            }
            catch (Exception exception)
            {
                exception.Track();
                var message = GetErrorMessage(exception);
                Logger.Error("销售订单上传失败{Message}\r\n{StackTrace}", message, exception.StackTrace);
                // Every order in the list is marked with the message by SfaId, including orders
                // already saved earlier in the loop, and the exception is then rethrown to the
                // caller.
                await SetUploadErrorAsync<SaleOrderEntity>(pendingUpdate.Select(t => t.SfaId).ToList(), message);
                exception.Track();
                throw;
            }
        }

        /// <summary>
        /// 补分上传销售提单
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        public override async Task UploadSedoOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            var pendingUpdate = new List<SeDoCreateOrUpdateDto>();
            // Updates are queried before creates, but creates are placed first in the list.
            var updateOrders = await QueryUpdateSedoUploadAsync(cancellationToken);
            var createOrders = await QueryCreateSedoUploadAsync(true, cancellationToken);
            // Same id handling as orders: creates are sent with Id 0 and the local id in SfaId;
            // updates keep Id and copy it into SfaId.
            createOrders.ForEach(item => { item.SfaId = item.Id; item.Id = 0; });
            updateOrders.ForEach(item => { item.SfaId = item.Id; });
            pendingUpdate.AddRange(createOrders);
            pendingUpdate.AddRange(updateOrders);

            // Each Sedo order's detail lines are sorted by ItemTypeId ascending, then by Id
            // descending, and AppExt is stamped with platform and version as for sale orders.
            foreach (var item in pendingUpdate)
            {
                // 销售提单商品排序
                item.SeDoDetls = item.SeDoDetls?.OrderBy(t => t.ItemTypeId).ThenByDescending(t => t.Id).ToList();


                if (item.AppExt is not null)
                {
                    item.AppExt.AppPlatform = DeviceInfo.Platform.ToString();
                    item.AppExt.AppVersion = DeviceInfo.Version.ToString();
                }
            }

            // An empty list is handled by the helper's early return.
            await UploadSedoOrdersAsync(progressAction, extendResult, pendingUpdate, cancellationToken: cancellationToken);

        }

        /// <summary>
        /// 补分上传销售提单
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<int> UploadSedoOrdersCountAsync(CancellationToken cancellationToken = default)
        {
            var updateOrders = await QueryUpdateSedoUploadAsync(cancellationToken);
            var createOrders = await QueryCreateSedoUploadAsync(true, cancellationToken);
            return createOrders.Count + updateOrders.Count;
        }

        /// <summary>
        /// 上传销售提单
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="pendingUpdate"></param>
        /// <param name="cancellationToken"></param>
        private async Task UploadSedoOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, List<SeDoCreateOrUpdateDto> pendingUpdate, float level = 0, float scale = 1f, CancellationToken cancellationToken = default)
        {
            // Null or empty input returns at once.
            if (pendingUpdate == null || pendingUpdate.Count <= 0)
            {
                return;
            }
            if (pendingUpdate.Count <= 0)
            {
                return;
            }
            var fragment = scale / pendingUpdate.Count;
            // Unlike the order helper, each Sedo order has its own try: an authentication failure
            // skips only that order, while any other failure still rethrows and ends the loop.
            foreach (var item in pendingUpdate)
            {
                item.IgnoreValidation = true;
                try
                {
                    var request = UploadContent.Create(new[] { item }, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                    // The result goes to the success handler first; the wage check below runs only
                    // after that.
                    var retDtos = HandleResponse(await _syncApi.BulkSaveSedosAsync(request, cancellationToken));
                    await UploadSedoSucceedAsync(retDtos);
                    // An authentication failure skips this increment, so later orders report
                    // progress from a lower base.
                    level += 1;

                    #region 异常表单返回福利包不进行显示
                    // Collects the SfaIds of every order in the whole list created within the last
                    // 10 seconds by local DateTime.Now: a CreateTime 5 seconds ago qualifies, 15
                    // seconds ago does not. It is recomputed for each order but checked only
                    // against this order's results.
                    var tenSecondsIds = pendingUpdate
                        .Where(r => r.CreateTime >= DateTime.Now.AddSeconds(-10))
                        .Select(r => r.SfaId)
                        .ToList();

                    if (tenSecondsIds?.Count > 0)
                    {
                        retDtos.Where(r => r.IsSuccess && tenSecondsIds.Contains(r.SfaId) && !string.IsNullOrWhiteSpace(r.Ext))
                            .ToList()
                            .ForEach(item =>
                            {
                                // Ext is parsed as WageInfoModel; malformed JSON throws, which
                                // lands in the general catch and marks the whole list as failed.
                                var wageInfo = JsonConvert.DeserializeObject<WageInfoModel>(item.Ext);
                                if (wageInfo is not null &&
                                    wageInfo?.WageAmount > 0 &&
                                    wageInfo?.WageRuleCount > 0)
                                {
                                    // Only an amount and a rule count both above 0 trigger
                                    // extendResult, which receives code 1 and the raw Ext string;
                                    // extendResult must be non-null when this happens.
                                    extendResult(1, item.Ext);
                                }
                            });
                    }
                    #endregion
                }
                catch (AuthenticationException authenticationException)
                {
                    Logger.Error("销售提单上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                }
                catch (Exception exception)
                {
                    exception.Track();
                    var message = GetErrorMessage(exception);
                    Logger.Error("销售提单上传失败{Message}\r\n{StackTrace}", message, exception.StackTrace);
                    // As with orders, the message is stored on every order in the list by SfaId
                    // and the exception is rethrown, ending the loop.
                    await SetUploadErrorAsync<SedoOrderEntity>(pendingUpdate.Select(t => t.SfaId).ToList(), message);
                    exception.Track();
                    throw;
                }
            }
        }

        #endregion 销售

        #region 拜访

        /// <summary>
        /// 上传签到打卡信息
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task UploadSignAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // The true flag goes straight to the query, and the list is uploaded as one progress
            // block.
            var pendingUploadData = await QuerySignUploadAsync(true, cancellationToken);
            await UploadSignAsync(progressAction, extendResult, pendingUploadData, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// 打卡数量
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<int> UploadSignCountAsync(CancellationToken cancellationToken = default)
        {
            return (await QuerySignUploadAsync(true, cancellationToken)).Count;
        }

        /// <summary>
        /// 上传签到打卡
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="pendingUploadData"></param>
        /// <param name="level"></param>
        /// <param name="scale"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private async Task UploadSignAsync(Action<float> progressAction, Action<int, string> extendResult, List<SignDto> pendingUploadData,
            float level = 0, float scale = 1f, CancellationToken cancellationToken = default)
        {
            if (pendingUploadData == null || pendingUploadData.Count <= 0)
            {
                return;
            }
            await Task.Run(async () =>
            {
                // scale divided by the visit count gives each visit's slice, as in the other
                // helpers.
                var fragment = scale / pendingUploadData.Count;
                foreach (var signDto in pendingUploadData)
                {
                    try
                    {
                        // Fills in missing sign-in and sign-out addresses before the photos and
                        // the post; it runs inside the try, so a lookup error fails only this
                        // visit.
                        await AssertAddressAsync(signDto);
                        #region 图片

                        if (signDto.SignInPhotos?.Count > 0)
                        {
                            foreach (var photo in signDto.SignInPhotos)
                            {
                                // Photos without a PhotoPath are left as they are.
                                if (!string.IsNullOrEmpty(photo.PhotoPath))
                                {
                                    // FileName becomes the file name part of the local path, e.g.
                                    // /x/y/p1.jpg gives p1.jpg, and serves as the resource key.
                                    photo.FileName = Path.GetFileName(photo.PhotoPath);
                                    await UploadImageAsync(photo.PhotoPath, photo.FileName, "签到", $"客户：{signDto.CustName}", result =>
                                    {
                                        // On success both FileName and PhotoPath are replaced by
                                        // the key, so the local path is not sent.
                                        photo.FileName = result.Name;
                                        photo.PhotoPath = result.Name;
                                    }, _ =>
                                    {
                                        // This failure callback does not rethrow: the photo just
                                        // loses its FileName and the visit is still uploaded.
                                        photo.FileName = null;
                                    });
                                }
                            }
                        }

                        if (signDto.SignOutPhotos?.Count > 0)
                        {
                            foreach (var photo in signDto.SignOutPhotos)
                            {
                                if (!string.IsNullOrEmpty(photo.PhotoPath))
                                {
                                    photo.FileName = Path.GetFileName(photo.PhotoPath);
                                    await UploadImageAsync(photo.PhotoPath, photo.FileName, "签退", $"客户：{signDto.CustName}", result =>
                                    {
                                        photo.FileName = result.Name;
                                        photo.PhotoPath = result.Name;
                                    }, _ =>
                                    {
                                        photo.FileName = null;
                                    });
                                }
                            }
                        }

                        #endregion 图片
                        var requestDto = UploadContent.Create(new[] { signDto }, (index, total) => ConvertFragmentFloatProgressAction(index, total, level, fragment, progressAction));
                        // A null body becomes an empty list.
                        var result = HandleResponse(await _syncApi.UploadVisitDataAsync(requestDto, cancellationToken)) ?? new List<SignInResultDto>();
                        Logger.Info("接口调用成功，Id{Id}", signDto.Id);
                        // The local visit id and every returned server id are reported together.
                        await UploadVisitSignSucceedAsync(new List<long> { signDto.Id }, result.Select(item => item.Id).ToList());

                        #region 异常表单返回福利包不进行显示
                        // Wage results are reported only for a sign-out within the last 10 seconds
                        // by local time, e.g. one 3 seconds ago.
                        if (signDto.SignOutTime >= DateTime.Now.AddSeconds(-10))
                        {
                            result.Where(r => r.WageAmount > 0 && r.WageRuleCount > 0)
                                .ToList()
                                .ForEach(item =>
                                {
                                    // Each qualifying result is rebuilt as a WageInfoModel and
                                    // serialized, so extendResult receives JSON in the same model
                                    // the Sedo path reads from Ext.
                                    var wageInfo = new WageInfoModel()
                                    {
                                        WageAmount = item.WageAmount,// 打包金额
                                        WageRuleCount = item.WageRuleCount,// 福利包数量
                                    };
                                    var extend = JsonConvert.SerializeObject(wageInfo);
                                    extendResult(1, extend);
                                });
                        }
                        #endregion

                        // Incremented only after a successful post.
                        level += 1;
                    }
                    catch (AuthenticationException authenticationException)
                    {
                        Logger.Error("签到/签退上传失败{Message}\r\n{StackTrace}", authenticationException.Message, authenticationException.StackTrace);
                    }
                    catch (Exception exception)
                    {
                        exception.Track();
                        var message = GetErrorMessage(exception);
                        Logger.Error("签到/签退上传失败{Message}\r\n{StackTrace}", message, exception.StackTrace);
                        // Failures are stored on the visit's local row and tracked, but neither
                        // collected nor rethrown, so this helper completes normally even when
                        // every visit fails.
                        await SetUploadErrorAsync<VisitEntity>(signDto.Id, message);
                        exception.Track();
                    }
                }
            }, cancellationToken);

            // An address is looked up only when both coordinates are above 0 and the address is
            // empty, so zero or negative coordinates are not geocoded and an existing address is
            // not overwritten.
            static async Task AssertAddressAsync(SignDto signDto)
            {
                if (signDto.SignInLatitude > 0 && signDto.SignInLongitude > 0 && string.IsNullOrEmpty(signDto.SignInAddr))
                {
                    signDto.SignInAddr = await AddressAsync(signDto.SignInLatitude, signDto.SignInLongitude);
                }
                if (signDto.SignOutLatitude > 0 && signDto.SignOutLongitude > 0 && string.IsNullOrEmpty(signDto.SignOutAddr))
                {
                    signDto.SignOutAddr = await AddressAsync(signDto.SignOutLatitude, signDto.SignOutLongitude);
                }
            }

            static Task<string> AddressAsync(decimal lat, decimal lng)
            {
                // Resolves the map service through DependencyService, converts the decimal
                // coordinates to double and takes Address from the result, which is null when the
                // search result is null; the outcome of a failing lookup is left to
                // IgnoreExceptionAsync.
                return DependencyService.Get<IAMapService>().RegeoSearchAsync((double)lat, (double)lng).ContinueWith(task => task.Result?.Address).IgnoreExceptionAsync(true);
            }
        }

        #endregion 拜访

        /// <summary>
        /// 获取照片路径
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        private static string GetPhotoPath(ref IPhoto photo)
        {
            // Lookup order: PhotoUrl as a local file, then the path from GetPath, then a search by
            // key; the first existing file wins.
            if (!string.IsNullOrEmpty(photo.PhotoUrl) && File.Exists(photo.PhotoUrl))
            {
                return photo.PhotoUrl;
            }
            else
            {
                var path = photo.GetPath();
                if (File.Exists(path))
                {
                    return path;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(photo.PhotoKey))
                    {
                        return string.Empty;
                    }
                    // Searches Constants.DownloadDataPath and all its subfolders with PhotoKey as
                    // the search pattern, so wildcard characters in a key can match other names;
                    // Directory.GetFiles throws if the folder does not exist.
                    var files = Directory.GetFiles(Constants.DownloadDataPath, photo.PhotoKey, SearchOption.AllDirectories);
                    if (files.Length == 0)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        // When several files match, the first one GetFiles returns is used, and
                        // that order is not guaranteed.
                        return files[0];
                    }
                }
            }
        }
    }
}
