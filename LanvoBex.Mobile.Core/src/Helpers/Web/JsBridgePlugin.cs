/*
 * Routes calls from a HybridWebView's script to methods of a hook object and replies by evaluating
 * a named callback function in the page. Bind sends classes marked [JsNativeClass] here and
 * everything else to HybirdPlugin. The constructor subscribes to NativeEventHandler and caches the
 * hook's [JsInterface] methods. Each event moves to the main thread, is decoded as JSON
 * NativeDataArgs or as an older "native:name?data" string, is matched to exactly one method, and
 * has its arguments converted before the method is invoked. Every reply goes through
 * CallbackResponse, and Dispose unsubscribes the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.HyBrid;
using LanvoBex.Mobile.Common;
using Xamarin.Forms;
using Newtonsoft.Json;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Helpers.Web
{
    public class JsBridgePlugin : IJsBridgePlugin
    {
        /// <summary>
        /// Every matched method is invoked on this instance; for static methods Invoke ignores it.
        /// </summary>
        private readonly object _hook;
        private HybridWebView _webView;
        /// <summary>
        /// Filled once by Parse in the constructor and never refreshed afterwards.
        /// </summary>
        private List<MethodInfo> _jsBridgeMethods = new List<MethodInfo>();
        private JsBridgePlugin(object hook, HybridWebView webView)
        {
            _hook = hook;
            _webView = webView;
            webView.NativeEventHandler += OnNativeEvent;
            // Parse reads _hook, so it must run after the field is assigned.
            Parse();
        }

        private void Parse()
        {
            // Private and static methods are included, so a hook can expose non-public handlers to
            // script.
            var methods = _hook.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            _jsBridgeMethods = methods.Where(m => m.GetCustomAttributes(typeof(JsInterfaceAttribute), false).Length > 0).ToList();
        }

        private async void OnNativeEvent(object sender, NativeEventArgs arg)
        {
            // When the event arrives off the UI thread, the handler re-posts itself to the main
            // thread and returns. Matching, invocation and replies therefore all run on the main
            // thread.
            if (await Device.GetMainThreadSynchronizationContextAsync() != SynchronizationContext.Current)
            {
                Device.BeginInvokeOnMainThread(() => OnNativeEvent(sender, arg));
                return;
            }

            NativeDataArgs nativeDataArg = null;
            // A name containing "?" marks the old URL form, so JSON decoding is skipped. A null
            // name still tries JSON, because the null Contains result is not true.
            if (arg.EventName?.Contains("?") != true)
            {
                try
                {
                    nativeDataArg = JsonConvert.DeserializeObject<NativeDataArgs>(arg.Data);
                }
                catch
                {
                    // A parse failure leaves nativeDataArg null, and the event is treated as the
                    // old form.
                    Console.WriteLine("JsBridgePlugin demote");
                }
            }

            string methodName, paramName, callback;
            bool oldVersion;
            if (nativeDataArg != null)
            {
                // In the JSON form the event name is the method, and Data carries Params and
                // CallbackId. In the old form Data is the callback name. The oldVersion flag is
                // passed to every HybResponse built below.
                oldVersion = false;
                methodName = arg.EventName;
                paramName = nativeDataArg.Params;
                callback = nativeDataArg.CallbackId;
            }
            else
            {
                oldVersion = true;
                (methodName, paramName) = ParseNativeData2Fun(arg.EventName);
                callback = arg.Data;
            }

            // Without a method name, an error is sent only when a callback is known to receive it.
            if (string.IsNullOrEmpty(methodName))
            {
                if (!string.IsNullOrEmpty(callback))
                {
                    CallbackResponse(_webView, callback, HybResponse.Error("没有找到对应的Native方法！", oldVersion));
                }
                return;
            }

            //find target methods
            Type paramType = null;
            MethodInfo targetMethod = null;
            Type callbackType = null;
            int paramPos = -1, callbackPos = -1;
            try
            {
                List<MethodInfo> list = new List<MethodInfo>();
                // A method matches when its attribute Name equals the call name, or when Name is
                // empty and the method's own name equals it. For example, [JsInterface("scan")] on
                // ScanAsync answers "scan" but not "ScanAsync".
                foreach (var m in _jsBridgeMethods)
                {
                    if (m.GetCustomAttributes(typeof(JsInterfaceAttribute), false).Count(o =>
                        {
                            var jsInterfaceAttribute = o as JsInterfaceAttribute;
                            return jsInterfaceAttribute?.Name == methodName ||
                                   (string.IsNullOrEmpty(jsInterfaceAttribute?.Name) && m.Name == methodName);
                        }) > 0)
                    {
                        list.Add(m);
                    }
                }

                foreach (var m in list)
                {
                    ParameterInfo[] parameters = m.GetParameters();
                    // Records the position and type of the [JsParam] and [JsCallback] parameters;
                    // if several parameters carry the same mark, the last one wins.
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        ParameterInfo param = parameters[i];
                        if (param.GetCustomAttributes(typeof(JsParamAttribute), false).Length > 0)
                        {
                            paramPos = i;
                            paramType = param.ParameterType;
                        }
                        if (param.GetCustomAttributes(typeof(JsCallbackAttribute), false).Length > 0)
                        {
                            Type type = param.ParameterType;
                            // IsAssignableFrom accepts Action, Action<object>, or a wider type
                            // such as Delegate or object.
                            if (!type.IsAssignableFrom(typeof(Action)) && !type.IsAssignableFrom(typeof(Action<object>)) && !string.IsNullOrEmpty(callback))
                            {
                                CallbackResponse(_webView, callback, HybResponse.Error(methodName + "的Native方法callback参数必须为Action， 请联系App开发人员修改。", oldVersion));
                                return;
                            }

                            if (type.IsAssignableFrom(typeof(Action<object>)) && !typeof(object).IsAssignableFrom(type.GetGenericArguments()[0]))
                            {
                                CallbackResponse(_webView, callback, HybResponse.Error("无法解析" + methodName + "的Native方法callback参数, 请联系App开发人员修改。", oldVersion));
                                return;
                            }

                            callbackPos = i;
                            callbackType = type;
                        }
                    }


                    // A second matching method is reported as ambiguous after its parameters are
                    // scanned, and the call stops.
                    if (targetMethod != null)
                    {
                        CallbackResponse(_webView, callback,
                            HybResponse.Error(methodName + "的Native方法存在多个匹配, 调用不明确，请联系App开发人员修改。", oldVersion));
                        return;
                    }
                    // Methods with more than two parameters are rejected, whether or not those
                    // parameters are marked.
                    if (parameters.Length > 2)
                    {
                        CallbackResponse(_webView, callback, HybResponse.Error(methodName + "的Native方法参数过多, 最多只能存在一个JsParam和一个JsCallback，请联系App开发人员修改。",oldVersion));
                        return;
                    }
                    targetMethod = m;
                }
            }
            catch
            { }

            // CallbackResponse ignores an empty callback, so this error reaches the page only when
            // a callback name exists.
            if (targetMethod == null)
            {
                CallbackResponse(_webView, callback, HybResponse.Error("没有找到" + methodName + "对应的Native方法，请联系App开发人员", oldVersion));
                return;
            }

            object paramObj = null;
            // The first branch that fits wins. A parameter typed object also takes the string
            // branch and receives the raw text. Numeric and date parse results are not checked, so
            // "abc" for an int parameter arrives as 0.
            if (paramType != null)
            {
                if (paramType.IsAssignableFrom(typeof(string)))
                {
                    paramObj = paramName;
                }
                else if (paramType.IsAssignableFrom(typeof(int)))
                {
                    var r = int.TryParse(paramName, out var i);
                    paramObj = i;
                }
                else if (paramType.IsEnum)
                {
                    // Enum names are matched case-sensitively, because ignoreCase is false.
                    var r = Enum.TryParse(paramType, paramName, false, out var e);
                    paramObj = e;
                }
                else if (paramType.IsAssignableFrom(typeof(long)))
                {
                    var r = long.TryParse(paramName, out var i);
                    paramObj = i;
                }
                else if (paramType.IsAssignableFrom(typeof(Double)))
                {
                    var r = Double.TryParse(paramName, out var i);
                    paramObj = i;
                }
                else if (paramType.IsAssignableFrom(typeof(decimal)))
                {
                    var r = decimal.TryParse(paramName, out var i);
                    paramObj = i;
                }
                else if (paramType.IsAssignableFrom(typeof(float)))
                {
                    var r = float.TryParse(paramName, out var i);
                    paramObj = i;
                }
                else if (paramType.IsAssignableFrom(typeof(DateTime)))
                {
                    var r = DateTime.TryParse(paramName, out var i);
                    paramObj = i;
                }
                else if (!string.IsNullOrEmpty(paramName))
                {
                    try
                    {
                        // Classes, structs and interfaces pass this check, because value types
                        // also derive from object.
                        if (!paramType.IsSubclassOf(typeof(object)) && !paramType.IsInterface)
                        {
                            CallbackResponse(_webView, callback, HybResponse.Error(methodName + "的Native方法参数类型不支持Json序列化，请联系App开发人员修改。",oldVersion));
                            return;
                        }

                        paramObj = JsonConvert.DeserializeObject(paramName, paramType);
                    }
                    catch (Exception e)
                    {
                        if (!string.IsNullOrEmpty(callback))
                        {
                            CallbackResponse(_webView, callback, HybResponse.Exception(new Exception("反序列化参数失败！\n" + e.Message),oldVersion));
                        }
                        return;
                    }
                }
            }

            object callbackObj = null;
            if (callbackType != null)
            {
                // The callbacks given to the method send a success reply when invoked.
                // Action<object> includes its argument as the reply value.
                if (callbackType.IsAssignableFrom(typeof(Action)))
                {
                    callbackObj = new Action(() => CallbackResponse(_webView, callback, HybResponse.Succeed(oldVersion)));
                }
                else if (callbackType.IsAssignableFrom(typeof(Action<object>)))
                {
                    callbackObj = new Action<object>((o) => CallbackResponse(_webView, callback, HybResponse.Succeed(o, oldVersion)));
                }
            }

            try
            {
                var returnType = targetMethod.ReturnType;
                // The array holds only the marked arguments, at their recorded positions. For
                // example, (string p, Action cb) gives a two-slot array {paramObj, callbackObj}.
                object[] args = paramPos >= 0 || callbackPos >= 0 ? new object[(paramPos >= 0 && callbackPos >= 0 ? 2 : 1)] : new object[] { };
                if (paramPos >= 0) args[paramPos] = paramObj;
                if (callbackPos >= 0) args[callbackPos] = callbackObj;

                var retObj = targetMethod.Invoke(_hook, args);
                // Without a callback parameter, the reply comes from the return value. Void sends
                // plain success. A Task is awaited, and its runtime Result property, if any, is
                // sent: a HybResponse as it is, any other value wrapped in success. Any other
                // return value is wrapped in success.
                if (callbackPos < 0)
                {
                    if (returnType.IsAssignableFrom(typeof(void)))
                    {
                        CallbackResponse(_webView, callback, HybResponse.Succeed(oldVersion));
                    }
                    else if (returnType.IsAssignableFrom(typeof(Task)) || returnType.IsSubclassOf(typeof(Task)))
                    {
                        if (retObj is Task task)
                        {
                            await task;
                            var resultProp = retObj.GetType().GetProperty("Result");
                            if (resultProp != null)
                            {
                                var retValue = resultProp.GetValue(retObj);
                                if (retValue is HybResponse hybResponse)
                                {
                                    CallbackResponse(_webView, callback, hybResponse);
                                }
                                else
                                {
                                    CallbackResponse(_webView, callback, HybResponse.Succeed(retValue, oldVersion));
                                }
                            }
                            else
                            {
                                CallbackResponse(_webView, callback, HybResponse.Succeed(oldVersion));
                            }
                        }
                    }
                    else
                    {
                        CallbackResponse(_webView, callback, HybResponse.Succeed(retObj, oldVersion));
                    }
                }
                else
                {
                    // With a callback parameter the method replies by itself; a returned task is
                    // awaited only so that its failure reaches the catch below.
                    if (retObj is Task task)
                    {
                        await task;
                    }
                }
            }
            catch (Exception e)
            {
                // MethodInfo.Invoke wraps exceptions thrown synchronously in
                // TargetInvocationException, so e.Message is the wrapper's message there.
                // Exceptions from an awaited task arrive unwrapped.
                CallbackResponse(_webView, callback, HybResponse.Exception(new Exception(e.Message ?? ""), oldVersion));
            }
        }

        /// <summary>
        /// Builds "callback(json)" with LongToStringJsonConverter and ReplaceLineFeedConverter and
        /// evaluates it in the page. It does nothing without a view or a callback name, and callers
        /// do not await it.
        /// </summary>
        private static async void CallbackResponse(HybridWebView webView, string callback, HybResponse response)
        {
            if (webView != null && !string.IsNullOrEmpty(callback))
            {
                string json = JsonConvert.SerializeObject(response, new LongToStringJsonConverter(), new ReplaceLineFeedConverter());
                await webView.EvaluateJavaScriptAsync(callback + "(" + json + ")").IgnoreExceptionAsync(false);
            }
        }

        /// <summary>
        /// Only hooks whose class carries [JsNativeClass] get this plugin; every other hook is
        /// bound through HybirdPlugin.Bind.
        /// </summary>
        public static IJsBridgePlugin Bind(object hook, HybridWebView webView)
        {
            if (hook.GetType().GetCustomAttributes(typeof(JsNativeClassAttribute), false).Length > 0)
            {
                if (hook.GetType().GetCustomAttributes(typeof(JsNativeClassAttribute), false).Length > 0)
                {
                    return new JsBridgePlugin(hook, webView);
                }

                throw new ArgumentException("Please add the attribute [JsNativeClass] on your class, we'll not support normal class bind to js plugin");
            }

            return HybirdPlugin.Bind(hook, webView);
        }

        /// <summary>
        /// After disposal _webView is null, so replies still pending from running methods are
        /// dropped by CallbackResponse.
        /// </summary>
        public void Dispose()
        {
            _webView.NativeEventHandler -= OnNativeEvent;
            _webView = null;
        }

        /// <summary>
        /// Parses the old "native:name?data" form; a string without the "native:" prefix yields
        /// nulls. For "native:scan?abc", endIndex is 11, so funcName is Substring(7, 4) = "scan"
        /// and paramData is Substring(12) = "abc". Without "?", the whole remainder is the name and
        /// paramData stays null.
        /// </summary>
        private static (string funcName, string paramData) ParseNativeData2Fun(string url)
        {
            if (url.StartsWith("native:"))
            {
                int endIndex = url.IndexOf("?", StringComparison.Ordinal);
                string funcName = url.Substring(7, endIndex >= 7 ? endIndex - 7 : url.Length - 7);

                string paramData = null;
                if (endIndex > 0)
                {
                    paramData = url.Substring(8 + funcName.Length);
                }

                return (funcName, paramData);
            }

            return (null, null);
        }
    }
}
