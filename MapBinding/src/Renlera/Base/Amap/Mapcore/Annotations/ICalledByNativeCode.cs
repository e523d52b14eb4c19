using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Lang.Annotation;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.mapcore.annotations']/interface[@name='CalledByNativeCode']"
	[Register ("com/renlera/base/amap/mapcore/annotations/CalledByNativeCode", "", "Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCodeInvoker")]
	public partial interface ICalledByNativeCode : IAnnotation {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.annotations']/interface[@name='CalledByNativeCode']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCodeInvoker, MapBinding")]
		string Value ();
	}
}
