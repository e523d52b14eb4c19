using Android.App;
using Android.OS;
using Android.Provider;
using LanvoBex.Mobile.Core.Shared;

namespace LanvoBex.Mobile.Droid.Services
{
    /// <summary>
    /// The device the app runs on: its id (Android's ANDROID_ID, the same for this app on this
    /// device), brand, maker, model and Android version.
    /// </summary>
    public class DeviceInfoService : IDeviceInfoService
    {
        public string DeviceUUId => Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);

        public string DeviceBrand => Build.Brand;

        public string DeviceOsVersion => Build.VERSION.Release;

        public string DeviceManufacturer => Build.Manufacturer;

        public string DeviceModel => Build.Model;
    }
}
