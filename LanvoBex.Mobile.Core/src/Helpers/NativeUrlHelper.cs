/*
 * Routes URLs of the form "native:key?params" to async handlers registered by key, and splits
 * their parameter strings into key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class NativeUrlHelper
    {
        /// <summary>
        /// URL统一处理函数
        /// </summary>
        /// <param name="url">href</param>
        /// <returns></returns>
        public static async Task NativeUrlProcesser(Dictionary<string, Func<string, string, Task>> methodDic, String url, string callback)
        {
            // The lookbehind captures the word characters right after "native:" as the key. For
            // example, "native:share?a=1" gives the key "share" and the params "a=1".
            GroupCollection mc = Regex.Match(url, @"(?<=native:)([\w]+)[\?]?").Groups;
            if (mc.Count > 1)
            {
                var key = mc[1].Value;
                // Params are everything after the first "?" in the URL, or null if there is none.
                // Keys with no registered handler are ignored.
                var index = url.IndexOf("?");
                string params1 = null;
                if (index >= 0)
                {
                    params1 = url.Substring(index + 1);
                }

                if (methodDic.ContainsKey(key))
                {
                    await methodDic[key](params1, callback);
                }
            }
        }

        public static Dictionary<string, string> GetParmDictionary(string parmUrl)
        {
            var dicParm = new Dictionary<string, string>();
            // Pairs are separated by the literal "_$&$_" and split at the first "=". A pair with
            // an empty key or an empty value is skipped, so "a=1_$&$_b=" yields only a→1. A
            // repeated key makes Dictionary.Add throw.
            parmUrl.Split(new string[] { "_$&$_" }, StringSplitOptions.None).ToList().ForEach(x =>
            {
                var index = x.IndexOf('=');
                if (index > 0 && index < x.Length - 1)
                {
                    var key = x.Substring(0, index);
                    var value = x.Substring(index + 1);
                    dicParm.Add(key, value);
                }

            });
            return dicParm;
        }


    }
}
