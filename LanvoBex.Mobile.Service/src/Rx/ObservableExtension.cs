/*
 * ShuckApiResponse turns a stream of Refit ApiResponse values into a stream of their unwrapped
 * content by wrapping the source in an ObservableWrapper.
 */
using Refit;
using LanvoBex.Mobile.Service.Core;
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Service.Rx
{
    /// <summary>
    /// Observable扩展方法
    /// </summary>
    public static class ObservableExtension
    {
        /// <summary>
        /// 过滤出网络结果模型
        /// </summary>
        /// <typeparam name="S">实体类型</typeparam>
        /// <param name="source">源</param>
        /// <returns>实体模型</returns>
        public static IObservable<S> ShuckApiResponse<S>(this IObservable<ApiResponse<S>> source)
        {
            // The wrapper subscribes upstream only when something subscribes to it.
            return new ObservableWrapper<S>(source);
        }

        private static void OnNext<S>(ApiResponse<S> response, IObserver<S> observer, IDisposable disposable)
        {
        }

    }
}
