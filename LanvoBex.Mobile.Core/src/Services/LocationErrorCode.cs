/*
 * Result codes for a location request, where zero means success.
 */
namespace LanvoBex.Mobile.Core.Services
{ 
    public enum LocationErrorCode
    {
        Success = 0,
        NetworkError = 1,
        NativeLocationNull = 2,
        OtherError = 3,
    }
}
