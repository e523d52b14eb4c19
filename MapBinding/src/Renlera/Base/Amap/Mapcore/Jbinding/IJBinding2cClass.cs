using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Lang.Annotation;

namespace Com.Renlera.Base.Amap.Mapcore.Jbinding
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.mapcore.jbinding']/interface[@name='JBinding2cClass']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/renlera/base/amap/mapcore/jbinding/JBinding2cClass", "", "Com.Renlera.Base.Amap.Mapcore.Jbinding.IJBinding2cClassInvoker")]
	public partial interface IJBinding2cClass : IAnnotation {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.jbinding']/interface[@name='JBinding2cClass']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Lcom/renlera/base/amap/mapcore/jbinding/JBinding2cType;", "GetValueHandler:Com.Renlera.Base.Amap.Mapcore.Jbinding.IJBinding2cClassInvoker, MapBinding")]
		JBinding2cType Value ();
	}
}
