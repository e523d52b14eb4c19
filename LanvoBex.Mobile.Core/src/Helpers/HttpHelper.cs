/*
 * Turns exceptions from network and service calls into messages for the user, and pulls a numeric
 * status code out of service failures. ConvertMessageForHttpException picks a message by exception
 * type and hands Refit and service failures to the GetMessage overloads, which read the error
 * payload.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Service.Apis;
using Newtonsoft.Json;
using System;
using System.Net;
 

namespace LanvoBex.Mobile.Core.Helpers
{
	public class HttpHelper
	{
		/// <summary>
		/// Returned by HttpStatusCodeForException when no integer code is available.
		/// </summary>
		public static int UnkownStatusCode = -1;

		public static string ConvertMessageForHttpException(Exception exception)
		{
			if (exception == null) return Resource.Unkown_Error;
			var message = string.Empty;
			// Case order matters: TaskCanceledException and ValidationApiException derive from
			// OperationCanceledException and ApiException, so they must come before their base
			// types to be reached.
			switch (exception)
			{
				case System.Security.Authentication.AuthenticationException _:
					message = Resource.RequestValidationError;
					break;
				case WebException ex:
					message = $"{Resource.NetWork_Error_Message}({ex.Status})";
					break;
				case System.Net.Http.HttpRequestException ex:
					message = $"{Resource.NetWork_Error_Message}({ex.Message})";
					break;
				case System.Threading.Tasks.TaskCanceledException ex:
					message = "操作超时，请重试";
					break;
				case System.OperationCanceledException ex:
					message = "操作超时，请重试";
					break;
				case Refit.ValidationApiException ex:
					message = Resource.RequestValidationError;
					break;
				case Refit.ApiException ex:
					message = ex.StatusCode == HttpStatusCode.Unauthorized ? Resource.RequestValidationError : GetMessage(ex);
					break;
				case System.Net.Sockets.SocketException ex:
					message = Resource.NetWorkConnectionError;
					break;
				case RequestFailedException ex:
					message = GetMessage(ex);
					break;
				case AggregateException ex:
					// Only the first inner exception is converted, recursively; an aggregate with
					// no inner exceptions falls back to its own message.
					message = ex.InnerExceptions?.Count > 0 ? ConvertMessageForHttpException(ex.InnerExceptions[0]) : ex.Message;
					break;
				case LanvoBex.Mobile.CaltaRo1Exception ex:
					message = ex.Message;
					break;
				case LanvoBex.Mobile.DataNotFoundException ex:
					message = ex.Message;
					break;
				case LanvoBex.Mobile.Common.TimestampException _:
					message = "检测到设备时间调整，请重新登录。";
					break;
				default:
					message = exception.Message ?? Resource.Common_Message_ApplicationError;
					break;
			}
			return message;
		}

		private static string GetMessage(Refit.ApiException exception)
		{
			if (exception == null) return "请求服务接口失败";
			// With no response body, the message depends only on the status: 401, 502, or a
			// generic fallback.
			if (string.IsNullOrEmpty(exception.Content))
			{
				return exception.StatusCode switch
				{
					System.Net.HttpStatusCode.Unauthorized => "认证已失效",
					System.Net.HttpStatusCode.BadGateway => "服务器响应失败",
					_ => "未知的请求错误",
				};
			}
			try
			{
				var resp = JsonConvert.DeserializeObject<LanvoBex.Mobile.Service.Apis.RequestFailedMessage>(exception.Content);
				// Details wins over Message, and newlines become carriage returns. A body that
				// fails to parse, or parses to null, throws inside the try and yields the generic
				// failure text.
				return resp.Error == null ? "请求服务接口失败" : (resp.Error.Details ?? resp.Error.Message)?.Replace("\n", "\r");
			}
			catch (Exception ex)
			{
				return "请求服务接口失败";
			}
		}

		private static string GetMessage(RequestFailedException exception)
		{
			if (exception.Error == null) return exception.Message;
			if (exception.Error.Code is int && ((int)exception.Error.Code == 401))
				return Resource.RequestValidationError;
			return (exception.Error.Details ?? exception.Error.Message)?.Replace("\n", "\r");
		}
		public static int HttpStatusCodeForException(Exception e)
		{
			// For example, an Error.Code of 404 returns 404; a non-int code or any other exception
			// type returns UnkownStatusCode.
			if (e is RequestFailedException httpException)
			{
				if (httpException.Error != null)
				{
					if (httpException.Error.Code is int)
						return (int)(httpException.Error.Code);
				}
			}

			return UnkownStatusCode;
		}

	}
}
