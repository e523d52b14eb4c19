// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.amap.mapcore.annotations): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations
{
    [Register("com/renlera/base/amap/mapcore/annotations/AccessedByNativeCode", "", "")]
    public partial interface IAccessedByNativeCode : Java.Lang.Annotation.IAnnotation
    {
    }
}
