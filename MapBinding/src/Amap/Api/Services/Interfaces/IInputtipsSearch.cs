/*
 * Exposes a Java input-tips object to managed code through JNI, with Query as its only settable
 * state. The three RequestInputtips overloads share one Java name and are told apart only by their
 * JNI signatures. The parameterless one returns a java.util.ArrayList surfaced as IList<Tip>,
 * while the two- and three-string forms return void, as RequestInputtipsAsyn does.
 * SetInputtipsListener is the one member that takes a callback object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Amap.Api.Services.Help;
using Com.Amap.Api.Services.Interfaces;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// Wrapping and callbacks resolve through the IInputtipsSearchInvoker name given here, so that
    /// type name must match the one inside every member's handler string.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/IInputtipsSearch", "", "Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker")]
    public interface IInputtipsSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// The getter and setter map to separate Java methods, getQuery and setQuery. The
        /// parameterless RequestInputtips and RequestInputtipsAsyn take no input, so anything they
        /// search with must already be held by the implementing object, and this property is the
        /// only such state the interface exposes.
        /// </summary>
        global::Com.Amap.Api.Services.Help.InputtipsQuery Query
        {
            // from: IInputtipsSearch.getQuery()
            [Register("getQuery", "()Lcom/amap/api/services/help/InputtipsQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
            get;
            // from: IInputtipsSearch.setQuery(InputtipsQuery p0)
            [Register("setQuery", "(Lcom/amap/api/services/help/InputtipsQuery;)V", "GetSetQuery_Lcom_amap_api_services_help_InputtipsQuery_Handler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
            set;
        }

        // from: IInputtipsSearch.requestInputtips()
        [Register("requestInputtips", "()Ljava/util/ArrayList;", "GetRequestInputtipsHandler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
        global::System.Collections.Generic.IList<global::Com.Amap.Api.Services.Help.Tip> RequestInputtips();


        // from: IInputtipsSearch.requestInputtips(String p0, String p1)
        [Register("requestInputtips", "(Ljava/lang/String;Ljava/lang/String;)V", "GetRequestInputtips_Ljava_lang_String_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
        void RequestInputtips(string p0, string p1);


        // from: IInputtipsSearch.requestInputtips(String p0, String p1, String p2)
        [Register("requestInputtips", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetRequestInputtips_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
        void RequestInputtips(string p0, string p1, string p2);


        // from: IInputtipsSearch.requestInputtipsAsyn()
        [Register("requestInputtipsAsyn", "()V", "GetRequestInputtipsAsynHandler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
        void RequestInputtipsAsyn();


        // from: IInputtipsSearch.setInputtipsListener(Inputtips.InputtipsListener p0)
        [Register("setInputtipsListener", "(Lcom/amap/api/services/help/Inputtips$InputtipsListener;)V", "GetSetInputtipsListener_Lcom_amap_api_services_help_Inputtips_InputtipsListener_Handler:Com.Amap.Api.Services.Interfaces.IInputtipsSearchInvoker, MapBinding")]
        void SetInputtipsListener(global::Com.Amap.Api.Services.Help.Inputtips.IInputtipsListener p0);

    }
}
