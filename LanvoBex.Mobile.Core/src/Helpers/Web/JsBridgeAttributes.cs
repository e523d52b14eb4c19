/*
 * Marker attributes that JsBridgePlugin reads through reflection: a class opts into the bridge,
 * its methods are exposed to script, and two parameters are marked to receive the script's data
 * and reply callback.
 */
using System;

namespace LanvoBex.Mobile.Core.Helpers.Web
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public class JsInterfaceAttribute : Attribute
    {
        public string Name { get; }
        /// <summary>
        /// A null or empty name makes the bridge match the method's own name.
        /// </summary>
        public JsInterfaceAttribute(string name = null)
        {
            Name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class JsParamAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Parameter)]
    public class JsCallbackAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class JsNativeClassAttribute : Attribute { }
}
