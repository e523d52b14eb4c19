/*
 * Exposes a Java bus-line search interface to C#, so managed code can call it through a Java peer
 * object that can be disposed to release its handle. A caller stores a BusLineQuery in Query and
 * then calls either SearchBusLine, which returns a BusLineResult, or SearchBusLineAsyn, which
 * returns nothing. Since the async call returns void, the listener passed to
 * SetOnBusLineSearchListener is the interface's only shown way to receive its outcome. Each
 * member's Register attribute names the Java method, its JNI signature and an invoker handler in
 * MapBinding.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusLineSearch']"
	[Register ("com/amap/api/services/interfaces/IBusLineSearch", "", "Com.Amap.Api.Services.Interfaces.IBusLineSearchInvoker")]
	public interface IBusLineSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The Java getQuery and setQuery methods are bound as one C# property, and both search
		/// methods take no arguments, so this property is the only shown input to a search and must
		/// be set before calling them. Both accessor and value are nullable, so a read can return
		/// null.
		/// </summary>
		global::Com.Amap.Api.Services.Busline.BusLineQuery? Query {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusLineSearch']/method[@name='getQuery' and count(parameter)=0]"
			[Register ("getQuery", "()Lcom/amap/api/services/busline/BusLineQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IBusLineSearchInvoker, MapBinding")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusLineSearch']/method[@name='setQuery' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.busline.BusLineQuery']]"
			[Register ("setQuery", "(Lcom/amap/api/services/busline/BusLineQuery;)V", "GetSetQuery_Lcom_amap_api_services_busline_BusLineQuery_Handler:Com.Amap.Api.Services.Interfaces.IBusLineSearchInvoker, MapBinding")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusLineSearch']/method[@name='searchBusLine' and count(parameter)=0]"
		[Register ("searchBusLine", "()Lcom/amap/api/services/busline/BusLineResult;", "GetSearchBusLineHandler:Com.Amap.Api.Services.Interfaces.IBusLineSearchInvoker, MapBinding")]
		global::Com.Amap.Api.Services.Busline.BusLineResult? SearchBusLine ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusLineSearch']/method[@name='searchBusLineAsyn' and count(parameter)=0]"
		[Register ("searchBusLineAsyn", "()V", "GetSearchBusLineAsynHandler:Com.Amap.Api.Services.Interfaces.IBusLineSearchInvoker, MapBinding")]
		void SearchBusLineAsyn ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusLineSearch']/method[@name='setOnBusLineSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.busline.BusLineSearch.OnBusLineSearchListener']]"
		[Register ("setOnBusLineSearchListener", "(Lcom/amap/api/services/busline/BusLineSearch$OnBusLineSearchListener;)V", "GetSetOnBusLineSearchListener_Lcom_amap_api_services_busline_BusLineSearch_OnBusLineSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IBusLineSearchInvoker, MapBinding")]
		void SetOnBusLineSearchListener (global::Com.Amap.Api.Services.Busline.BusLineSearch.IOnBusLineSearchListener? p0);

	}
}
