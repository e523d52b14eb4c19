/*
 * Turns Refit responses into either their content or an exception the app recognises.
 * HandleResponse returns the content when the status is successful; otherwise it throws what
 * GenerateException builds from an ApiException, or the transport error. GenerateException checks
 * the status first (502, then 401). It then tries to read the body as a RequestFailedMessage, and
 * falls back to the original ApiException when the body is empty or can't be parsed.
 */
using LanvoBex.Mobile.Service.Apis;
using Newtonsoft.Json;
using Refit;
using System;
using System.Net;
using System.Security.Authentication;

namespace LanvoBex.Mobile.Service.Core
{
    public class ApiResponseHelper
    {
        public static Exception GenerateException(ApiException exception)
        {
            if (exception is null) return default;

            if (exception.StatusCode is HttpStatusCode.BadGateway)
            {
                return new RequestFailedException(default, "服务器响应失败");
            }

            if (exception.StatusCode is HttpStatusCode.Unauthorized)
            {
                // Unlike the other cases, this throws instead of returning, so the caller gets an
                // AuthenticationException that carries the raw response body.
                throw new AuthenticationException(exception.Content);
            }

            //处理成为系统识别的错误
            if (string.IsNullOrEmpty(exception.Content)) return exception;

            try
            {
                var resultError = JsonConvert.DeserializeObject<RequestFailedMessage>(exception.Content);
                return new RequestFailedException(resultError.Error);
            }
            catch
            {
                return exception;
            }
        }


        /// <summary>
        /// 处理响应结果
        /// </summary>
        public static TContent HandleResponse<TContent>(ApiResponse<TContent> response)
        {
            if (response.IsSuccessStatusCode)
                return response.Content ?? default;

            // GenerateException can throw an AuthenticationException itself before this throw
            // runs. A request that got no response (network down) throws its transport error.
            throw response.Error is ApiException apiException ? GenerateException(apiException) : response.Error.InnerException ?? response.Error;
        }
    }
}
