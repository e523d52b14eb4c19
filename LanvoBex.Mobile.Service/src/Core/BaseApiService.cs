/*
 * Base for API services. Client asks RequestApiManager.Current for a Refit client of type T on
 * every access, and the virtual error and response methods pass through to ApiResponseHelper so
 * subclasses can override them.
 */
using Refit;
using System;

namespace LanvoBex.Mobile.Service.Core
{ 


    public  class BaseApiService<T>  where T:class
    {
 
        public T Client => GetApi<T> ();
        public static X GetApi<X>() where  X:class => RequestApiManager.Current.GetApiClient<X>();

        protected virtual Exception GenerateException(ApiException exception)
        {
            return ApiResponseHelper.GenerateException(exception);
        }

        protected virtual TContent HandleResponse<TContent>(ApiResponse<TContent> response)
        {
            return ApiResponseHelper.HandleResponse<TContent>(response);
        }
    }
}
