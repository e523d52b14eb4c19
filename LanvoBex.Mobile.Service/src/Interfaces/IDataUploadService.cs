using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.DataSync;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Dto;

namespace LanvoBex.Mobile.Service.Interfaces
{
    public interface IDataUploadService
    {
        /// <summary>
        /// Upload all data
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<UploadInfoDto>> QueryAllBeUploadDataAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload all count
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryAllBeUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Calculate the number of FB customers to be uploaded
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<CustomerDetailDto>> QueryUpdateFbCustomerUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Calculate the number of FB customers to be uploaded
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<CustomerDetailDto>> QueryCreateFbCustomerUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Calculate the Create CP customer count.
        /// </summary>
        /// <param name="exceptCreateCustomer">If is true, upload only he customer has store named Store-code.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SeDoCreateOrUpdateDto>> QueryCreateSedoUploadAsync(bool exceptCreateCustomer = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Query sedo upload
        /// </summary>
        /// <param name="customerIds">Filter conditions.</param>
        /// <param name="businessCustomerType">Business category.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SeDoCreateOrUpdateDto>> QuerySedoUploadAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update sedo upload
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SeDoCreateOrUpdateDto>> QueryUpdateSedoUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Create order upload
        /// </summary>
        /// <param name="excpetCreateCustomer">If is true, upload only he customer has store named Store-code.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SaleOrderCreateOrUpdateDto>> QueryCreateOrderUploadAsync(bool excpetCreateCustomer = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Query order upload
        /// </summary>
        /// <param name="customerIds">Filter conditions.</param>
        /// <param name="businessCustomerType">Business category.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SaleOrderCreateOrUpdateDto>> QueryOrderUploadAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update order upload
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SaleOrderCreateOrUpdateDto>> QueryUpdateOrderUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Sign upload
        /// </summary>
        /// <param name="excpetCreateCustomer">If is true, upload only he customer has store named Store-code.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SignDto>> QuerySignUploadAsync(bool excpetCreateCustomer = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Query sign upload
        /// </summary>
        /// <param name="customerIds">Filter conditions.</param>
        /// <param name="businessCustomerType">Business category.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<SignDto>> QuerySignUploadAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create CP customer count.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<CustomerCpCreateDto>> QueryCreateCpCustomerUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Query update CP customer count.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<CustomerCpUpdateDto>> QueryUpdateCpCustomerUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Query update STD customer.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<UpdateMobileStdCustDto>> QueryStdCustomerUploadAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Query activity check
        /// </summary>
        /// <param name="excpetCreateCustomer">If is true, upload only he customer has store named Store-code.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<ActivityCheckCreateDto>> QueryActivityCheckAsync(bool excpetCreateCustomer = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Query activity check
        /// </summary>
        /// <param name="customerIds">Filter conditions.</param>
        /// <param name="businessCustomerType">Business category.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<ActivityCheckCreateDto>> QueryActivityCheckAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload data FB customer created is succeed.
        /// </summary>
        /// <param name="localId">Offline id.</param>
        /// <param name="remoteId">Online id.</param>
        /// <param name="customerCode">Online customer code.</param>
        /// <param name="chainSystem">Chain system.</param>
        /// <param name="success">Indicates whether the operation is success.</param>
        /// <param name="errorMsg">Error msg content indicates the failed reason.</param>
        Task UploadFbCustomerCreatedSucceedAsync(long localId, long remoteId, string customerCode, ChainSystemResultDto chainSystem, bool success = true, string errorMsg = null);

        /// <summary>
        /// Upload data CP customer created is succeed.
        /// </summary>
        /// <param name="localId">Offline id.</param>
        /// <param name="remoteId">Online id.</param>
        /// <param name="customerCode">Online customer code.</param>
        /// <param name="success">Indicates whether the operation is success.</param>
        /// <param name="errorMsg">Error msg content indicates the failed reason.</param>
        Task UploadCpCustomerCreatedSucceedAsync(long localId, long remoteId, string customerCode, bool success = true, string errorMsg = null);

        /// <summary>
        /// Upload data CP update is succeed.
        /// </summary>
        /// <param name="remoteId">Online id.</param>
        /// <param name="chainSystem">Chain system.</param>
        /// <param name="success">Indicates whether the operation is success.</param>
        /// <param name="errorMsg">Error msg content indicates the failed reason.</param>
        Task UploadFbCustomerUpdateSucceedAsync(long remoteId, ChainSystemResultDto chainSystem, bool success = true, string errorMsg = null);

        /// <summary>
        /// Upload data CP update is succeed.
        /// </summary>
        /// <param name="remoteId">Online id.</param>
        /// <param name="code">Customer code.</param>
        /// <param name="success">Indicates whether the operation is success.</param>
        /// <param name="errorMsg">Error msg content indicates the failed reason.</param>
        Task UploadCpCustomerUpdateSucceedAsync(long remoteId, string code = null, bool success = true, string errorMsg = null);

