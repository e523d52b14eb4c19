using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Lang.Annotation;

namespace Com.Renlera.Base.Amap.Mapcore.Jbinding
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.mapcore.jbinding']/interface[@name='JBinding2cFieldOrMethod']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/renlera/base/amap/mapcore/jbinding/JBinding2cFieldOrMethod", "", "Com.Renlera.Base.Amap.Mapcore.Jbinding.IJBinding2cFieldOrMethodInvoker")]
	public partial interface IJBinding2cFieldOrMethod : IAnnotation {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.jbinding']/interface[@name='JBinding2cFieldOrMethod']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Lcom/renlera/base/amap/mapcore/jbinding/JBinding2cType;", "GetValueHandler:Com.Renlera.Base.Amap.Mapcore.Jbinding.IJBinding2cFieldOrMethodInvoker, MapBinding")]
		JBinding2cType Value ();
	}
}
