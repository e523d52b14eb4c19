/*
 * Marker attribute with no members, which AnnotationAttribute ties to the named Java annotation.
 */
using System;

using Android.Runtime;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations
{
    [global::Android.Runtime.AnnotationAttribute("com.renlera.base.amap.mapcore.annotations.AccessedByNativeCode")]
    public class AccessedByNativeCodeAttribute : global::System.Attribute
    {
        public AccessedByNativeCodeAttribute() { }
    }
}
