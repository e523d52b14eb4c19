/*
 * Binds a Java interface that holds the map's on-screen UI settings: gesture switches, visible
 * controls and the placement of the logo. Most members are bool properties, each merged from a
 * Java is-getter and set-setter pair. LogoPosition and ZoomPosition are int properties built from
 * get/set pairs. Members with no matching Java getter, or whose getter takes an argument, stay as
 * methods, which is why gestures-all, the logo margins and the logo margin rate appear at the end.
 * RequestRefreshLogo is a separate call with no arguments and no result.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    [Register("com/renlera/amap/mapcore/interfaces/IUiSettings", "", "Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker")]
    public interface IUiSettings : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Java pairs isIndoorSwitchEnabled()Z with setIndoorSwitchEnabled(Z)V, and the binding
        /// merges them into one bool property. Every bool property below follows the same pattern.
        /// </summary>
        bool IndoorSwitchEnabled
        {
            [Register("isIndoorSwitchEnabled", "()Z", "GetIsIndoorSwitchEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setIndoorSwitchEnabled", "(Z)V", "GetSetIndoorSwitchEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool LogoEnable
        {
            [Register("isLogoEnable", "()Z", "GetIsLogoEnableHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setLogoEnable", "(Z)V", "GetSetLogoEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// An int built from a get/set pair with (I) signatures, so any int reaches Java without a
        /// managed range check.
        /// </summary>
        int LogoPosition
        {
            [Register("getLogoPosition", "()I", "GetGetLogoPositionHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setLogoPosition", "(I)V", "GetSetLogoPosition_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool MyLocationButtonEnabled
        {
            [Register("isMyLocationButtonEnabled", "()Z", "GetIsMyLocationButtonEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setMyLocationButtonEnabled", "(Z)V", "GetSetMyLocationButtonEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// Each gesture has its own readable flag. SetAllGesturesEnabled below has a setter only,
        /// so reading back gesture state goes through the per-gesture properties such as this one.
        /// </summary>
        bool RotateGesturesEnabled
        {
            [Register("isRotateGesturesEnabled", "()Z", "GetIsRotateGesturesEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setRotateGesturesEnabled", "(Z)V", "GetSetRotateGesturesEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// The scale, compass and zoom controls each have an independent flag, so changing one
        /// leaves the others as they were on the managed side.
        /// </summary>
        bool ScaleControlsEnabled
        {
            [Register("isScaleControlsEnabled", "()Z", "GetIsScaleControlsEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setScaleControlsEnabled", "(Z)V", "GetSetScaleControlsEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool ScrollGesturesEnabled
        {
            [Register("isScrollGesturesEnabled", "()Z", "GetIsScrollGesturesEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setScrollGesturesEnabled", "(Z)V", "GetSetScrollGesturesEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool CompassEnabled
        {
            [Register("isCompassEnabled", "()Z", "GetIsCompassEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setCompassEnabled", "(Z)V", "GetSetCompassEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool TiltGesturesEnabled
        {
            [Register("isTiltGesturesEnabled", "()Z", "GetIsTiltGesturesEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setTiltGesturesEnabled", "(Z)V", "GetSetTiltGesturesEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool ZoomControlsEnabled
        {
            [Register("isZoomControlsEnabled", "()Z", "GetIsZoomControlsEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setZoomControlsEnabled", "(Z)V", "GetSetZoomControlsEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool ZoomGesturesEnabled
        {
            [Register("isZoomGesturesEnabled", "()Z", "GetIsZoomGesturesEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setZoomGesturesEnabled", "(Z)V", "GetSetZoomGesturesEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// This flag is read and set independently of ZoomInByScreenCenter below; the two are
        /// separate Java accessor pairs.
        /// </summary>
        bool GestureScaleByMapCenter
        {
            [Register("isGestureScaleByMapCenter", "()Z", "GetIsGestureScaleByMapCenterHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setGestureScaleByMapCenter", "(Z)V", "GetSetGestureScaleByMapCenter_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        bool ZoomInByScreenCenter
        {
            [Register("isZoomInByScreenCenter", "()Z", "GetIsZoomInByScreenCenterHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setZoomInByScreenCenter", "(Z)V", "GetSetZoomInByScreenCenter_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// Like LogoPosition, this is an int get/set pair, and the int goes to Java without a
        /// managed range check.
        /// </summary>
        int ZoomPosition
        {
            [Register("getZoomPosition", "()I", "GetGetZoomPositionHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            get;
            [Register("setZoomPosition", "(I)V", "GetSetZoomPosition_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// Signature ()V: it takes nothing and returns nothing, so the caller gets no result from
        /// the refresh.
        /// </summary>
        [Register("requestRefreshLogo", "()V", "GetRequestRefreshLogoHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
        void RequestRefreshLogo();
        /// <summary>
        /// Java has setAllGesturesEnabled but no matching getter, so the binding keeps it as a
        /// method instead of folding it into a property.
        /// </summary>
        [Register("setAllGesturesEnabled", "(Z)V", "GetSetAllGesturesEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
        void SetAllGesturesEnabled(bool p0);
        /// <summary>
        /// The bottom and left margins are int setters without getters, so current margins cannot
        /// be read back through this interface.
        /// </summary>
        [Register("setLogoBottomMargin", "(I)V", "GetSetLogoBottomMargin_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
        void SetLogoBottomMargin(int p0);
        [Register("setLogoLeftMargin", "(I)V", "GetSetLogoLeftMargin_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
        void SetLogoLeftMargin(int p0);
        /// <summary>
        /// Takes an int and a float. GetLogoMarginRate below takes the same kind of int and returns
        /// a float, so that int is the shared argument between setting and reading a rate.
        /// </summary>
        [Register("setLogoMarginRate", "(IF)V", "GetSetLogoMarginRate_IFHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
        void SetLogoMarginRate(int p0, float p1);
        /// <summary>
        /// Stays a method rather than a property because the Java getter takes an argument, and the
        /// binding only turns parameterless getters into properties.
        /// </summary>
        [Register("getLogoMarginRate", "(I)F", "GetGetLogoMarginRate_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IUiSettingsInvoker, MapBinding")]
        float GetLogoMarginRate(int p0);
    }

}
