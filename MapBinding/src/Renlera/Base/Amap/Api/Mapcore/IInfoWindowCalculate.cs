/*
 * Exposes the Java interface InfoWindowCalculate to C#, so a Java-side info-window object can be
 * read for positions, sizes, offsets and flags, and given an offset or a shown state. Java getX
 * and isX methods appear as read-only properties. Each Register attribute sits on the get
 * accessor, so the Java name and JNI signature still bind. Calls on a Java-implemented instance go
 * through the named Invoker type in the MapBinding assembly. The interface extends IJavaPeerable
 * and IDisposable because each instance wraps a Java peer.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Api.Mapcore
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']"
	[Register ("com/renlera/base/amap/api/mapcore/InfoWindowCalculate", "", "Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker")]
	public partial interface IInfoWindowCalculate : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='checkInBounds' and count(parameter)=0]"
		[Register ("checkInBounds", "()Z", "GetCheckInBoundsHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
		bool CheckInBounds ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getAnchor' and count(parameter)=0]"
		Com.Renlera.Amap.Mapcore.IPoint Anchor {
			// The descriptor ()Lcom/renlera/amap/mapcore/IPoint; means no arguments and a
			// reference to that Java class. The C# type comes from Com.Renlera.Amap.Mapcore,
			// without the Base segment that GeoPosition's FPoint namespace has.
			[Register ("getAnchor", "()Lcom/renlera/amap/mapcore/IPoint;", "GetGetAnchorHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getBitmapDescriptor' and count(parameter)=0]"
		Com.Amap.Api.Maps.Model.BitmapDescriptor BitmapDescriptor {
			// Returns the BitmapDescriptor type from the Com.Amap.Api.Maps.Model binding, not a
			// Renlera type. The handler getter name repeats Get because it prefixes the Java name
			// getBitmapDescriptor.
			[Register ("getBitmapDescriptor", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetBitmapDescriptorHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getGeoPosition' and count(parameter)=0]"
		Com.Renlera.Base.Amap.Mapcore.FPoint GeoPosition {
			// FPoint comes from the Base mapcore namespace, unlike the IPoint returned by Anchor
			// and ScreenPosition, so the two point types are not interchangeable.
			[Register ("getGeoPosition", "()Lcom/renlera/base/amap/mapcore/FPoint;", "GetGetGeoPositionHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getHeight' and count(parameter)=0]"
		int Height {
			[Register ("getHeight", "()I", "GetGetHeightHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getInfoWindowOffsetX' and count(parameter)=0]"
		int InfoWindowOffsetX {
			[Register ("getInfoWindowOffsetX", "()I", "GetGetInfoWindowOffsetXHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getInfoWindowOffsetY' and count(parameter)=0]"
		int InfoWindowOffsetY {
			// SetInfoWindowOffset takes two int arguments, (II)V, with the same JNI type as this X
			// and Y pair.
			[Register ("getInfoWindowOffsetY", "()I", "GetGetInfoWindowOffsetYHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getRealInfoWindowOffsetX' and count(parameter)=0]"
		int RealInfoWindowOffsetX {
			// This is a separate Java method from getInfoWindowOffsetX, and the binding does not
			// derive one value from the other.
			[Register ("getRealInfoWindowOffsetX", "()I", "GetGetRealInfoWindowOffsetXHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getRealInfoWindowOffsetY' and count(parameter)=0]"
		int RealInfoWindowOffsetY {
			// Y counterpart of RealInfoWindowOffsetX, also with the signature ()I.
			[Register ("getRealInfoWindowOffsetY", "()I", "GetGetRealInfoWindowOffsetYHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getRealPosition' and count(parameter)=0]"
		Com.Amap.Api.Maps.Model.LatLng RealPosition {
			// Returns the LatLng model type, while GeoPosition returns FPoint, so these two
			// getters map to different Java classes.
			[Register ("getRealPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetRealPositionHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getRect' and count(parameter)=0]"
		Android.Graphics.Rect Rect {
			// Binds to android/graphics/Rect, so the result is the platform's bound Rect type
			// rather than a library-specific one.
			[Register ("getRect", "()Landroid/graphics/Rect;", "GetGetRectHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getScreenPosition' and count(parameter)=0]"
		Com.Renlera.Amap.Mapcore.IPoint ScreenPosition {
			// Same IPoint type and descriptor as Anchor, but bound to a different Java method,
			// getScreenPosition.
			[Register ("getScreenPosition", "()Lcom/renlera/amap/mapcore/IPoint;", "GetGetScreenPositionHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='getWidth' and count(parameter)=0]"
		int Width {
			// Together with Height this forms the int size pair. Like every int getter in this
			// interface, its signature is ()I.
			[Register ("getWidth", "()I", "GetGetWidthHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='isContains' and count(parameter)=0]"
		bool IsContains {
			// A Java boolean is JNI type Z, so ()Z becomes a bool property. The Java name
			// isContains keeps its is prefix in the C# name.
			[Register ("isContains", "()Z", "GetIsContainsHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='isDestory' and count(parameter)=0]"
		bool IsDestory {
			// The name is kept exactly as the Java method isDestory. Renaming the C# property
			// would not change the Java name bound here.
			[Register ("isDestory", "()Z", "GetIsDestoryHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='isInfoWindowEnable' and count(parameter)=0]"
		bool IsInfoWindowEnable {
			// Another ()Z getter, reached through GetIsInfoWindowEnableHandler on the Invoker.
			[Register ("isInfoWindowEnable", "()Z", "GetIsInfoWindowEnableHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='isViewMode' and count(parameter)=0]"
		bool IsViewMode {
			// Last of the boolean getters. CheckInBounds is also ()Z but stays a method rather
			// than a property.
			[Register ("isViewMode", "()Z", "GetIsViewModeHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='setInfoWindowOffset' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setInfoWindowOffset", "(II)V", "GetSetInfoWindowOffset_IIHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
		void SetInfoWindowOffset (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/interface[@name='InfoWindowCalculate']/method[@name='setInfoWindowShown' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setInfoWindowShown", "(Z)V", "GetSetInfoWindowShown_ZHandler:Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculateInvoker, MapBinding")]
		void SetInfoWindowShown (bool p0);
	}
}
