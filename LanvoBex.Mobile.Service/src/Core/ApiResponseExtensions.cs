using Refit;

namespace LanvoBex.Mobile.Service.Core
{
    public static class ApiResponseExtensions
    {
        /// <summary>The response's content, or the exception ApiResponseHelper makes of a failed response.</summary>
        public static TContent HandleResponse<TContent>(this ApiResponse<TContent> response)
        {
            return ApiResponseHelper.HandleResponse(response);
        }
    }
}
