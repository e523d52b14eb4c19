using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Lang.Annotation;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.mapcore.annotations']/interface[@name='ParameterIsClass']"
	[Register ("com/renlera/base/amap/mapcore/annotations/ParameterIsClass", "", "Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClassInvoker")]
	public partial interface IParameterIsClass : IAnnotation {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.annotations']/interface[@name='ParameterIsClass']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClassInvoker, MapBinding")]
		bool Required ();
	}
}
