/*
 * Connects a HybridWebView to a host object so page scripts can call the host's methods by name.
 * Bind subscribes OnNativeEvent to the view's native events. Each event is moved onto the UI
 * thread, and its "native:name?param" string is parsed. The method is then found on the hook by
 * reflection, the parameter text is converted to the method's first parameter type, and the method
 * is invoked. Unless the method takes the callback itself, the outcome goes back as a HybResponse
 * by running the named JavaScript callback. Dispose detaches the handler.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.HyBrid;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class HybirdPlugin : IDisposable
    {
        /// <summary>
        /// The object whose public or non-public instance methods the page may call by name.
        /// </summary>
        private object _hook;
        private HybridWebView _webView;

        private HybirdPlugin(object hook, HybridWebView webView)
        {
            this._hook = hook;
            this._webView = webView;
            webView.NativeEventHandler += OnNativeEvent;
        }

        private async void OnNativeEvent(object sender, NativeProcessorEventArg arg)
        {
            //UI线程同步方法
            var mainSynContext = await Xamarin.Forms.Device.GetMainThreadSynchronizationContextAsync();
            // Off the UI thread, the handler posts itself back to the main thread and returns; the
            // reposted call passes this check and does the work.
            if (mainSynContext != System.Threading.SynchronizationContext.Current)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    OnNativeEvent(sender, arg);
                });
                return;
            }
            var fun = ParseNativeData2Fun(arg.NativeData);
            // A string without the "native:" prefix parses to default, so FunName is null and the
            // event is ignored.
            if (fun.FunName == null) return;
            ParameterInfo parameterInfoParam = null;
            ParameterInfo parameterInfoCallback = null;
            Type retrunType;
            //查找包含特性的方法
            MethodInfo funMethod = null;
            try
            {
                // GetMethod throws when the name is overloaded; the exception is swallowed, so
                // overloads are reported as not found.
                funMethod = _hook.GetType().GetMethod(fun.FunName,
                   BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
            catch (Exception e) { }
            if (funMethod == null)
            {
                if (arg.Callback != null)
                    CallbackResponse(_webView, arg.Callback, HybResponse.Error("没有找到" + fun.FunName + "对应的Native方法！"));
                return;
            }
            var parameterInfos = funMethod.GetParameters();
            // Methods may take at most a parameter plus a callback name.
            if (parameterInfos.Length > 2 && arg.Callback != null)
            {
                CallbackResponse(_webView, arg.Callback, HybResponse.Error(fun.FunName + "的Native方法参数过多！"));
                return;
            }
            if (parameterInfos.Length != 0)
            {
                parameterInfoParam = parameterInfos[0];
                if (parameterInfos.Length > 1)
                {
                    if (!parameterInfos[1].ParameterType.IsAssignableFrom(typeof(string)) && arg.Callback != null)
                    {
                        CallbackResponse(_webView, arg.Callback, HybResponse.Error(fun.FunName + "的Native方法第二个参数必须为string！"));
                        return;
                    }
                    parameterInfoCallback = parameterInfos[0];
                }
            }

            // The raw text is kept for parameters that accept a string, such as string or object.
            object param = fun.Param;

            //转换参数
            if (parameterInfoParam != null)
            {
                var paramType = parameterInfoParam.ParameterType;
                if (!paramType.IsAssignableFrom(typeof(string)))
                {
                    // Parse failures are not reported: TryParse leaves the default, so "abc" for
                    // an int parameter arrives as 0. An empty value for a non-string type becomes
                    // null.
                    if (!string.IsNullOrEmpty(fun.Param))
                    {
                        if (paramType.IsAssignableFrom(typeof(int)))
                        {
                            int.TryParse(fun.Param, out var num);
                            param = num;
                        }
                        else if (paramType.IsAssignableFrom(typeof(long)))
                        {
                            long.TryParse(fun.Param, out var num);
                            param = num;
                        }
                        else if (paramType.IsAssignableFrom(typeof(double)))
                        {
                            double.TryParse(fun.Param, out var num);
                            param = num;
                        }
                        else if (paramType.IsAssignableFrom(typeof(decimal)))
                        {
                            decimal.TryParse(fun.Param, out var num);
                            param = num;
                        }
                        else if (paramType.IsAssignableFrom(typeof(float)))
                        {
                            float.TryParse(fun.Param, out var num);
                            param = num;
                        }
                        else if (paramType.IsAssignableFrom(typeof(DateTime)))
                        {
                            DateTime.TryParse(fun.Param, out var num);
                            param = num;
                        }
                        else
                        {
                            try
                            {
                                // Any other type is read as JSON, and a failure is sent back as an
                                // exception response.
                                param = JsonConvert.DeserializeObject(fun.Param, paramType);
                            }
                            catch (Exception jsonExpcetion)
                            {
                                if (arg.Callback != null)
                                    CallbackResponse(_webView, arg.Callback, HybResponse.Exception(new Exception("反序列化参数失败！\n" + jsonExpcetion.Message)));
                                return;
                            }
                        }
                    }
                    else param = null;
                }
            }

            //调用
            if (parameterInfoCallback != null)
            {
                // The two-argument form gets the callback name and answers the page itself; no
                // success response is sent here, only an error if the call throws.
                try
                {
                    funMethod.Invoke(_hook, new object[2] { param, arg.Callback });
                }
                catch (Exception e)
                {
                    CallbackResponse(_webView, arg.Callback, HybResponse.Exception(new Exception(e.Message ?? "")));
                }
                return;
            }
            retrunType = funMethod.ReturnType;
            
            // A void method's success carries no value.
            if (retrunType.IsAssignableFrom(typeof(void)))
            {
                try
                {
                    if (parameterInfoParam != null)
                        funMethod.Invoke(_hook, new[] { param });
                    else
                        funMethod.Invoke(_hook, new object[0]);
                    if (arg.Callback != null)
                        CallbackResponse(_webView, arg.Callback, HybResponse.Succeed());
                }
                catch (Exception e)
                {
                    CallbackResponse(_webView, arg.Callback, HybResponse.Exception(new Exception(e.Message ?? "")));
                }
                return;
            }
            // Covers both Task and Task<T>; the generic argument, if present, means a result
            // should be returned.
            if (retrunType.IsAssignableFrom(typeof(Task)) || retrunType.IsSubclassOf(typeof(Task)))
            {
                var retrunGenericType = retrunType.GetGenericArguments();
                Type retrunrealType = retrunGenericType.Length > 0 ? retrunGenericType[0] : null;
                Task funResult;
                try
                {
                    funResult = parameterInfoParam != null ? funMethod.Invoke(_hook, new[] { param }) as Task : funMethod.Invoke(_hook, new object[0]) as Task;
                }
                catch (Exception e)
                {
                    CallbackResponse(_webView, arg.Callback, HybResponse.Exception(new Exception(e.Message ?? "")));
                    return;
                }

                // If the invoked method returned a null Task, nothing is sent back.
                if (funResult != null)
                {
                    try
                    {
                        await funResult;
                        if (arg.Callback != null)
                        {
                            if (retrunrealType != null)
                            {
                                // The result type is only known at runtime, so Result is read by
                                // reflection after the await; awaiting first means reading it does
                                // not block, and a faulted task throws into the catch instead.
                                var resultProperty = funResult.GetType().GetProperty("Result");
                                if (resultProperty != null)
                                {
                                    var value = resultProperty.GetValue(funResult);
                                    CallbackResponse(_webView, arg.Callback, HybResponse.Succeed(value));
                                    return;
                                }
                            }
                            CallbackResponse(_webView, arg.Callback, HybResponse.Succeed());
                        }
                    }
                    catch (Exception e)
                    {
                        CallbackResponse(_webView, arg.Callback, HybResponse.Exception(new Exception(e.Message ?? "")));
                    }
                }
                return;
            }
            try
            {
                // Any other return type is invoked synchronously and its return value is sent as
                // the success payload.
                var result = funMethod.Invoke(_hook, parameterInfoParam != null ? new[] { param } : new object[0]);
                if (arg.Callback != null)
                    CallbackResponse(_webView, arg.Callback, HybResponse.Succeed(result));
            }
            catch (Exception e)
            {
                CallbackResponse(_webView, arg.Callback, HybResponse.Exception(new Exception(e.Message ?? "")));
            }
        }

        /// <summary>
        /// Runs callback(json) in the page, with the response serialized using the shown
        /// converters; ReplaceLineFeedConverter is added only on iOS. A null view, as after
        /// Dispose, sends nothing.
        /// </summary>
        private static async void CallbackResponse(Xamarin.Forms.WebView webView, string callback, HybResponse response)
        {
            if (webView != null)
            {
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                    await webView.EvaluateJavaScriptAsync(callback + "(" + JsonConvert.SerializeObject(response, new LongToStringJsonConverter(), new ReplaceLineFeedConverter()) + ")").IgnoreExceptionAsync();
                else
                    await webView.EvaluateJavaScriptAsync(callback + "(" + JsonConvert.SerializeObject(response, new LongToStringJsonConverter()) + ")").IgnoreExceptionAsync();
            }
        }

        /// <summary>
        /// The constructor is private, so this is the only way to create and subscribe a plugin.
        /// </summary>
        public static HybirdPlugin Bind(object hook, HybridWebView webView)
            => new HybirdPlugin(hook, webView);

        /// <summary>
        /// 解析url
        /// </summary>
        /// <returns>The native data2 fun.</returns>
        /// <param name="url">URL.</param>
        public static (string FunName, string Param) ParseNativeData2Fun(string url)
        {
            if (url.StartsWith("native:"))
            {
                var start = url.IndexOf("?", StringComparison.Ordinal);
                // "native:" is seven characters. For "native:scan?abc", start is 11, so funName is
                // Substring(7, 4) = "scan" and param is Substring(12) = "abc". For "native:scan",
                // start is -1, so the name runs to the end and param stays null.
                var funName = url.Substring(7, start >= 7 ? start - 7 : url.Length - 7);
                string param = null;
                if (start > 0)
                    param = url.Substring(8 + funName.Length);
                return (funName, param);
            }
            return default;
        }

        /// <summary>
        /// Unsubscribing stops further calls into the hook; clearing the view makes any late
        /// callbacks skip sending.
        /// </summary>
        public void Dispose()
        {
            _webView.NativeEventHandler -= OnNativeEvent;
            _webView = null;
        }
    }
}