        /// <summary>
        /// Upload data STD update is succeed.
        /// </summary>
        /// <param name="remoteId">Online id.</param>
        /// <param name="success">Indicates whether the operation is success.</param>
        /// <param name="errorMsg">Error msg content indicates the failed reason.</param>
        Task UploadStdCustomerUpdateSucceedAsync(long remoteId, bool success = true, string errorMsg = null);

        /// <summary>
        /// Update order customerId field.
        /// </summary>
        /// <param name="localId">Offline id.</param>
        /// <param name="remoteId">Online id.</param>
        /// <param name="businessLine">Business Line.</param>
        Task UpdateOrderCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine);

        /// <summary>
        /// Uplaoad FB order is succeed.
        /// </summary>
        /// <param name="dto">Upload result object.</param>
        Task UploadOrderSucceedAsync(List<UploadResultDto> dto);

        /// <summary>
        /// Update sedo customerId field.
        /// </summary>
        /// <param name="localId">Offline id.</param>
        /// <param name="remoteId">Online id.</param>
        /// <param name="businessLine">Business Line.</param>
        Task UpdateSedoCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine);

        /// <summary>
        /// Upload SeDo is succeed.
        /// </summary>
        /// <param name="dto">Upload result object.</param>
        Task UploadSedoSucceedAsync(List<UploadResultDto> dto);

        /// <summary>
        /// Update Sign customerId field.
        /// </summary>
        /// <param name="localId">Offline id.</param>
        /// <param name="remoteId">Online id.</param>
        /// <param name="businessLine">Business Line.</param>
        Task UpdateVisitSignCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine);

        /// <summary>
        /// Upload sign is succeed.
        /// </summary>
        Task UploadVisitSignSucceedAsync(List<long> oldListIds, List<long> neoListIds);

        /// <summary>
        /// Update activity checking customerId field.
        /// </summary>
        /// <param name="localId">Offline id.</param>
        /// <param name="remoteId">Online id.</param>
        /// <param name="businessLine">Business Line.</param>
        Task UpdateCpActivityCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine);

        /// <summary>
        /// Upload activities is succeed.
        /// </summary>
        /// <param name="ids">Uploaded ids.</param>
        Task UploadActivitiesSucceedAsync(List<long> ids);

        /// <summary>
        /// Count of STD customers to be updated.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadUpdateStdCustomerCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of activity checks to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryActivityCheckCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of sale standard checks to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadSaleStandardCheckCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of FB customers to be updated.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadUpdateFbCustomerCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of FB customers to be created.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryCreateFbCustomerUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of sedo to be created.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryCreateSedoUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of sedo to be updated.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryUpdateSedoUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of orders to be created.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryCreateOrderUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of orders to be updated.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryUpdateOrderUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of signs to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QuerySignUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of CP customers to be created.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> QueryCreateCpCustomerUploadCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload created FB customers.
        /// </summary>
        /// <param name="progresssAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadCreateFbCustomerAsync(Action<float> progresssAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of created FB customers to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadCreateFbCustomerCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload updated FB customers.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadUpdateFbCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload created CP customers.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadCreateCpCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of created CP customers to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadCreateCpCustomerCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload updated CP customers.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadUpdateCpCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of updated CP customers to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadUpdateCpCustomerCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload updated STD customers.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadUpdateStdCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload sedo orders.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadSedoOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of sedo orders to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadSedoOrdersCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload sale orders.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadSaleOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of sale orders to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadSaleOrdersCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload signs.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadSignAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of signs to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadSignCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload activity checks.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadActivityCheckAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Count of activity checks to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadActivityCheckCountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload sale standard checks.
        /// </summary>
        /// <param name="progressAction">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadSaleStandardCheckAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default);

        /// <summary>
        /// Upload questionnaires.
        /// </summary>
        /// <param name="progress">Upload progress callback.</param>
        /// <param name="extendResult">Extended result callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadQuestionnaireAsync(Action<float> progress, Action<int, string> extendResult, CancellationToken cancellationToken);

        /// <summary>
        /// Count of questionnaires to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadQuestionnaireCountAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Query questionnaire submit records to be uploaded.
        /// </summary>
        Task<List<QuestionnaireSubmitRecordDto>> QueryQuestionnaireList();

        /// <summary>
        /// Count of resources to be uploaded.
        /// </summary>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<int> UploadResourceCountAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Query resources to be uploaded.
        /// </summary>
        Task<List<ResourceUploadDto>> QueryResourceListAsync();

        /// <summary>
        /// Upload resources.
        /// </summary>
        /// <param name="progress">Upload progress callback.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UploadResourceAsync(Action<float> progress, CancellationToken cancellationToken);

        /// <summary>
        /// Add resources.
        /// </summary>
        /// <typeparam name="TModel">Source model type.</typeparam>
        /// <param name="models">Source models.</param>
        /// <param name="func">Converts a model to a resource.</param>
        Task AddResourceAsync<TModel>(List<TModel> models, Func<TModel, ResourceDto> func);

        /// <summary>
        /// Delete local data.
        /// </summary>
        /// <param name="type">Data type.</param>
        /// <param name="localId">Offline id.</param>
        Task<long> DeleteAsync(DataType type, long localId);
    }
}
