/*
 * Castle DynamicProxy interceptor that logs any exception from the proxied call with the target
 * type and method names, then rethrows it.
 */
using Castle.DynamicProxy;
using LanvoBex.Mobile.Logging;
using System;

namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// 异常拦截器
    /// </summary>
    public class LoggingInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            try
            {
                invocation.Proceed();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception occurred in {TargetType}.{Method}", invocation.TargetType.Name, invocation.Method.Name);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
