/*
 * Exposes a Java district search interface to C# through a disposable Java peer. A
 * DistrictSearchQuery is placed in Query, and a search then runs either synchronously through
 * SearchDistrict, which returns a DistrictResult, or through one of two void methods,
 * SearchDistrictAnsy and SearchDistrictAsyn. The two void methods share the signature ()V but are
 * bound to different Java method names, so each C# call reaches its own Java method and neither
 * can be removed without breaking its callers. Their results can only arrive through the listener
 * given to SetOnDistrictSearchListener.
 */
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']"
	[Register ("com/amap/api/services/interfaces/IDistrictSearch", "", "Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker")]
	public interface IDistrictSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Maps to the Java getQuery and setQuery pair and holds the only input that the three
		/// no-argument search methods read. The type is nullable, so a caller should handle a null
		/// query before searching. The JNI signatures name the district package's
		/// DistrictSearchQuery type, and changing the C# type without changing them breaks
		/// marshalling.
		/// </summary>
		global::Com.Amap.Api.Services.District.DistrictSearchQuery? Query {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']/method[@name='getQuery' and count(parameter)=0]"
			[Register ("getQuery", "()Lcom/amap/api/services/district/DistrictSearchQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker, MapBinding")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']/method[@name='setQuery' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.district.DistrictSearchQuery']]"
			[Register ("setQuery", "(Lcom/amap/api/services/district/DistrictSearchQuery;)V", "GetSetQuery_Lcom_amap_api_services_district_DistrictSearchQuery_Handler:Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker, MapBinding")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']/method[@name='searchDistrict' and count(parameter)=0]"
		[Register ("searchDistrict", "()Lcom/amap/api/services/district/DistrictResult;", "GetSearchDistrictHandler:Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker, MapBinding")]
		global::Com.Amap.Api.Services.District.DistrictResult? SearchDistrict ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']/method[@name='searchDistrictAnsy' and count(parameter)=0]"
		[Register ("searchDistrictAnsy", "()V", "GetSearchDistrictAnsyHandler:Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker, MapBinding")]
		void SearchDistrictAnsy ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']/method[@name='searchDistrictAsyn' and count(parameter)=0]"
		[Register ("searchDistrictAsyn", "()V", "GetSearchDistrictAsynHandler:Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker, MapBinding")]
		void SearchDistrictAsyn ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistrictSearch']/method[@name='setOnDistrictSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.district.DistrictSearch.OnDistrictSearchListener']]"
		[Register ("setOnDistrictSearchListener", "(Lcom/amap/api/services/district/DistrictSearch$OnDistrictSearchListener;)V", "GetSetOnDistrictSearchListener_Lcom_amap_api_services_district_DistrictSearch_OnDistrictSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IDistrictSearchInvoker, MapBinding")]
		void SetOnDistrictSearchListener (global::Com.Amap.Api.Services.District.DistrictSearch.IOnDistrictSearchListener? p0);

	}
}
