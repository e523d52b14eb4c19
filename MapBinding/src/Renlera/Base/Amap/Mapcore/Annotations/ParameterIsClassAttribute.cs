/*
 * Managed attribute standing for the Java ParameterIsClass annotation, with its required element
 * exposed as a settable bool.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations {
	[global::Android.Runtime.Annotation ("com.renlera.base.amap.mapcore.annotations.ParameterIsClass")]
	public class ParameterIsClassAttribute : global::System.Attribute {
		[Register ("required")]
		public bool Required { get; set; }
	}
}
