/*
 * Exposes a Java bus-station search interface to C# through a disposable peer that wraps the Java
 * object. The usual flow is to set a BusStationQuery through Query and then call SearchBusStation,
 * which blocks and returns a BusStationResult, or SearchBusStationAsyn, which returns nothing. The
 * async outcome can only come back through the listener registered with
 * SetOnBusStationSearchListener, so the listener should be set before the async call. The strings
 * in each Register attribute must match the Java names and JNI signatures exactly, or the binding
 * fails at run time.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusStationSearch']"
	[Register ("com/amap/api/services/interfaces/IBusStationSearch", "", "Com.Amap.Api.Services.Interfaces.IBusStationSearchInvoker")]
	public interface IBusStationSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The getter and setter are registered separately against getQuery and setQuery, and each
		/// connector names a handler on IBusStationSearchInvoker in the MapBinding assembly.
		/// Renaming either handler without updating these strings breaks dispatch for that
		/// accessor. Both search methods take no arguments and read the query set here.
		/// </summary>
		global::Com.Amap.Api.Services.Busline.BusStationQuery? Query {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusStationSearch']/method[@name='getQuery' and count(parameter)=0]"
			[Register ("getQuery", "()Lcom/amap/api/services/busline/BusStationQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IBusStationSearchInvoker, MapBinding")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusStationSearch']/method[@name='setQuery' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.busline.BusStationQuery']]"
			[Register ("setQuery", "(Lcom/amap/api/services/busline/BusStationQuery;)V", "GetSetQuery_Lcom_amap_api_services_busline_BusStationQuery_Handler:Com.Amap.Api.Services.Interfaces.IBusStationSearchInvoker, MapBinding")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusStationSearch']/method[@name='searchBusStation' and count(parameter)=0]"
		[Register ("searchBusStation", "()Lcom/amap/api/services/busline/BusStationResult;", "GetSearchBusStationHandler:Com.Amap.Api.Services.Interfaces.IBusStationSearchInvoker, MapBinding")]
		global::Com.Amap.Api.Services.Busline.BusStationResult? SearchBusStation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusStationSearch']/method[@name='searchBusStationAsyn' and count(parameter)=0]"
		[Register ("searchBusStationAsyn", "()V", "GetSearchBusStationAsynHandler:Com.Amap.Api.Services.Interfaces.IBusStationSearchInvoker, MapBinding")]
		void SearchBusStationAsyn ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IBusStationSearch']/method[@name='setOnBusStationSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.busline.BusStationSearch.OnBusStationSearchListener']]"
		[Register ("setOnBusStationSearchListener", "(Lcom/amap/api/services/busline/BusStationSearch$OnBusStationSearchListener;)V", "GetSetOnBusStationSearchListener_Lcom_amap_api_services_busline_BusStationSearch_OnBusStationSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IBusStationSearchInvoker, MapBinding")]
		void SetOnBusStationSearchListener (global::Com.Amap.Api.Services.Busline.BusStationSearch.IOnBusStationSearchListener? p0);

	}
}
