/*
 * Attribute that AnnotationAttribute ties to the named Java annotation, with one optional string
 * setting.
 */
using System;

using Android.Runtime;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations
{
    [global::Android.Runtime.AnnotationAttribute("com.renlera.base.amap.mapcore.annotations.CalledByNativeCode")]
    public class CalledByNativeCodeAttribute : global::System.Attribute
    {
        /// <summary>
        /// Register links this property to the annotation's value member; it stays null unless set.
        /// </summary>
        [global::Android.Runtime.Register ("value")]
        public global::System.String Value { get; set; }

        public CalledByNativeCodeAttribute() { }
    }
}
